/*
 * Prints invoice reports, sends SMS messages and refreshes the invoice grid for the agency invoice
 * list form. The print buttons read the text of cmbPrintList and hand off to a report routine.
 * That routine gathers the checked rows of dataGridView1 (a checkbox in column 0, the invoice id
 * in the IM_Id column), rebuilds the report rows through Program.ObjInvoiceDL and then opens
 * rptViewerCustomer with a report name, the report folder and MacId. Filter controls call
 * Fill_InviceGridView to reload the grid, and the SMS methods turn a template with @ tags into one
 * message per selected invoice and pass it to Send_Message. The methods share the form fields
 * intRow, GvId, ReportName, dt and LogMessage, and most of them show and log any exception with
 * the same formatted text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using System.Reflection;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    using Account = ABM6_Account.Account;
    public partial class frmInvoiceAgencyNKAList1 : Form
    {
        /// <summary>
        /// Print dispatcher that picks a routine by the exact text shown in cmbPrintList. The
        /// customer, agent and transport choices first check that a name has been given and stop
        /// with a message if not. Text that matches no branch does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                // The current row index is kept in intRow before dispatching. With no current row,
                // reading Index throws and the catch block below reports it.
                intRow = dr.Index;
                // The comparisons are exact and case-sensitive, so the combo items must match
                // these literals as spelled, including "Coverting Letter".
                if (this.cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                else
                {
                    if (this.cmbPrintList.Text == "InvoiceList")
                    {

                    }
                    else if (this.cmbPrintList.Text == "InvoiceListDetail")
                    {
                        Print_InvoiceListdetail();
                    }
                    else if (this.cmbPrintList.Text == "Coverting Letter")
                    {
                        // Either customer list may supply the name; the check fails only when both
                        // selected texts are empty, and focus then goes to alstCustParty1.
                        if (alstCustomer1.SelText == "" && alstCustParty1.SelText == "")
                        {
                            MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            alstCustParty1.Focus();
                            return;
                        }
                    }
                    else if (this.cmbPrintList.Text == "Agentwise List")
                    {
                        if (alstAgent.SelText == "")
                        {
                            MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            alstAgent.Focus();
                            return;
                        }
                    }
                    else if (this.cmbPrintList.Text == "Transport")
                    {
                        // The transport name is checked through the text box, not through a list
                        // selection.
                        if (txtTransport.Text == "")
                        {

                            MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtTransport.Focus();
                            return;
                        }
                    }
                    else if (this.cmbPrintList.Text == "Agent-dueList")
                    {
                        // btnPrintNew_Click calls Print_AgentDueList for this same choice instead.
                        AgentDueList();
                    }
                    else if (this.cmbPrintList.Text == "Bills & Payments")
                    {
                        Print_BillPaymentDetails();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Error text has the form "Err ~ form name ~ method() : message Source : source".
                // GetCurrentMethod names the method the catch sits in, so the text points at this
                // handler. The message is shown to the user and then written through
                // objLog.WriteExceptionLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // The grid is reloaded only while FilterFlag is "T"; with any other value a change
                // of paid type leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // When idle, the box holds the placeholder "type what you looking". That exact text is
            // not searched, so when txtSerch_Leave puts the placeholder back, the TextChanged
            // event it raises does not filter the grid.
            if (txtSerch.Text != "type what you looking")
            {
                // The grid, the search box and the source table dt go by ref to
                // AmiGridView.Serch_New, which does the searching.
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataView advnc;
                // Only an empty box is reset. The placeholder is put back and the grid is rebound
                // to a new DataView over dt, which has no row filter and so shows every row of dt
                // again.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    advnc = new System.Data.DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = advnc;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts the digits 0 to 9 and backspace (char 8). Setting Handled to true drops
                // any other key, so letters, a minus sign or a decimal point never reach the box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)//only digit is allowed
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same FilterFlag gate as the paid-type filter.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the commission edit dialog for exactly one invoice. When
        /// Program.oGlobal.CurrentRowFlag is "T", the invoice comes from the checkbox column
        /// through Get_Selected_Invoices, which also sets GvId; otherwise it comes from the IM_Id
        /// cell of the current row.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cnt, ref GvId);
                    // Zero checked rows and several checked rows are both refused. All checks are
                    // cleared so the selection starts again, and focus goes to the first cell of
                    // the current row.
                    if (cnt > 1 || cnt == 0)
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
                    // Nothing opens when there is no current row or when the current row is the
                    // last row of the grid. The last row is treated as holding no invoice, which
                    // matches the loop in Print_Report that stops before it.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // long.Parse throws on an empty or non-numeric IM_Id cell, and the catch
                        // block reports it.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }

                // ShowDialog blocks until the dialog closes, so the reload and check reset below
                // run only after the commission edit is finished. SaveFlag "Edit" and Flag "N" are
                // passed as fixed values, with GvId as the item id.
                frmUpdateCommForAgency fUCmm = new frmUpdateCommForAgency();
                fUCmm.SaveFlag = "Edit";
                fUCmm.Flag = "N";
                fUCmm.ItemId = Convert.ToInt64(GvId.ToString());
                fUCmm.ShowDialog();
                
                // The rows are read again once the dialog has closed; after that the checkbox
                // column is cleared and chkSelectAll is unticked.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every keystroke in txtCity. Unlike the combo handlers, there is no
        /// FilterFlag gate here.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the "InvoiceD.Rpt" report for the checked, visible rows. Delete_rpt_invoice(0) is
        /// called first, then InsertData_FromInvoice_Torpt_invoiceAgency once for each selected id,
        /// and only then is the viewer opened, so every insert is finished before the report loads.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int AddFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int cnt, i;
                cnt = dataGridView1.Rows.Count;
                List<long> selIds = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;
                // The loop stops at cnt - 1 and never reads the last grid row. Rows hidden by a
                // search are skipped even when they are checked, so a filtered grid prints only
                // what the user can see.
                for (i = 0; i < cnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            selIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        // Each unchecked visible row overwrites GvId. After the loop it holds the
                        // id of the last such row, or it keeps its earlier value when there is
                        // none.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            this.GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                    }
                }

                // The flag is 'Y' when rbtnWithAdd is checked and 'N' otherwise; the same flag
                // goes with every id to the insert call.
                char Withaddress = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    Withaddress = 'Y';
                }
                else
                {
                    Withaddress = 'N';
                }

                // Example: rows 0 and 2 are checked and visible and hold IM_Id 101 and 105. Then
                // selIds is [101, 105], two insert calls run in grid order, and the viewer opens
                // once for both invoices.
                int selIdCnt = selIds.Count;
                if (selIdCnt > 0)
                {
                    for (i = 0; i < selIdCnt; i++)
                    { 
                        long tempId = Convert.ToInt64(selIds[i].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(tempId,Withaddress);
                    }
                    this.ReportName = "InvoiceD.Rpt";
                    ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    frm.ReportName = ReportName.ToString();
                    // The viewer gets the report file name, the report folder from
                    // Program.oGlobal.RptPath, and MacId as its first parameter value.
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                    // Show is not modal, so this reset runs at once while the viewer stays open,
                    // and the next print starts with nothing selected.
                    chkSelectAll.Checked = false;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                    
                }
                else
                {
                    // With no checked visible row, nothing is inserted and the user is sent back
                    // to the grid; Delete_rpt_invoice(0) has already run by this point.
                    MessageBox.Show("select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking the box sets amPeriod.Period to "MONTHWISE" before the reload.
                // Unchecking it leaves Period as it was and only reloads.
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints "AgentDueListNew.rpt" for the checked invoices. Get_Selected_Invoices returns the
        /// selected ids as one string and their count through RecordCnt. An empty string stops with
        /// a message before anything is deleted or inserted.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                long SuppId;
                long TransId;
                string DueOn;
                string TnId;
                int RecordCnt;
                DueOn = ""; SuppId = 0; TransId = 0;
                TnId = ""; RecordCnt = 0;

                TnId = Get_Selected_Invoices(ref RecordCnt);
                if (TnId == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }


                int AddFlag;

                AddFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                long AgentId = 0;

                if (alstAgent.SelId > 0)
                {
                    AgentId = alstAgent.SelId;
                }

                // SuppId and TransId go in as 0 and DueOn as an empty string. They are passed with
                // the literal "IS", the From and To dates of amPeriod, the id string and the SelId
                // of the agent list. Delete_rpt_invoice(0) runs just before, so the new rows
                // follow the clearing call.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(SuppId, TransId, DueOn
                    , "IS", amPeriod.FromDate, amPeriod.ToDate, TnId, alstAgent.SelId);

                ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = "AgentDueListNew.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;

                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice list detail report for the checked invoices. It first refuses the
        /// whole print if any checked, visible row has "reference" in column 5. It then gets the id
        /// string and the count from Get_Selected_Invoices, rebuilds the report rows and picks one
        /// of three report files.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int cnt, i;
                cnt = dataGridView1.Rows.Count;
                List<long> selIds = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                intRow = dr.Index;

                
                string Id = "";
                int cnt1 = 0;

                for (i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null check keeps ToString from throwing on an empty cell. The
                            // comparison is exact, so a value written with other casing does not
                            // block the print.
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

                Id = Get_Selected_Invoices(ref cnt1);
                // A count of zero or less stops here, before any report row is deleted or
                // inserted.
                if (cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int AddFlag;
                // The report rows are rebuilt in two calls: Delete_rpt_invoice(0) first, then
                // Insert_Data_In_RptInvoice_DetailsAgency with the whole id string.
                AddFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                AddFlag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(Id);

                ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                // The customer list takes precedence: a customer SelId other than "0" picks the
                // customer-wise report even when a supplier is also chosen. A supplier alone picks
                // the supplier-wise report, and with neither the plain InvoiceListDetail.rpt is
                // used. The chosen name is also stored in the ReportName field.
                if (alstCustParty1.SelId != "0")
                {
                    frm.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty1.SelId != "0")
                {
                    frm.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    frm.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;

                frm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
                // Unlike the selection loops above, this reset covers every row of the grid, the
                // last one included.
                var Records = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < Records; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Second print dispatcher over the same cmbPrintList text. It adds "InvoiceNew",
        /// "Supp-DueList" and "Cust-dueList", and it does not read the current row before
        /// dispatching.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string SelectedFormat = cmbPrintList.Text.ToString();
                if (this.cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                else if (this.cmbPrintList.Text == "InvoiceNew")
                {
                    print_Invoice();
                }
                else if (this.cmbPrintList.Text == "InvoiceList")
                {
                    Invoice_ListNew();
                }
                else if (this.cmbPrintList.Text == "InvoiceListDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (this.cmbPrintList.Text == "Coverting Letter")
                {
                    // Uses the same name checks as btnPrint_Click. When they pass, the customer,
                    // agent and transport choices all print through Invoice_ListNew.
                    if (alstCustomer1.SelText == "" && alstCustParty1.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty1.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (this.cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (this.cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (this.cmbPrintList.Text == "Supp-DueList")
                {
                    Print_SuppDueList();
                }
                else if (this.cmbPrintList.Text == "Cust-dueList")
                {
                    Print_CustDueList();
                }
                else if (this.cmbPrintList.Text == "Agent-dueList")
                {
                    Print_AgentDueList();
                }
                else if (this.cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillWisepayment();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool CheckFlag = false;
                int cnt = dataGridView1.Rows.Count;
                string Ids = "";
                int chkCount = 0;
                for (int i = 0; i < cnt; i++)
                {

                    // Row visibility is not tested here, unlike in Print_Report, so a checked row
                    // hidden by a search is sent as well.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Idss = 0;
                        Idss = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        Ids = Ids + Idss.ToString() + ",";
                        chkCount = chkCount + 1;
                    }

                }

                // Example: checked ids 12 and 15 build "12,15,", and the trailing comma is cut to
                // give "12,15".
                if (chkCount > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<Account> ltAccounts = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> ltInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (Ids != "")
                {
                    // ReadAll_SelectedCustomerNum returns the invoices and fills ltAccounts by
                    // ref. The loop reads ltAccounts[i] together with ltInvoice[i], so the two are
                    // used as parallel lists.
                    ltInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ltAccounts, Ids);
                    for (int i = 0; i < ltInvoice.Count; i++)
                    {
                        string NTxt = SMSDesc;
                        string SMSText = "";
                        string CustPhone = "";
                        if (ltAccounts[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (ltAccounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                CustPhone = ltAccounts[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        // A record without a number stops the whole run and returns true. Messages
                        // already passed to Send_Message for earlier records stay sent.
                        if (CustPhone == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            CheckFlag = true;
                            return true;
                        }


                        // The template is used up from the left. The text before the next '@' is
                        // copied, the tag up to the next space is matched, its value is appended,
                        // and NTxt is cut to start at that space. Example: "Sent by @trana LR
                        // @L.R.No. on @LRDate. @Cmpname." gives "Sent by ", then the transport
                        // name and a space, then " LR ", the LR number and ". ", then " on " and
                        // the date as dd-MM-yy, and finally " ~ " with the company name.
                        bool NTxtFlag = NTxt.Contains("@");
                        int count = 0;
                        while (NTxtFlag)
                        {
                            count++;
                            string cmd = "";
                            int NTxtSplitIndex = NTxt.IndexOf("@");
                            cmd = NTxt.Substring(0, NTxtSplitIndex);
                            SMSText = SMSText + cmd;
                            NTxt = NTxt.Substring(NTxtSplitIndex);
                            // NTxtTagIndex is the first space after the '@'. It cannot be 0
                            // because NTxt starts with '@', so a value of -1 sends control to the
                            // else branch, meaning no space is left.
                            int NTxtTagIndex = NTxt.IndexOf(" ");
                            if (NTxtTagIndex > 0)
                            {
                                cmd = NTxt.Substring(0, NTxtTagIndex);

                                // This test is a separate if from the chain below. After it runs
                                // cmd is unchanged, so it matches none of the later tags and only
                                // one value is added.
                                if (cmd == "@SuppName")
                                {
                                    SMSText = SMSText + ltInvoice[i].SuppName.ToString() + " ";
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                if (cmd == "@trana")
                                {
                                    SMSText = SMSText + ltInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                else if (cmd == "@L.R.No.")
                                {
                                    // The LR number ends with ". " and the date with nothing, so
                                    // the space that follows the tag in the template separates it
                                    // from the next word.
                                    SMSText = SMSText + ltInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                else if (cmd == "@LRDate.")
                                {
                                    SMSText = SMSText + ltInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                // After a replacement NTxt starts with the space that ended the
                                // tag. A template ending in " @Cmpname." is therefore caught here
                                // and replaced by " ~ " and Program.CmpName, which empties NTxt
                                // and ends the loop.
                                if (NTxt == " @Cmpname.")
                                {
                                    NTxt = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when no space follows the '@', which
                                // means the tag is the last word in the template. Only "@Cmpname."
                                // is handled here; any other tag in this position is copied below.
                                if (NTxt == "@Cmpname.")
                                {
                                    NTxt = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unknown tag is not replaced; it is copied as it stands so the
                            // next pass moves on to the following '@'.
                            if (NTxt.StartsWith("@"))
                            {
                                // NTxtTagIndex is still valid here: NTxt was cut only when a tag
                                // matched, and after that it no longer starts with '@'.
                                int NTxtEnd = NTxtTagIndex > 0 ? NTxtTagIndex : NTxt.Length;
                                SMSText = SMSText + NTxt.Substring(0, NTxtEnd);
                                NTxt = NTxt.Substring(NTxtEnd);
                            }
                            // The loop keeps going only while an '@' is left.
                            NTxtFlag = NTxt.Contains("@");


                        }

                        // Whatever follows the last tag is appended. The message then goes to
                        // Send_Message with the phone number and the invoice's InvNo.
                        SMSText = SMSText + NTxt;
                        Send_Message(SMSText, CustPhone, ltInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return CheckFlag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool CheckFlag = false;
                int cnt = dataGridView1.Rows.Count;
                string Ids = "";
                int chkCount = 0;
                for (int i = 0; i < cnt; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Idss = 0;
                        Idss = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        Ids = Ids + Idss.ToString() + ",";
                        chkCount = chkCount + 1;
                    }

                }

                if (chkCount > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<Account> ltAccounts = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> ltInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (Ids != "")
                {
                    ltInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ltAccounts, Ids);
                    for (int i = 0; i < ltInvoice.Count; i++)
                    {
                        string NTxt = SMSDesc;
                        string NTxtcopy = SMSDesc;
                        string SMSText = "";
                        string CustPhone = "";
                        if (ltAccounts[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (ltAccounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                CustPhone = ltAccounts[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (CustPhone == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            CheckFlag = true;
                            return true;
                        }


                        bool NTxtFlag = NTxtcopy.Contains("@");
                        int count = 0;
                        while (NTxtFlag)
                        {
                            count++;
                            string cmd = "";
                            int NTxtSplitIndex = NTxtcopy.IndexOf("@");
                            cmd = NTxtcopy.Substring(0, NTxtSplitIndex);
                            SMSText = SMSText + cmd;
                            NTxtcopy = NTxtcopy.Substring(NTxtSplitIndex);
                            int NTxtTagIndex = NTxtcopy.IndexOf(" ");
                            if (NTxtTagIndex > 0)
                            {
                                cmd = NTxtcopy.Substring(0, NTxtTagIndex);
                                // @Invno fills in CustRefNo; InvNo is used only as the third
                                // argument to Send_Message.
                                if (cmd == "@Invno")
                                {
                                    SMSText = SMSText + ltInvoice[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    NTxtcopy = NTxtcopy.Substring(NTxtTagIndex);
                                }
                                else if (cmd == "@Invdate")
                                {
                                    // The date has no trailing space, so the space after @Invdate
                                    // in the template separates it from the next word.
                                    SMSText = SMSText + ltInvoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    NTxtcopy = NTxtcopy.Substring(NTxtTagIndex);
                                }
                                else if (cmd == "@invamt")
                                {
                                    SMSText = SMSText + ltInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    NTxtcopy = NTxtcopy.Substring(NTxtTagIndex);
                                }

                                // Unlike sendSMS_LRNo, this test has no leading space. After a
                                // replaced tag NTxtcopy begins with a space, so a closing "
                                // @Cmpname." is handled on the next pass: the space is copied, no
                                // space is left after the '@', and the else branch below appends "
                                // ~ " and the company name.
                                if (NTxtcopy == "@Cmpname.")
                                {
                                    NTxtcopy = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (NTxtcopy == "@Cmpname.")
                                {
                                    NTxtcopy = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unknown tag is copied unchanged, as in sendSMS_LRNo; NTxtTagIndex
                            // still applies because the text was not cut.
                            if (NTxtcopy.StartsWith("@"))
                            {
                                int NTxtEnd = NTxtTagIndex > 0 ? NTxtTagIndex : NTxtcopy.Length;
                                SMSText = SMSText + NTxtcopy.Substring(0, NTxtEnd);
                                NTxtcopy = NTxtcopy.Substring(NTxtEnd);
                            }
                            NTxtFlag = NTxtcopy.Contains("@");

                        }

                        // The text after the last tag is appended, and the message goes to the
                        // account's number with the invoice's InvNo.
                        SMSText = SMSText + NTxtcopy;
                        Send_Message(SMSText, CustPhone, ltInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return CheckFlag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Works like sendSMS_LRNo in selection and tag handling, but ReadAll_SelectedAgentName
        /// supplies the accounts. Each message therefore goes to the agent's first mobile number,
        /// and a missing number stops the run with "Enter Agent Number First".
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool CheckFlag = false;
                int cnt = dataGridView1.Rows.Count;
                string Ids = "";
                int chkCount = 0;
                for (int i = 0; i < cnt; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Idss = 0;
                        Idss = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        Ids = Ids + Idss.ToString() + ",";
                        chkCount = chkCount + 1;
                    }

                }

                if (chkCount > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<Account> ltAccounts = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> ltInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (Ids != "")
                {
                    // The id string has the same comma-separated form as in the customer methods;
                    // ltAccounts is filled by ref and read by the same index as ltInvoice.
                    ltInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ltAccounts, Ids);
                    for (int i = 0; i < ltInvoice.Count; i++)
                    {
                        string NTxt = SMSDesc;
                        string SMSText = "";
                        string CustPhone = "";
                        if (ltAccounts[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (ltAccounts[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                CustPhone = ltAccounts[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (CustPhone == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            CheckFlag = true;
                            return true;
                        }


                        bool NTxtFlag = NTxt.Contains("@");
                        int count = 0;
                        while (NTxtFlag)
                        {
                            count++;
                            string cmd = "";
                            int NTxtSplitIndex = NTxt.IndexOf("@");
                            cmd = NTxt.Substring(0, NTxtSplitIndex);
                            SMSText = SMSText + cmd;
                            NTxt = NTxt.Substring(NTxtSplitIndex);
                            int NTxtTagIndex = NTxt.IndexOf(" ");
                            if (NTxtTagIndex > 0)
                            {
                                cmd = NTxt.Substring(0, NTxtTagIndex);

                                if (cmd == "@SuppName")
                                {
                                    SMSText = SMSText + ltInvoice[i].SuppName.ToString() + " ";
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                if (cmd == "@trana")
                                {
                                    SMSText = SMSText + ltInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                else if (cmd == "@L.R.No.")
                                {
                                    SMSText = SMSText + ltInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                else if (cmd == "@LRDate.")
                                {
                                    SMSText = SMSText + ltInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    NTxt = NTxt.Substring(NTxtTagIndex);
                                }

                                // The closing company tag is matched with its leading space, as in
                                // sendSMS_LRNo, so it is replaced right after the preceding tag.
                                if (NTxt == " @Cmpname.")
                                {
                                    NTxt = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (NTxt == "@Cmpname.")
                                {
                                    NTxt = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (NTxt.StartsWith("@"))
                            {
                                int NTxtEnd = NTxtTagIndex > 0 ? NTxtTagIndex : NTxt.Length;
                                SMSText = SMSText + NTxt.Substring(0, NTxtEnd);
                                NTxt = NTxt.Substring(NTxtEnd);
                            }
                            // The loop goes on only while an '@' is left in the template text.
                            NTxtFlag = NTxt.Contains("@");

                        }

                        SMSText = SMSText + NTxt;
                        Send_Message(SMSText, CustPhone, ltInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return CheckFlag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
    }
}
