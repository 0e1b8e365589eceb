/*
 * Event handlers for an invoice list form built around dataGridView1, whose column 0 is a
 * selection checkbox and whose IM_Id column holds each row's invoice id. Most handlers turn the
 * checked rows into a comma-separated id string and pass it to Program.ObjInvoiceDL, to a report
 * viewer, or to another form. They share form fields: intRow and GvId hold the row and id being
 * worked on, FilterFlag decides whether combo changes refill the grid, and dt backs the grid's
 * data view. Every handler runs inside the same try/catch, which shows the error and writes it to
 * the exception log. The print methods clear all checkboxes and chkSelectAll once output starts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ObbeNix;
using System.Collections.Generic;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using ABM6_Reference;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList :System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes one CSV text file per selected invoice under the application's SMS folder. Each
        /// file holds a single line made of the customer's mobile number, a comma, and the SMS
        /// template with its @ placeholders filled from that invoice. If no row is checked, nothing
        /// is written and no message is shown.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                // i is reused as the grid row index and then as the invoice index. j counts
                // checked rows so the trailing comma is only trimmed when at least one id was
                // added.
                int i = 0, j = 0;
                int intCnt = dataGridView1.Rows.Count;
                string strIds = "";
                long lngid = 0;

                for (i = 0; i < intCnt; i++)
                {
                    // Convert.ToBoolean reads the checkbox cell. A cell set to 0 by the print
                    // methods reads as false, and a null cell also reads as false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lngid = 0;
                        lngid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + lngid.ToString() + ",";
                        j = j + 1;
                    }
                }
                // Trims the final separator. For example, checked rows with ids 3, 7 and 12 build
                // "3,7,12," and leave here as "3,7,12".
                if (j > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstobj_Invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // Fills lstAccount through the ref argument and returns the invoices for the
                    // id list. The loop below reads lstAccount[i] with the same index as
                    // lstobj_Invoice[i], so the two lists are used as parallel lists of equal
                    // length.
                    lstobj_Invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strIds);

                    for (i = 0; i < lstobj_Invoice.Count; i++)
                    {
                        // The built-in template is passed to INIRead together with section "SMS"
                        // and key "SMS1". Whatever INIRead returns is the text that gets scanned
                        // for placeholders.
                        string msg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string readmsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg);
                        // The CSV line starts with the mobile number and a comma; the filled
                        // message follows as the second field.
                        string outmsg = lstAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool bln = readmsg.Contains("@"); int k;
                        // Each pass copies the text before the next '@', then takes the token up
                        // to the next space and replaces it. The loop stops once no '@' is left in
                        // the unread text. k only counts passes and is not used.
                        for (k = 0; bln; k++)
                        {
                            string str = "";
                            // Everything before the '@' goes to the output unchanged, and readmsg
                            // is cut so that it starts at the '@'.
                            int intpos = readmsg.IndexOf("@");
                            str = readmsg.Substring(0, intpos);
                            outmsg = outmsg + str;
                            readmsg = readmsg.Substring(intpos);
                            // intpos1 is the end of the token. With "@Invno dated ..." it is 6, so
                            // str becomes "@Invno", and readmsg keeps its leading space: " dated
                            // ...".
                            int intpos1 = readmsg.IndexOf(" ");
                            if (intpos1 > 0)
                            {
                                str = readmsg.Substring(0, intpos1);

                                // Tokens are compared case-sensitively, so "@invamt" matches but
                                // "@InvAmt" would fall through to the final else. Each replaced
                                // value gets a space appended after it.
                                if (str == "@Invno")
                                {
                                    outmsg = outmsg + lstobj_Invoice[i].InvoiceNumber__IM_InvoiceNo + " ";
                                    readmsg = readmsg.Substring(intpos1);
                                }
                                else
                                    if (str == "@Invdate")
                                    {
                                        outmsg = outmsg + lstobj_Invoice[i].Date__IM_Date.ToShortDateString() + " ";
                                        readmsg = readmsg.Substring(intpos1);
                                    }
                                    else
                                        if (str == "@invamt")
                                        {
                                            outmsg = outmsg + lstobj_Invoice[i].BillAmt__IM_BillAmt + " ";
                                            readmsg = readmsg.Substring(intpos1);
                                        }
                                        else
                                        if (str == "@Cmpname")
                                        {
                                            outmsg = outmsg + Program.CmpName + " ";
                                            readmsg = readmsg.Substring(intpos1);
                                        }
                                        else
                                        {
                                            // An unknown @ token is copied as written, and
                                            // scanning continues after it.
                                            outmsg = outmsg + str;
                                            readmsg = readmsg.Substring(intpos1);
                                        }
                                // @Cmpname as the whole remaining text ends the template.
                                if (readmsg == "@Cmpname")
                                {
                                    readmsg = "";
                                    outmsg = outmsg + Program.CmpName;
                                }
                            }
                            else
                            {
                                // This branch is reached when no space follows the '@'. That only
                                // happens for a last token, and only @Cmpname is replaced here; any
                                // other token is kept as written.
                                if (readmsg == "@Cmpname")
                                {
                                    readmsg = "";
                                    outmsg = outmsg + Program.CmpName;
                                }
                                else
                                {
                                    outmsg = outmsg + readmsg;
                                    readmsg = "";
                                }
                            }
                            // Traced on the default template: after "@invamt" is replaced, the
                            // next pass copies " is Due ", leaves readmsg as "@Cmpname" with no
                            // following space, and the else branch appends the company name. That
                            // empties readmsg and ends the loop.
                            bln = readmsg.Contains("@");


                        }
                        // The text after the last placeholder is kept.
                        outmsg = outmsg + readmsg;
                        // The Outbox subfolder is only checked when the SMS folder itself had to
                        // be created.
                        string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(baseDir + @"\SMS"))
                        {
                            Directory.CreateDirectory(baseDir + @"\SMS");
                            if (!Directory.Exists(baseDir + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(baseDir + @"\SMS\Outbox");
                            }
                        }
                        // The timestamp is the four-digit year, two-digit month and day, an
                        // underscore, then two-digit hour, minute and second. DateTime.Now is read
                        // separately for each part.
                        string dt = System.DateTime.Now.Date.Year + System.DateTime.Now.Date.Month.ToString("00") + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");
                        // The file name is company code, timestamp and invoice number.
                        // FileMode.Create below replaces an existing file of the same name, so two
                        // runs in the same second for the same invoice leave only the last file.
                        string filename = baseDir + @"SMS\" + Program.CmpCode + "_" + dt + "_" + lstobj_Invoice[i].InvNo__IM_InvNo + ".csv";
                        // Closing the StreamWriter flushes the line and also closes the FileStream
                        // underneath it.
                        System.IO.FileStream myFile = new System.IO.FileStream(filename, FileMode.Create, FileAccess.Write);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(myFile);
                        sw.WriteLine(outmsg);
                        sw.Close();
                    }
                    // The success message appears only after every file has been written. An
                    // exception part way through leaves the earlier files in place and goes to the
                    // catch block instead.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                // Builds the error text in the shared LogMessage field, for example "Err ~ <form
                // Name> ~  btnSendSMS_Click()  :   <message> Source : <source>". GetCurrentMethod
                // inside the catch gives the enclosing handler's name, and the same text is shown
                // and then logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void cmbPrintList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            
        }
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only '0' to '9' (48 to 57) and backspace (8) get through. Setting Handled to
                // true drops any other keystroke before it reaches the box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPaymentDays_TextChanged(object sender, System.EventArgs e)
        {

        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbCashCredit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; in any other state a change
                // of selection here does nothing.
                if (this.FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbyesno_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same rule as the cash/credit combo: refill only when FilterFlag is "T".
                if (this.FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Marks the received-challan flag for exactly one invoice and then reloads the grid. How
        /// that invoice is picked depends on Program.oGlobal.CurrentRowFlag.
        /// </summary>
        private void btnRCVD_Click(object sender, System.EventArgs e)
        {
            try
            {
                int intSelCnt = 0;
                // With CurrentRowFlag "T", the checkbox selection decides. Get_Selected_Invoices
                // returns the count and, through GvId, the id.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelCnt, ref GvId);
                    // Zero or several checked rows are refused. All checkboxes are cleared and
                    // focus returns to column 0 of the current row so the user can pick again.
                    if (intSelCnt > 1 || intSelCnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Without the flag, the current row decides. The handler returns when there is
                    // no current row or when it is the grid's last row.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else
                        if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                            return;
                        else
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                }

                // The challan number is read from IM_RcvdChallan at intRow and sent with GvId to
                // Update_challan_RcvdFlag.
                string strchallanno = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strchallanno);
                MessageBox.Show("Record Update Successfully");
                // Update_FillGV reloads the grid after the update. GvId is then reset to 0 so a
                // later action does not reuse this id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A single '-' (45) is allowed besides digits and backspace, and only while the
                // text has none yet. With "12-" already typed, a second '-' is rejected. The check
                // uses the text before the key is applied.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                // SetToolTip is called again on every hover; each call replaces the tooltip text
                // for the button.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets one agent commission percentage on every checked invoice, both in the database and
        /// in the visible grid cells, after the user confirms.
        /// </summary>
        private void BtnUpAComm_Click(object sender, System.EventArgs e)
        {
            try
            {
                // intRow is taken from the current row first. With no current row, reading Index
                // throws, and the catch block reports it before anything is updated.
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                // An empty percentage box stops the handler before any selection is read.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strids = "";
                int intcount = 0;
                // Get_Selected_Invoices returns the checked ids as one string and sets intcount.
                // Zero selected rows ends the handler with a warning.
                strids = Get_Selected_Invoices(ref intcount);
                if (intcount == 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message",
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult dlg = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlg)
                {
                    case DialogResult.Yes:
                        double dblComm = 0;
                        // The percentage is parsed only after the Yes answer. Text the parser
                        // rejects, such as two decimal points, raises an exception that the catch
                        // block reports, and Update_AgentComm is never called.
                        dblComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strids, dblComm);
                        
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The grid is patched in place rather than reloaded. Only checked, visible
                        // rows change, and the loop stops before the last grid row.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting the box to "0" means a repeated click without retyping would
                        // apply 0 percent.
                        this.txtAgnetCommPer.Text = "0";
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    e.Handled = true;
                else
                    e.Handled = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void label11_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the agent commission form for the checked paid challans of one agent. The grid
        /// must already be filtered by an agent, and every checked row must be paid.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                // SelId 0 means no agent is chosen in the filter, so focus is sent back to
                // alstagent.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string strChallaneids = "";
                int intcount = 0;
                bool blnflag = false;
                // Get_Selected_PaidInvoices returns the ids and a count, and sets blnflag when the
                // selection includes a row this handler must refuse. The empty-selection check
                // runs before the paid check.
                strChallaneids = Get_Selected_PaidInvoices(ref intcount, ref blnflag);
                int totalstring = strChallaneids.Length;
                if (intcount == 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message",
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (blnflag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message",
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult dlg = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm",
                                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlg)
                {
                    case DialogResult.Yes:

                        // UpdateAFlag is set to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        // The new form receives the id string, the agent id and DirectFlag "T". It
                        // is opened under the same MDI parent as this list.
                        Forms.Invoice.frmAgentcommNew ObjAgentComm =
                            new Forms.Invoice.frmAgentcommNew
                            {
                                DirectFlag="T",
                                strChallanId=strChallaneids,
                                AgentId = alstagent.SelId,
                                MdiParent = this.MdiParent,
                            };
                        // Show is non-modal, so this handler returns immediately and the list
                        // stays usable while the commission form is open.
                        ObjAgentComm.Show();
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoice detail report for the checked invoices, either straight to the
        /// printer or in a preview window, depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int intCnt = dataGridView1.Rows.Count;
                string strIds = "";
                var lstid = new List<long>();

                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                string Msg = "";
                int sltrec = 0;
                int j = 0;

                // A first pass over every row stops the whole print if any checked, visible row
                // has "reference" in column 5. Nothing is printed in that case.
                for (j = 0; j < intCnt; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // Get_Selected_Invoices returns the checked ids in Msg and the count in sltrec. A
                // count of 0 ends the method with a warning.
                Msg = Get_Selected_Invoices(ref sltrec);
                if (sltrec == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) runs before Insert_Data_In_RptInvoice_Details(Msg). i only
                // receives their return values and is then reused as the loop counter below.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Msg);
                rptViewerCustomer ObjRptViewer = new rptViewerCustomer();
                ObjRptViewer.ReportName = "InvoiceListDetail.rpt";
                string strRptName = "InvoiceListDetail.rpt";
                ObjRptViewer.ReportPath = Program.oGlobal.RptPath;
                ObjRptViewer.ParameterFieldCount = 3;
                // The array has ten slots, but only item[0], the machine id, is filled. The count
                // of 3 is passed to the direct print and set as ParameterFieldCount.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // With preview off, the static direct-print call runs, and ObjRptViewer is never
                // shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    if (chkPrintPreview.Checked == true)
                    {
                        // The preview path writes the machine id into the viewer's own item array
                        // before showing it.
                        ObjRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        ObjRptViewer.Show();
                    }
                }

                intCnt = dataGridView1.Rows.Count;
                // All checkbox cells are set to 0 and chkSelectAll is unchecked, so the next
                // action starts with no selection.
                this.chkSelectAll.Checked = false;
                for (i = 0; i < intCnt; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the invoice details list report from the checked invoices and either emails it,
        /// hands it to one of two WhatsApp paths, or shows it on screen.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIds = "";

                // The "reference" check covers Rows.Count - 1 rows and so skips the last grid row.
                // The id-collecting loop further down covers every row.
                int TakeCnt = dataGridView1.Rows.Count - 1;

                DateTime dtpfromdt = amPeriod.FromDate;
                DateTime dtptodt = amPeriod.ToDate;
                
                for (int i = 0; i < TakeCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                int recordcount = 0;

                long[] lngid = new long[TakeCnt];

                // Collects ids from checked, visible rows into strIds and lngid; recordcount
                // tracks how many were taken.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long y = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Rows painted SaddleBrown are treated as cancelled e-invoices. Yes
                            // leaves that row out of the report, and No keeps it.
                            if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.SaddleBrown)
                            {
                                var dlg = MessageBox.Show("You have cancelled e-invoice, do you want to remove it (Y/N)?", "Warning",
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dlg == DialogResult.Yes)
                                    continue;
                            }

                            y = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + y.ToString() + ",";
                            lngid[recordcount] = y;
                            recordcount++;

                        }
                    }
                }
                // If every checked row was skipped or nothing was checked, the method warns and
                // stops before building the report.
                if (recordcount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, so ids 5 and 9 are sent as "5,9" in the strIds1
                // parameter.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // HeaderVisible is "Y" when ChkWithAddress is checked and "N" otherwise.
                string strHeadervisible = "Y";
                if (this.ChkWithAddress.Checked == true)
                {
                    strHeadervisible = "Y";
                }
                else
                {
                    strHeadervisible = "N";
                }
                // PymtDaysFlag is "Y" only when chkWithPymtDays is checked.
                string strPymtDaysFlag = "N";
                if (this.chkWithPymtDays.Checked == true)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }
                rptViewer ObjRpt = new rptViewer();
                ObjRpt.ReportName = "rptInvoiceDetailsList.rpt";
                // The header shows the period from amPeriod as "From :  <from>   To :  <to>", each
                // date in the short date format of the current culture.
                string strHeader = "From :  " + dtpfromdt.ToShortDateString() + "   To :  " + dtptodt.ToShortDateString();
                ObjRpt.ReportPath = Program.oGlobal.RptPath;
                var list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, strHeadervisible));
                list.Add(new AmisysItem("strIds1", 0, strIds));
                list.Add(new AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag));
                // OrderBy is fixed at "D" for this report, unlike Print_GSTSummary, which takes it
                // from cmbOrderBy.
                list.Add(new AmisysItem("OrderBy", 0, "D"));
                list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                list.Add(new AmisysItem("Header", 0, strHeader));

                ObjRpt.ParameterList = list;
                // Only one output path runs, tested in this order: email, WhatsApp with a saved
                // file, the newer WhatsApp upload, and otherwise the on-screen viewer.
                if (chkEmail.Checked == true)
                {
                    ObjRpt.blnmail = true;
                    ObjRpt.ToEmail = MailId;
                    ObjRpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filePath = "";
                    // ".pdf" is appended only when the dialog returns OK. On cancel, FileName
                    // stays empty, and Load_Function still runs with blnwhatapp set.
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = "Save PDF Files";
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        filePath = sf.FileName + ".pdf";
                    }
                    ObjRpt.FileName = filePath;

                    ObjRpt.blnwhatapp = true;
                    ObjRpt.ToNumber = WhatsAppNo;
                    ObjRpt.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    // ExportFlag and UploadFlag are set to "T" before Load_Function runs.
                    ObjRpt.ExportFlag = "T";
                    ObjRpt.UploadFlag = "T";
                    ObjRpt.blnwhatapp = false;
                    ObjRpt.Load_Function();
                    // strAdress and strfileName are read from ObjRpt only after Load_Function, so
                    // the API call must stay after it. With no WhatsAppNo the export still happens
                    // but nothing is sent.
                    if(!string.IsNullOrEmpty(WhatsAppNo))
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo,"", ObjRpt.strAdress,ObjRpt.strfileName);
                }
                else
                {
                    ObjRpt.Show();
                }

                // All checkboxes are cleared whichever output path ran.
                recordcount = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < recordcount; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints one of several GST or TCS summary reports for the checked invoices, chosen by the
        /// caption in cmbPrintList, and routes it the same way as Print_InvoiceListdetailNew.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int TakeCnt = dataGridView1.Rows.Count - 1;
                DateTime dtpfromdt = amPeriod.FromDate;
                DateTime dtptodt = amPeriod.ToDate;
                int recordcount = 0;

                // Unlike the detail list, there is no "reference" check here. Every checked,
                // visible row is collected unless it is a SaddleBrown row and the user answers
                // Yes.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long y = 0;
                            if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.SaddleBrown)
                            {
                                var dlg = MessageBox.Show("You have cancelled e-invoice, do you want to remove it (Y/N)?", "Warning",
                                              MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dlg == DialogResult.Yes)
                                    continue;
                            }

                            y = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + y.ToString() + ",";
                            recordcount++;
                        }
                    }
                }
                if (recordcount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                string strHeadervisible = "Y";
                if (this.ChkWithAddress.Checked == true)
                {
                    strHeadervisible = "Y";
                }
                else
                {
                    strHeadervisible = "N";
                }
                // cmbOrderBy text "Date" gives "D"; any other text, including an empty one, gives
                // "N".
                string strOrderBy = "D";
                if (this.cmbOrderBy.Text == "Date")
                {
                    strOrderBy = "D";
                }
                else
                {
                    strOrderBy = "N";
                }

                rptViewer ObjRpt = new rptViewer();
                // The report file follows the exact cmbPrintList caption. A caption that matches
                // none of the eight leaves ReportName unset by this method.
                if (this.cmbPrintList.Text == "GST Summary")
                {
                    ObjRpt.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (this.cmbPrintList.Text == "TCS Summary")
                {
                    ObjRpt.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (this.cmbPrintList.Text == "CustWise TCS Summary")
                {
                    ObjRpt.ReportName = "rptSalesTCSSummary_Cust.rpt";
                }
                else if (this.cmbPrintList.Text == "GST Summary-Details")
                {
                    ObjRpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (this.cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    ObjRpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (this.cmbPrintList.Text == "CustWise GST Summary")
                {
                    ObjRpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (this.cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    ObjRpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (this.cmbPrintList.Text == "GST Summary1")
                {
                    ObjRpt.ReportName = "rptSalesGSTSummary1.rpt";
                }
                // The header and the separate FromDate and ToDate parameters all use amPeriod's
                // dates in short date format.
                string strHeader = "From :  " + dtpfromdt.ToShortDateString() + "   To :  " + dtptodt.ToShortDateString();
                ObjRpt.ReportPath = Program.oGlobal.RptPath;
                var list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, strHeadervisible));
                list.Add(new AmisysItem("strIds1", 0, strIds));
                list.Add(new AmisysItem("OrderBy", 0, strOrderBy));
                list.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                list.Add(new AmisysItem("Header", 0, strHeader));
                list.Add(new AmisysItem("FromDate", 0, dtpfromdt.ToShortDateString()));
                list.Add(new AmisysItem("ToDate", 0, dtptodt.ToShortDateString()));
                // SubHeader carries the cmbRegisterd text. "--ALL--" is replaced by an empty
                // string so no filter caption appears.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    list.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                }
                else
                {
                    list.Add(new AmisysItem("SubHeader", 0, ""));
                }
                ObjRpt.ParameterList = list;
                // Output routing matches Print_InvoiceListdetailNew: email first, then WhatsApp
                // with a saved PDF, then the upload path, then on screen.
                if (chkEmail.Checked == true)
                {
                    ObjRpt.blnmail = true;
                    ObjRpt.ToEmail = MailId;
                    ObjRpt.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string filePath = "";
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = "Save PDF Files";
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        filePath = sf.FileName + ".pdf";
                    }
                    ObjRpt.FileName = filePath;

                    ObjRpt.blnwhatapp = true;
                    ObjRpt.ToNumber = WhatsAppNo;
                    ObjRpt.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    // As in the detail list, the WhatsApp API call must come after Load_Function,
                    // which supplies strAdress and strfileName.
                    ObjRpt.ExportFlag = "T";
                    ObjRpt.UploadFlag = "T";
                    ObjRpt.blnwhatapp = false;
                    ObjRpt.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", ObjRpt.strAdress, ObjRpt.strfileName);
                }
                else
                {
                    ObjRpt.Show();
                }

                // Clears the selection after output, the same as the other print methods.
                recordcount = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < recordcount; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Runs only when the search box is left empty. The hint text "type what you
                // looking" is put back and the grid is rebound to an unfiltered view over dt.
                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                    // A new DataView over dt carries no row filter, so every row of dt shows
                    // again.
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    // Rebinding the DataSource recreates the grid rows, so row colours and totals
                    // have to be applied again after the new view is set.
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                                     + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
