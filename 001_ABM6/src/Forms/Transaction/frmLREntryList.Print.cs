/*
 * Prints, e-mails and opens records from a grid, and handles the filter, clear and pick-list
 * controls around it. The print button first checks any e-mail send: every checked row must belong
 * to one customer, and that customer needs an address. It then hands the work to Print_Invoice1 or
 * Print_InvoiceListNew based on the print-list text. Print_Invoice1 joins the checked IM_Id values
 * into a comma list and asks a selection dialog for report names and a second id list. It then
 * opens one or two report viewers with the same parameters. Filter controls reload the grid
 * through Fill_InviceGridView only while FilterFlag is "T". The clear, unclear and view actions
 * share the form fields intRow and GvId, and they refuse the grid's final row and rows whose
 * marker cell is painted LightYellow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Item;
using Weldano;
using System.Reflection;
using ObbeNix;
namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryList : Form
    {
        #region Invoice Print
        /// <summary>
        /// strFlag is the print-list text, for example "Invoice" or "Invoice3". The method has no
        /// try block of its own, so a parse failure here reaches the catch in btnPrintNew_Click
        /// when it is called from there.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            int intCnt;
            int intControl;
            long intInv;
            string strIds = "";
            string Ids = "";
            List<Int64> ids = new List<Int64>();
            intControl = 0;
            // The upper bound is Rows.Count - 1, so the final grid row is never scanned. With 5
            // rows, only indexes 0 to 3 are checked.
            int cnt = dataGridView1.Rows.Count - 1;
            for (intCnt = 0; intCnt < cnt; intCnt++)
            {
                // Column 0 holds the selection checkbox. Convert.ToBoolean returns false for a
                // null cell value, so rows that were never ticked count as unchecked.
                if (Convert.ToBoolean(dataGridView1[0, intCnt].Value) == true)
                {
                    intInv = long.Parse(dataGridView1["IM_Id", intCnt].Value.ToString());
                    // Each checked id is appended with a trailing comma. Rows with ids 12 and 15
                    // give "12,15,".
                    strIds = strIds + intInv.ToString() + ",";
                    intControl++;
                }
            }
            // This early return must come before the Substring below. With nothing selected,
            // strIds would be empty and Substring(0, -1) would throw.
            if (intControl == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Drops the trailing comma, so "12,15," becomes "12,15". This is the form the report
            // receives as strIds1.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "InvTypeOption", "");

            // The dialog is pointed at the same DBLRList INI section that this method reads its
            // settings from.
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBLRList";
            if (strFlag == "Invoice")
            {
                frm.InvoiceFlag = "0";
            }
            else
            {
                // Takes the last character of the flag as the invoice type. "Invoice2" gives "2".
                // Plain "Invoice" was mapped to "0" above, because its last character is a letter.
                frm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            // ShowDialog blocks until the dialog closes. Only after that are its item, Ids and
            // ReportNameInvoice values read back into this form's fields.
            frm.ShowDialog();
            itemType = frm.item;
            Ids = frm.Ids;
            ReportNameInvoice = frm.ReportNameInvoice;
            // An empty item array from the dialog ends the print with no viewer opened.
            if (itemType.Length == 0)
            {
                return;
            }
            Int32 size = itemType.Length;
            // The address checkbox becomes a "Y" or "N" string, which is passed to every report as
            // HeaderVisible.
            string strWithAdd = "N";
            if (ChkWithAddress.Checked == true)
            {
                strWithAdd = "Y";
            }
            else
            {
                strWithAdd = "N";
            }
            ABM_6.Reports.Master.rptViewer objView = new ABM_6.Reports.Master.rptViewer();
            objView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            // Report1 starts as the same name as the first report. It only differs when the dialog
            // returned a second name that is not the same as the first.
            string Report1 = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                Report1 = ReportNameInvoice[1].ToString() + ".rpt";
            }
            // MaxCounter1 is read as text with a default of "20". It goes to the report unchanged
            // as DMFactor, without any numeric parsing.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "MaxCounter1", "20");
            List<AmisysItem> objRptParm = new List<AmisysItem>();
            // Equal names mean a single report. If the dialog returned two identical names, it
            // still prints only once. Different names take the else branch and print both reports.
            if (Report1 == objView.ReportName)
            {
                objView.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    // When preview is off, DirectPrint "T" is set. When preview is on, the
                    // property is left at its default.
                    objView.DirectPrint = "T";
                }
                objRptParm.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
                // strIds1 carries the ids checked in this grid, and strIds2 carries the id list
                // returned by the selection dialog. State and StateCode are fixed literal values.
                objRptParm.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objRptParm.Add(new AmisysItem("strIds2", 0, Ids, 0));
                objRptParm.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objRptParm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRptParm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objRptParm.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objRptParm.Add(new AmisysItem("StateCode", 0, "24", 0));
                objRptParm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objView.ParameterList = objRptParm;
                // For e-mail, the viewer gets the address in MailId and runs Load_Function instead
                // of Show. MailId was filled by btnPrintNew_Click when e-mail mode was checked
                // there.
                if (chkEmail.Checked == true)
                {
                    objView.blnmail = true;
                    objView.ToEmail = MailId;
                    objView.Load_Function();
                }
                else
                {
                    objView.Show();
                }
            }
            else
            {
                // The first of two reports uses ReportNameInvoice[0] with the same parameter set
                // as the single-report path. Each viewer gets a freshly built parameter list
                // rather than a shared one.
                objView.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objView.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "MaxCounter1", "20");
                objRptParm = new List<AmisysItem>();
                objRptParm.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
                objRptParm.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objRptParm.Add(new AmisysItem("strIds2", 0, Ids, 0));
                objRptParm.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objRptParm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRptParm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objRptParm.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objRptParm.Add(new AmisysItem("StateCode", 0, "24", 0));
                objRptParm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objView.ParameterList = objRptParm;
                if (chkEmail.Checked == true)
                {
                    objView.blnmail = true;
                    objView.ToEmail = MailId;
                    objView.Load_Function();
                }
                else
                {
                    objView.Show();
                }

                // A second viewer prints ReportNameInvoice[1]. That index exists here, because
                // this branch is only reached when the dialog returned more than one name.
                objView = new ABM_6.Reports.Master.rptViewer();
                objView.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                objView.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objView.DirectPrint = "T";
                }
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "MaxCounter1", "20");
                objRptParm = new List<AmisysItem>();
                objRptParm.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
                objRptParm.Add(new AmisysItem("strIds1", 0, strIds, 0));
                objRptParm.Add(new AmisysItem("strIds2", 0, Ids, 0));
                objRptParm.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                objRptParm.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                objRptParm.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                objRptParm.Add(new AmisysItem("State", 0, "Gujarat", 0));
                objRptParm.Add(new AmisysItem("StateCode", 0, "24", 0));
                objRptParm.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objView.ParameterList = objRptParm;
                if (chkEmail.Checked == true)
                {
                    objView.blnmail = true;
                    objView.ToEmail = MailId;
                    objView.Load_Function();
                }
                else
                {
                    objView.Show();
                }
            }
        }
        #endregion
        #region btnPrint_Click
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry in the print list is a separator, and choosing it does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                int c = 0;
                long CustomerID = 0;
                // The customer and address checks run only when sending by e-mail, and never for
                // "Export Invoices".
                if(chkEmail.Checked ==true && cmbPrintList.Text != "Export Invoices")
                {
                    // Unlike Print_Invoice1, this loop covers every row, including the last one.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // The first checked row fixes CustomerID. Each later checked row must
                            // carry the same IM_CustId, so with ids 40, 40, 41 the third row stops
                            // the send with a warning.
                            if (c == 0) { CustomerID = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()); }
                            if (CustomerID == Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                c = c + 1;
                            }
                            else
                            {
                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    if (c > 0)
                    {
                        DataTable dt = new DataTable();
                        // The account row for the chosen customer is loaded into dt. Its AD_Email
                        // column becomes the MailId that the print path later uses as the
                        // recipient.
                        Program.ObjAccountDL.ReadAccountNew_DataTable(CustomerID, ref dt);
                        MailId = "";
                        if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                        {
                            MailId = dt.Rows[0]["AD_Email"].ToString();
                        }
                        // MailId is cleared before the lookup, so a blank address on this customer
                        // leaves it empty; a value that is blank after trimming stops the send.
                        if (MailId.ToString().Trim().Length == 0)
                        {
                            MessageBox.Show("Add E-Mail Id In This Customer ");
                            return;
                        }
                    }
                    else
                    {
                        // E-mail mode with no checked rows stops here, before any printing starts.
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                
                }
                string PrintType = cmbPrintList.Text;
                // Only these five names go to Print_Invoice1. Every other entry, including "Export
                // Invoices", goes to Print_InvoiceListNew.
                if (PrintType == "Invoice" || PrintType == "Invoice1" || PrintType == "Invoice2" || PrintType == "Invoice3" || PrintType == "Invoice4")
                {
                    Print_Invoice1(PrintType);
                }
                else
                {
                    Print_InvoiceListNew();
                }

            }
            catch (Exception ex)
            {
                // The log and message text has the form "Err ~ <form Name> ~  <method>()  :
                // <message> Source : <source>". The same format is used by every catch block in
                // this form.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Form Events
        /// <summary>
        /// When the form closes, the global selected customer, item, supplier and agent ids are
        /// reset to 0.
        /// </summary>
        private void frmLREntryList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }
        #endregion

        #region Check Boxes
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // This reloads the grid on every click, with no FilterFlag check, unlike the combo-box
            // handlers.
            Fill_InviceGridView();
        }
        #endregion
        #region Menu Option
        #region Manual Clear
        /// <summary>
        /// Works on the current row rather than on checked rows. It decides between clear and
        /// unclear from the IM_RMClear and Flag columns, and refreshes the grid through
        /// Update_FillGV afterwards.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The final grid row is refused, the same bound used by the print and selection
                // scans.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                // intRow and GvId are form fields, not locals. GvId is set back to 0 at the end of
                // a normal run, but a thrown exception skips that reset.
                intRow = dataGridView1.CurrentRow.Index;
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                // The colours are compared as ToString text. A named colour prints as "Color
                // [LightYellow]", so only a cell painted with the named LightYellow matches, not
                // one built from the same ARGB values.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                string MRCFlag = "F";
                // A blank or null IM_RMClear is treated as "F". A blank Flag is likewise treated
                // as "F" below.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    MRCFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string AccPay = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    AccPay = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag "C" with IM_RMClear "F" is reported as already clear. Flag "C" with
                // IM_RMClear "T" falls through to the unclear prompt instead.
                if(AccPay == "C" && MRCFlag=="F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (MRCFlag == "T")
                {

                    // The switch handles only Yes and No, the two buttons this YesNo box can
                    // return.
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The success message and log entry only appear when GvId is positive.
                            // A row whose IM_Id parses to 0 shows nothing after Yes.
                            if (GvId > 0)
                            {
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The grid is refreshed after either answer, and also after No.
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
        #endregion
        #endregion
        #region ValueChanged
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The period control is shown only while checkBox1 is ticked.
            if(checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }
        #endregion
        #region SelectedIndexChanged
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag must be "T" for filter changes to reload the grid. While it holds any
                // other value, changing the selection does not query. The same gate is used by the
                // other filter handlers below.
                if(FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region GridView Events
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any column-header click reruns Set_Color_CalculateTotal.
            Set_Color_CalculateTotal();
        }
        #endregion
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking e-mail runs Validate_Mail and relabels the print button. Unticking restores
            // "&Print", where the ampersand gives the button its Alt+P mnemonic.
            if(chkEmail.Checked == true)
            {
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Same flow as btnManualClear_Click, but the clear state comes from the AgentCommId
        /// column. A value above 1 means already clear, 1 leads to the unclear prompt, and 0 or
        /// blank leads to the clear prompt.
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
                intRow = dataGridView1.CurrentRow.Index;
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());               
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                int CloseFlag = 0;
                if (dataGridView1["AgentCommId", intRow].Value != null && dataGridView1["AgentCommId", intRow].Value.ToString() != "")
                {
                    // Convert.ToInt32 throws on non-integer text, which sends control to the catch
                    // below. For example, "2" gives CloseFlag 2 and the "already Clear" message.
                    CloseFlag = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }
                // The CloseFlag > 1 test must run before the == 1 test. Otherwise a value such as
                // 3 would fall into the clear prompt.
                if (CloseFlag > 1)
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (CloseFlag == 1)
                {

                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // As in btnManualClear_Click, the grid is refreshed and GvId reset after either
                // answer.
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
        /// Counts checked rows across the whole grid, parsing each checked row's IM_Id. With at
        /// least one checked row, it shows "Done" and reloads the grid.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int c = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long lrmid = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    c = c + 1;
                }
            }
            if (c <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Done");
                Fill_InviceGridView();
            }
        }

        private void cmbDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbTCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        #region List
        //-----------------List. WeldanoCust -------------
        private void alstcustomerNew_ShowList()
        {
            // Places the customer list relative to gbWork's position. GrpNo joins the customer and
            // supplier group numbers with a comma, so groups 12 and 15 give "12,15".
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
                alstcustomerNew.GrpNo = GrpNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstHaste_ShowList()
        {
            try
            {
                // Uses the same placement and the same customer-plus-supplier group string as
                // alstcustomerNew_ShowList.
                alstHaste.X_Axis = gbWork.Location.X + 125;
                alstHaste.Y_Axis = gbWork.Location.Y + 90;
                alstHaste.objCmp = Program.MyCmp2;
                string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
                alstHaste.GrpNo = GrpNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstBillTo_ShowList()
        {
            // Same setup as the other two lists, but without a try block, so a failure here is not
            // caught in this method.
            alstBillTo.X_Axis = gbWork.Location.X + 125;
            alstBillTo.Y_Axis = gbWork.Location.Y + 90;
            alstBillTo.objCmp = Program.MyCmp2;
            string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
            alstBillTo.GrpNo = GrpNo;
        }        
        private void alstcustomerNew_SelIndexChanged()
        {
            // Picking a customer reloads the grid only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion
        private void cmbLRType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the type filter reloads the grid under the same FilterFlag gate as the
            // other filters.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void txtFromStation_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtToStation_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtFromStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab is ignored so that tabbing through the field does not open the pick list.
                // Every other key opens it.
                if (e.KeyCode == Keys.Tab)
                { return; }
                ABM_6.MDI.frmListGroup frm = new ABM_6.MDI.frmListGroup();
                frm.blnvisibleadd = true;
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are Keys.A to Keys.Z. The test below repeats this check and
                // overrides the result: a letter such as K gives InputText "K", and any other key
                // gives "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                if ((Convert.ToInt32((e.KeyCode)) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<Keyword> k = new List<Keyword>();
                // The keyword list number set on the dialog selects the entries. Each entry
                // becomes a pick item holding its value text and its group number.
                k = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < k.Count; i++)
                {
                    items.Add(new AmisysItem(k[i].KeyValue__Z_KeyValue, (long)k[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtFromStation.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Enter is passed through as EnterKeyPressed, so the dialog knows how it was
                // opened.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem objItemDetail;
                objItemDetail = frm.SelItem;
                // The chosen item's text replaces the box contents. SendKeys then sends a Tab to
                // move focus to the next control.
                txtFromStation.Text = objItemDetail.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtToStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same city pick list as txtFromStation_KeyDown, placed at a different position.
                // InputText is set only for letter keys, so for other keys it is left as the
                // dialog holds it.
                if (e.KeyCode == Keys.Tab)
                { return; }
                ABM_6.MDI.frmListGroup frm = new ABM_6.MDI.frmListGroup();
                frm.blnvisibleadd = true;
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> k = new List<Keyword>();
                k = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < k.Count; i++)
                {
                    items.Add(new AmisysItem(k[i].KeyValue__Z_KeyValue, (long)k[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem objItemDetail;
                objItemDetail = frm.SelItem;
                txtToStation.Text = objItemDetail.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTruckType_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTruckType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Opens the simpler list dialog for truck types. No EnterKeyPressed value is
                // passed, and the list position is fixed relative to gbWork.
                if (e.KeyCode == Keys.Tab)
                { return; }
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "TruckType";
                frm.intKeyNo = 68;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> k = new List<Keyword>();
                k = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < k.Count; i++)
                {
                    items.Add(new AmisysItem(k[i].KeyValue__Z_KeyValue, (long)k[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 180;
                frm.Y_Axis = gbWork.Location.Y - 75;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                AmisysItem objItemDetail;
                objItemDetail = frm.SelItem;
                txtTruckType.Text = objItemDetail.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbMFStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the status filter reloads the grid only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        #region View
        /// <summary>
        /// Opens the record in frmLREntryNew in view mode. How the row is chosen depends on the
        /// global CurrentRowFlag: "T" means checked rows are used, otherwise the current row is
        /// used.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                string ActionFlag = "View";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0, i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices sets GvId and the shared intRow field. Exactly one
                    // checked row is accepted.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong selection, every checkbox is cleared and focus returns to
                        // column 0 of the current row, so the user starts the selection again.
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // This uses intRow from whichever path ran above. Note that this check looks at
                // column 1, while the clear buttons look at column 3.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                string strSource;
                strSource = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strSource);
                frmLREntryNew frm = new frmLREntryNew();
                frm.SaveFlag = ActionFlag;
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // The data is loaded after Show, once the child form is attached to the same MDI
                // parent.
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Scans every row except the last for checked boxes, and stops at the second hit because
        /// only "one" or "more than one" matters. With rows 2 and 5 checked, it returns intSelRecs
        /// 2, intID from row 5, and intRow 5. With none checked, intSelRecs is 0 and intID keeps
        /// the value the caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecords = 0, intCntRow;
                intRecords = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (intCntRow = 0; intCntRow < intRecords - 1; intCntRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intCntRow].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", intCntRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = intCntRow;
                        if (intSelRecs > 1)
                            return;
                    }
                }
                return;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
