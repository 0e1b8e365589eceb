/*
 * Lets a user act in bulk on the invoices ticked in dataGridView1: set an agent commission rate,
 * open commission generation for one agent, print invoice and agent reports, and send one SMS per
 * invoice built from a template. Each action first turns the ticked rows into a comma-separated
 * list of the ids in column 2, where column 0 is the tick box. It then passes that list to
 * Program.ObjInvoiceDL, which updates invoices, fills report tables or returns invoice and account
 * lists. The handlers share the grid, the intRow field and LogMessage, which every catch block
 * fills, shows and writes to the exception log. Report printing always calls Delete_rpt_invoice(0)
 * before the matching insert and only then opens rptViewerCustomer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM6_Account;
using Weldano;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : Form
    {
        #region button Click
        /// <summary>
        /// Applies the rate typed in txtAgnetCommPer to every selected invoice. It checks the rate
        /// first, then the selection, then asks for confirmation. After Update_AgentComm succeeds,
        /// it copies the same text into column 12 of the ticked rows, so the grid shows the new
        /// rate without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // If the grid has no current row, row is null and reading Index throws, so the
                // handler goes straight to the catch block before any check runs.
                row = this.dataGridView1.CurrentRow;
                this.intRow = row.Index;

                // Compares the literal text, so only an empty box or exactly "0" is refused; text
                // such as "0.0" or "00" passes through.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

            string str = "";
            int iChkd = 0;
            // Get_Selected_Invoices returns the id list and reports the tick count through iChkd;
            // a count of zero stops here, before the confirmation dialog.
            str = Get_Selected_Invoices(ref iChkd);
            if (iChkd <= 0)
            {
                MessageBox.Show("Please select any records You want update Agent Comm", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record",
                                        "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        double dComm = 0;
                        dComm = System.Convert.ToDouble(this.txtAgnetCommPer.Text.ToString());

                        // Runs before the grid loop, so if the data layer throws, column 12 keeps
                        // its old values.
                        Program.ObjInvoiceDL.Update_AgentComm(str, dComm);


                        MessageBox.Show("Update Record Saved Successfully .");


                        // Stops one row short of Rows.Count and skips rows hidden by the search,
                        // so only the ticked rows the user can see get the new value.
                        for (int i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                        {
                            if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                            {

                                if (this.dataGridView1.Rows[i].Visible == true)
                                {
                                    // Writes the typed text, not dComm, so the cell shows "2.50"
                                    // exactly as entered rather than 2.5.
                                    dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                                }

                            }

                        }

                        // Resetting the box to "0" means the check above refuses the next click
                        // until a new rate is typed.
                        txtAgnetCommPer.Text = "0";
                        break;

                    case DialogResult.No:

                        break;


                }

            }

            catch (Exception ex)
            {
                // Builds "Err ~ <form name> ~ <method name>()  :   <message> Source : <source>",
                // shows it and writes it to the exception log; every catch block in this file
                // follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region key Press
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Keeps digits, backspace (8) and '.' (46); setting Handled to true drops any
                // other key before it reaches the box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar !=46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Click
        private void label11_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region button GenerateComm_Click

        /// <summary>
        /// Opens frmAgentcommNew for the selected paid invoices of the agent chosen in alstagent.
        /// It checks the agent, then the selection, then the paid state, and only opens the form
        /// after the user confirms.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                this.intRow = row.Index;
                // A SelId of 0 is treated as no agent being chosen, and focus moves to the agent
                // list so the user can pick one.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }

                string str = "";
                int iChkd = 0;
                bool bpaid = false;
                // Besides the id list and the tick count, Get_Selected_PaidInvoices sets bpaid; a
                // true bpaid blocks the step with the message asking for paid records only.
                str = Get_Selected_PaidInvoices(ref iChkd, ref bpaid);
                if (iChkd <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (bpaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return;
                }
                
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission",
                                        "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {

                    case DialogResult.Yes:

                        // UpdateAFlag is set to "F" only on the Yes path, just before the
                        // commission form is created.
                        UpdateAFlag = "F";

                        // The new form receives DirectFlag "T", the id list as strChallanId and
                        // the agent id. It opens with Show as a child of the same MDI parent and
                        // is not modal, so this handler returns at once and does not reload the
                        // grid.
                        frmAgentcommNew ofrm = new frmAgentcommNew();
                        ofrm.DirectFlag = "T";
                        ofrm.strChallanId = str;
                        ofrm.AgentId = alstagent.SelId;

                        ofrm.MdiParent = this.MdiParent;
                        ofrm.Show();
                        break;
                    case DialogResult.No:

                        break;

                }
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Radio button Click

        /// <summary>
        /// All three radio handlers call FillGV_ByRadioButton with no argument, so that method has
        /// to read which radio button is checked.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {

            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region
        /// <summary>
        /// Prints the detail report for the ticked invoices, either straight to the printer or in a
        /// preview window. Afterwards it clears every tick.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int iCntRow = this.dataGridView1.Rows.Count;


                string strData = "";

                List<long> info = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                this.intRow = row.Index;
                string str="";
                int iChkd = 0;
                // Uses the same selection helper as the commission update; with no ticks, nothing
                // is deleted or printed.
                str = Get_Selected_Invoices(ref iChkd);
                if (iChkd <= 0)
                {
                 
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int d;
                // The delete-then-insert pair comes before every report this file opens. The
                // insert receives the comma-separated id list.
                d = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                d = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(str);

                rptViewerCustomer ofrm = new rptViewerCustomer();
                ofrm.ReportName = "InvoiceListDetail.rpt";
                strData = "InvoiceListDetail.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.ParameterFieldCount = 3;

                // Only ar[0] is set, to the machine id. Both print paths pass that same value as
                // the first of the three report parameters.
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static MyDirect_PrintToPrinter prints at once and the
                // viewer object created above is never shown; with preview on, the viewer opens
                // with item[0] set.
                if (this.chkPrintPreview.Checked == false)
                {
                   rptViewerCustomer.MyDirect_PrintToPrinter(strData, Program.oGlobal.RptPath, 3, ar);
                }
                else if (this.chkPrintPreview.Checked == true)
                {
                    ofrm.item[0] = Program.oGlobal.MacId.ToString();
                    ofrm.Show();
                }

                int iCntRowa = this.dataGridView1.Rows.Count;


                // The chkSelectAll handler in this file is empty, so unticking it changes nothing
                // by itself. The loop below clears the rows instead.
                this.chkSelectAll.Checked = false;

                for (int i = 0; i < iCntRowa; i++)
                {
                    // Writes 0 into column 0 of every row, the last one included.
                    // Convert.ToBoolean(0) is false, so later scans treat these rows as unticked.
                    this.dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion

        #region Check Box
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Text Leave & Change
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Runs the grid search when the box loses focus, then puts the prompt text back if the box
        /// was left empty.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // Recalculated after Serch, so the bill totals follow the rows the search left
                    // in the grid.
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Data GridView

        /// <summary>
        /// Makes the grid editable only in the tick column, so users can tick rows but cannot type
        /// into data cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                DataGridViewCell aCell = this.dataGridView1.CurrentCell;
                int rowcnt = this.dataGridView1.Rows.Count;
                int col = aCell.ColumnIndex;
                int col1 = aCell.RowIndex;
                // Example with 5 rows, where the last index is 4: entering cell (column 0, row 2)
                // makes the grid editable; (column 0, row 4) and (column 3, row 2) make it
                // read-only.
                if (col == 0 && col1 != rowcnt - 1)
                    this.dataGridView1.ReadOnly = false;
                else
                    this.dataGridView1.ReadOnly = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the grid on a user change only while FilterFlag is "T"; any other value makes
        /// index changes do nothing here.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent-wise outstanding report in preview for the ticked, visible rows. This
        /// report has no direct-print path.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strId = "";
                string strCommInv = "";
                string strInv = "";
                int i = 0;
                int rCnt = 0;

                // Skips the last row and any row hidden by the search; rows with a null tick cell
                // count as unticked, because Convert.ToBoolean(null) is false.
                for (i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {

                            strId = this.dataGridView1[2, i].Value.ToString();
                            string s1 = strId + ",";
                            strCommInv = strCommInv + s1;
                            rCnt = rCnt + 1;
                        }
                    }

                }

                if (strCommInv.Length > 0)
                {
                    // Drops the trailing comma: ids 101 and 105 give "101,105," and then
                    // "101,105".
                    strInv = strCommInv.Remove(strCommInv.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }

                long d;
                d = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Passes the id list with an empty second argument.
                d = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strInv, "");

                rptViewerCustomer ofrm = new rptViewerCustomer();
                ofrm.ReportName = "AgentWiseOutstanding.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.ParameterFieldCount = 3;
                ofrm.item[0] = Program.oGlobal.MacId.ToString();
                ofrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens either the agent customer summary or the agent summary, using the same ticked-row
        /// list as the outstanding report.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strId = "";
                string strCommInv = "";
                string strInv = "";
                int i = 0;
                int rCnt = 0;

                for (i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {

                            strId = this.dataGridView1[2, i].Value.ToString();
                            string s1 = strId + ",";
                            strCommInv = strCommInv + s1;
                            rCnt = rCnt + 1;
                        }
                    }

                }

                if (strCommInv.Length > 0)
                {
                    strInv = strCommInv.Remove(strCommInv.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }

                long d;
                d = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The text of cmbPrintList decides both the insert flag and the report file, and
                // the two tests must stay in step. "AgentWise CustList" gives "C" with
                // AgentCustSummary.rpt; any other text gives "" with AgentSummary.rpt.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    d = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInv, "C");
                }
                else
                {
                    d = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInv, "");
                }
                rptViewerCustomer ofrm = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ofrm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    ofrm.ReportName = "AgentSummary.rpt";
                }
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.ParameterFieldCount = 3;
                ofrm.item[0] = Program.oGlobal.MacId.ToString();
                ofrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When ticked, switches amPeriod to "MONTHWISE" before the reload. Unticking leaves the
        /// period as it was and only reloads the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }

                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region SMS

        /// <summary>
        /// Sends one SMS per ticked invoice to the mobile number of the matching account, after
        /// filling the template's @-tokens from that invoice. It returns false once every invoice
        /// has been handled. It returns true when nothing is ticked, when a number is missing or
        /// when an exception occurs.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool bGR = false;
                int iCntRow = this.dataGridView1.Rows.Count;


                string str = "";
                int iCntChk = 0;
                int iRow;
                long inv;
                // Unlike the print routines, this loop covers every row and does not test Visible,
                // so a ticked row hidden by the search still gets a message.
                for (iRow = 0; iRow < iCntRow; iRow++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, iRow].Value) == true)
                    {
                        inv = 0;
                        // long.Parse throws on a non-numeric id; the catch block then returns true
                        // before any message is sent.
                        inv = long.Parse(this.dataGridView1[2, iRow].Value.ToString());
                        str = str + inv.ToString() + ",";
                        iCntChk = iCntChk + 1;
                    }
                }

                if (iCntChk > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> listCust = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (str != "")
                {
                    // Fills listCust through ref and returns the invoices. The loop reads
                    // listCust[S] alongside listInvoice[S], so both lists must come back in the
                    // same order, with listCust at least as long.
                    listInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref listCust, str);

                    for (int S = 0; S < listInvoice.Count; S++)
                    {
                        string stm = SMSDesc;
                        string strResult = "";
                        string strNum = "";
                        // Only CtMob1 is used; a null or empty value leaves strNum empty.
                        if (listCust[S].AccDetails.CtMob1__AD_CtMob1 != null && listCust[S].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNum = listCust[S].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                       
                        // Stops the whole batch at the first invoice with no number. Messages
                        // already sent for earlier invoices are not undone.
                        if (strNum == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            bGR = true;
                            return true;
                        }

                        bool blnContains = stm.Contains("@");
                        int iLoop = 0;
                        // Walks the template from one '@' to the next. Example: "Sent by @trana LR
                        // @L.R.No. dated @LRDate. @Cmpname." becomes "Sent by <transport>  LR
                        // <lrno>.  dated <dd-MM-yy>.  ~ <company>". The doubled spaces appear
                        // because each replacement adds its own space and the template keeps its
                        // space.
                        while (blnContains)
                        {
                            iLoop = iLoop + 1;
                            string stsub = "";
                            int ker = stm.IndexOf("@");
                            stsub = stm.Substring(0, ker);
                            strResult = strResult + stsub;
                            stm = stm.Substring(ker);
                            // stm now starts with '@', so IndexOf can never return 0; a value
                            // above 0 means a space follows the token, and -1 means the token runs
                            // to the end.
                            int stmlen = stm.IndexOf(" ");
                            if (stmlen > 0)
                            {
                                stsub = stm.Substring(0, stmlen);
                                // Only these exact tokens are recognised. An unknown token is
                                // copied as it stands below.
                                if (stsub == "@trana")
                                {
                                    // After a match, stm keeps the space that followed the token,
                                    // so the next pass copies that space as plain text.
                                    strResult = strResult + listInvoice[S].TransportName__IM_Transport.ToString() + " ";
                                    stm = stm.Substring(stmlen);
                                }
                                else if (stsub == "@L.R.No.")
                                {
                                    // The template token must include the final dot; the output
                                    // adds ". ", so the dot still appears after the number.
                                    strResult = strResult + listInvoice[S].LRNo__IM_LRNo.ToString() + ". ";
                                    stm = stm.Substring(stmlen);
                                }
                                else if (stsub == "@LRDate.")
                                {
                                    strResult = strResult + listInvoice[S].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    stm = stm.Substring(stmlen);
                                }
                                // @Cmpname. is matched here only when it is the whole remainder
                                // after a replaced token; anywhere else in the template it is
                                // copied as text.
                                if (stm == " @Cmpname.")
                                {
                                    stm = "";
                                    strResult = strResult + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the token is the rest of the template, and
                                // it is replaced only if it is exactly "@Cmpname.".
                                if (stm == "@Cmpname.")
                                {
                                    stm = "";
                                    strResult = strResult + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Moves past any token not replaced above. Without this step stm would
                            // still start with '@', IndexOf would return 0 on every pass, and the
                            // loop would never end.
                            if (stm.StartsWith("@"))
                            {
                                int TagEnd = stmlen > 0 ? stmlen : stm.Length;
                                strResult = strResult + stm.Substring(0, TagEnd);
                                stm = stm.Substring(TagEnd);
                            }
                            blnContains = stm.Contains("@");
                        }
                        // Appends whatever text follows the last token.
                        strResult = strResult + stm;


                        // Called once per invoice, with the finished text, the number and the
                        // invoice number.
                        Send_Message(strResult, strNum, listInvoice[S].InvNo__IM_InvNo.ToString());
                    };
                }
                return bGR;
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool bGR = false;
                int iCntRow = this.dataGridView1.Rows.Count;


                string str = "";
                int iCntChk = 0;
                int iRow;
                long inv;
                for (iRow = 0; iRow < iCntRow; iRow++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, iRow].Value) == true)
                    {
                        inv = 0;
                        inv = long.Parse(this.dataGridView1[2, iRow].Value.ToString());
                        str = str + inv.ToString() + ",";
                        iCntChk = iCntChk + 1;
                    }
                }

                if (iCntChk > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> listCust = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (str != "")
                {
                    listInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref listCust, str);

                    for (int S = 0; S < listInvoice.Count; S++)
                    {
                        string stm = SMSDesc;
                        // Only stmmain is parsed below; stm keeps the template untouched.
                        string stmmain = SMSDesc;
                        string strResult = "";
                        string strNum = "";
                        if (listCust[S].AccDetails.CtMob1__AD_CtMob1 != null && listCust[S].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNum = listCust[S].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                       
                        if (strNum == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            bGR = true;
                            return true;
                        }

                        bool blnContains = stmmain.Contains("@");
                        int iLoop = 0;
                        while (blnContains)
                        {
                            iLoop = iLoop + 1;
                            string stsub = "";
                            int ker = stmmain.IndexOf("@");
                            stsub = stmmain.Substring(0, ker);
                            strResult = strResult + stsub;
                            stmmain = stmmain.Substring(ker);
                            int stmlen = stmmain.IndexOf(" ");
                            if (stmlen > 0)
                            {
                                stsub = stmmain.Substring(0, stmlen);
                                // Tokens are compared case-sensitively, so "@Invno" and "@invamt"
                                // must be written exactly as tested here. "@Invno" becomes prefix,
                                // '-', invoice number and a space.
                                if (stsub == "@Invno")
                                {
                                    strResult = strResult + listInvoice[S].Prefix__IM_Prefix + "-" + listInvoice[S].InvNo__IM_InvNo + " ";
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                else if (stsub == "@Invdate")
                                {
                                    // No space is added after the date, so the template's own
                                    // space is the only one that follows it.
                                    strResult = strResult + listInvoice[S].Date__IM_Date.ToString("dd-MM-yy");
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                else if (stsub == "@invamt")
                                {
                                    strResult = strResult + listInvoice[S].BillAmt__IM_BillAmt.ToString() + " ";
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                // After a replacement, stmmain starts with a space and cannot
                                // equal "@Cmpname." here. A trailing " @Cmpname." is matched on
                                // the next pass instead: the space is copied first, then the
                                // no-space branch replaces the token.
                                if (stmmain == "@Cmpname.")
                                {
                                    stmmain = "";
                                    strResult = strResult + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (stmmain == "@Cmpname.")
                                {
                                    stmmain = "";
                                    strResult = strResult + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (stmmain.StartsWith("@"))
                            {
                                // Same move past unknown tokens as in sendSMS_LRNo, which keeps
                                // the loop from stalling on an unreplaced '@'.
                                int TagEnd = stmlen > 0 ? stmlen : stmmain.Length;
                                strResult = strResult + stmmain.Substring(0, TagEnd);
                                stmmain = stmmain.Substring(TagEnd);
                            }
                            blnContains = stmmain.Contains("@");
                        }
                        strResult = strResult + stmmain;
                        Send_Message(strResult, strNum, listInvoice[S].InvNo__IM_InvNo.ToString());
                    };
                }
                return bGR;
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool bGR = false;
                int iCntRow = this.dataGridView1.Rows.Count;


                string str = "";
                int iCntChk = 0;
                int iRow;
                long inv;
                for (iRow = 0; iRow < iCntRow; iRow++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, iRow].Value) == true)
                    {
                        inv = 0;
                        inv = long.Parse(this.dataGridView1[2, iRow].Value.ToString());
                        str = str + inv.ToString() + ",";
                        iCntChk = iCntChk + 1;
                    }
                }

                if (iCntChk > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";

                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> listCust = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> listInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (str != "")
                {
                    // The same pairing rule applies: the account at index S supplies the number
                    // for the invoice at index S.
                    listInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref listCust, str);

                    for (int S = 0; S < listInvoice.Count; S++)
                    {
                        string stmmain = SMSDesc;
                        string strResult = "";
                        string strNum = "";
                        if (listCust[S].AccDetails.CtMob1__AD_CtMob1 != null && listCust[S].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNum = listCust[S].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                       
                        if (strNum == "")
                        {
                            // A missing number stops the batch, as in the customer senders, but
                            // the message asks for the agent's number.
                            MessageBox.Show("Enter Agent Number First");
                            bGR = true;
                            return true;
                        }

                        bool blnContains = stmmain.Contains("@");
                        int iLoop = 0;
                        while (blnContains)
                        {
                            iLoop = iLoop + 1;
                            string stsub = "";
                            int ker = stmmain.IndexOf("@");
                            stsub = stmmain.Substring(0, ker);
                            strResult = strResult + stsub;
                            stmmain = stmmain.Substring(ker);
                            int stmlen = stmmain.IndexOf(" ");
                            if (stmlen > 0)
                            {
                                stsub = stmmain.Substring(0, stmlen);
                                // @CustName is tested in its own if. After it matches, stsub still
                                // holds "@CustName", so the else-if chain below finds no match and
                                // the text is not replaced twice.
                                if (stsub == "@CustName")
                                {
                                    strResult = strResult + listInvoice[S].CustName.ToString() + " ";
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                if (stsub == "@trana")
                                {
                                    strResult = strResult + listInvoice[S].TransportName__IM_Transport.ToString() + " ";
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                else if (stsub == "@L.R.No.")
                                {
                                    strResult = strResult + listInvoice[S].LRNo__IM_LRNo.ToString() + ". ";
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                else if (stsub == "@LRDate.")
                                {
                                    strResult = strResult + listInvoice[S].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    stmmain = stmmain.Substring(stmlen);
                                }
                                // As in sendSMS_LRNo, a trailing " @Cmpname." is caught right
                                // after a replaced token.
                                if (stmmain == " @Cmpname.")
                                {
                                    stmmain = "";
                                    strResult = strResult + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (stmmain == "@Cmpname.")
                                {
                                    stmmain = "";
                                    strResult = strResult + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (stmmain.StartsWith("@"))
                            {
                                int TagEnd = stmlen > 0 ? stmlen : stmmain.Length;
                                strResult = strResult + stmmain.Substring(0, TagEnd);
                                stmmain = stmmain.Substring(TagEnd);
                            }
                            blnContains = stmmain.Contains("@");
                        }
                        strResult = strResult + stmmain;


                        // Each message still passes the invoice number, even though it goes to the
                        // agent's number.
                        Send_Message(strResult, strNum, listInvoice[S].InvNo__IM_InvNo.ToString());
                    };
                }
                return bGR;
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception returns true, the same value as an empty selection or a missing
                // number.
                return true;
            }
        }
        #endregion
    }
}
