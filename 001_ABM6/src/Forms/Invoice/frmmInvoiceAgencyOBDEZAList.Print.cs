/*
 * Event handlers and print routines for the agency invoice list form, which works on a grid whose
 * column 0 holds a per-row selection checkbox. Filter controls (city, transport, user, paid type,
 * last-year box) reload the grid through Fill_InviceGridView. The two print buttons dispatch on
 * the exact text of cmbPrintList to routines that read the ticked, visible rows, and most of them
 * follow the same sequence: clear the report staging data with Delete_rpt_invoice(0), insert the
 * chosen invoices, then open a report viewer with the machine id as its first item. Shared form
 * state includes dt (the grid's full table), GvId and intRow (the invoice id and row being acted
 * on), ReportName, FilterFlag and LogMessage. Many loops here stop one row short of the end, so
 * the grid's final row is never read as an invoice there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using System.Reflection;
using ClassLibrary1;
using System.Data.Odbc;
using AmisysPeriodL;
namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZAList : Form
    {
        /// <summary>
        /// Opens a pick list of keyword group 2 entries whenever a key goes down in the city box,
        /// and copies the chosen entry's text into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {


                AmisysItem oItem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
                ofrm.strKeyCode = "City";
                ofrm.Text = "City";
                ofrm.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z keys, so pressing M opens the list with "M"
                // already typed. Digits and other keys open it with no preset text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KwordList = new List<ABM6_Item.Keyword>();
                // The group number 2 matches intKeyNo above. The empty list created on the
                // previous line is replaced by the one FillList returns.
                KwordList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> DataSource = new List<AmisysItem>();

                for (int i = 0; i < KwordList.Count; i++)
                {

                    // Each keyword becomes one list item carrying its key value as text and its
                    // group number.
                    DataSource.Add(new AmisysItem(KwordList[i].KeyValue__Z_KeyValue, KwordList[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = DataSource;

                // Places the dialog 680 pixels right of the work group box and 35 pixels above it,
                // with a fixed 300 by 350 size.
                ofrm.X_Axis = gbWork.Location.X + 680;
                ofrm.Y_Axis = gbWork.Location.Y - 35;
                ofrm.W_Width = 300;
                ofrm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read after it returns and
                // before the dialog is disposed.
                ofrm.ShowDialog();
                oItem = ofrm.SelItem;
                ofrm.Dispose();
                // Assigning Text raises txtCity_TextChanged, which reloads the grid with the new
                // city filter. The TAB that follows then moves focus to the next control.
                txtCity.Text = oItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way: the message joins the
                // form name, the running method's name found by reflection, the exception message
                // and its source. It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Pressing Enter (character 13) reloads the grid. Keys typed in child controls reach this
        /// form handler only when the form's KeyPreview is on.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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
        /// Filters keystrokes for a decimal amount box. Digits and backspace (character 8) are
        /// always let through, and a single '.' is allowed only while the text has no dot yet. For
        /// example, typing '.' after "12" gives "12.", but a second '.' is then rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already has a dot, only digits and backspace are accepted. Setting
                // Handled to true drops the keystroke.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                        // Before any dot is present, the decimal point is accepted along with
                        // digits and backspace.
                        if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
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
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount range boxes share the same decimal filter, so any change to the
                // allowed characters affects both.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Ticks or clears the selection checkbox of every row except the last. Checked already
        /// holds the new state when Click is raised.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int j = dataGridView1.Rows.Count;
                    // With 5 grid rows, j - 1 is 4, so rows 0 to 3 are set and row 4 is left
                    // alone.
                    for (int i = 0; i < j - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int j = dataGridView1.Rows.Count;
                    for (int i = 0; i < j - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label12_Click(object sender, EventArgs e)
        {

        }
        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads on every change of the transport text, so each keystroke runs a full
                // grid fill.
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
        /// Older print dispatcher. It needs a current grid row, because the row index is read into
        /// intRow before the option is checked.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow objRow = new DataGridViewRow();
                objRow = dataGridView1.CurrentRow;
                intRow = objRow.Index;


                // Matches the exact combo text. Text that matches no branch does nothing.
                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "InvoiceList")
                {
                  Invoice_List();
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {

                    Print_InvoiceListdetail();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {

                    // The covering letter needs a customer or a customer party. When both
                    // selections are empty, the user is told and focus moves to the party box.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {

                    // The agent-wise list will not print until an agent is chosen.
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Transport")
                {

                    // The transport option needs a transport name typed in first.
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueListNew")
                {
                    // Hands the same sender and event args to the due-list button handlers.
                    btnSuppDueList_Click(sender, e);


                }
                else if (cmbPrintList.Text == "Cust-dueListNew")
                {
                    btnDueList_Click(sender, e);

                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillPaymentDetails();
                }
               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The grid reloads only when FilterFlag is "T", so changes made while it has any
                // other value leave the grid as it is.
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
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Reapplies row colours and totals after a header click, because the row order or
            // layout shown may have changed.
            Set_Color_CalculateTotal();
        }
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            // When the search box is left empty, it puts the prompt text back. The grid is then
            // rebound to a fresh view of the whole table dt, which drops any earlier search
            // filter, and colours and totals are recalculated.
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the prompt text raises TextChanged, but that handler ignores this
                    // exact string, so no search runs.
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
            // Any text other than the prompt, including an empty box, is passed to the shared grid
            // search with the grid, the box and the table by reference.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }

        }
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept whole numbers only: digits and backspace, with no decimal
                // point.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Opens the commission editor for exactly one invoice. The invoice is chosen either from
        /// the ticked checkboxes or from the current row, depending on the global CurrentRowFlag.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {

                int intNoSelected = 0;
                // In checkbox mode the count and GvId are passed by reference to
                // Get_Selected_Invoices. The count left afterwards must be exactly 1: for 0 or 2
                // or more, every checkbox is cleared, including the last row's, and focus returns
                // to column 0 of the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intNoSelected, ref GvId);
                    if (intNoSelected > 1 || intNoSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    // In current-row mode nothing happens when there is no current row or when it
                    // is the grid's final row. Otherwise the IM_Id of that row becomes GvId.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The editor opens in "Edit" mode with Flag "N" for the invoice id in GvId.
                // ShowDialog blocks, so the reload below shows any change saved there.
                frmUpdateCommForAgency ofrm = new ABM_6.Forms.Invoice.frmUpdateCommForAgency();
                ofrm.SaveFlag = "Edit";
                ofrm.Flag ="N";
                ofrm.ItemId = Convert.ToInt64(GvId.ToString());
                ofrm.ShowDialog();
                // After the editor closes, the grid is refilled and all selections, including
                // select-all, are cleared, so the next action starts with nothing ticked.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Opens the transaction view for the invoice under the current row, filling it from that
        /// row's id, customer reference, date, customer, supplier, bill amount and invoice number.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                frmTranaction ofrm = new frmTranaction();
                DataGridViewRow objRow = new DataGridViewRow();
                objRow = dataGridView1.CurrentRow;
                int i = objRow.Index;
                // Double-clicking the grid's final row does nothing.
                if (dataGridView1.Rows.Count-1 ==i)                
                {
                    return;
                }
                long id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());

                ofrm.Id = id;
                ofrm.InvoiceNum = dataGridView1["IM_CustRefNo", i].Value.ToString();
                // The date goes through its string form and Convert.ToDateTime, so parsing follows
                // the current culture.
                ofrm.InvDate = Convert.ToDateTime(dataGridView1["Im_Date", i].Value.ToString());
                ofrm.AccName = dataGridView1["CustomerName", i].Value.ToString();
                ofrm.AccName2 = dataGridView1["SupplierName", i].Value.ToString();
                ofrm.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                ofrm.EntNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                // The table, type and section names are fixed values that the transaction form
                // receives for every agency invoice opened from here.
                ofrm.TableName = "invoice_transaction";
                ofrm.TypeFlag = "Agency";
                ofrm.SectionName = "SalesInvoiceTransactionList";
                ofrm.StartPosition = FormStartPosition.CenterParent;
                ofrm.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {

                 // Each change to the city text, whether typed or set from the pick list, reloads
                 // the grid.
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
        /// Prints the single-invoice report for the ticked, visible rows. It clears the staging
        /// data, inserts each chosen invoice one call at a time, then opens the viewer.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                // The staging data is cleared before the selection is checked, so it is emptied
                // even when nothing ends up printed.
                int RowCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int RowCount1 = dataGridView1.Rows.Count;
                List<long> Id = new List<long>();
                DataGridViewRow objRow = new DataGridViewRow();
                objRow = dataGridView1.CurrentRow;
                intRow = objRow.Index;
                // Only rows that are both ticked and visible are printed, which respects any
                // search filter hiding rows. The final row is skipped.
                for (int i = 0; i < RowCount1 - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                    else if (dataGridView1.Rows[i].Visible == true)
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    }
                }
                // The address flag is 'Y' when the with-address option is chosen and 'N'
                // otherwise, and is sent with every invoice inserted.
                char WithAdd =  'Y';
                if (rbtnWithAdd.Checked == true)
                {
                    WithAdd = 'Y';
                }
                else { WithAdd = 'N'; }


                 
                int chekedRow = Id.Count;
                if (chekedRow > 0)
                {
                    for (int i = 0; i < chekedRow; i++)
                    {
                        long SelectedId = Convert.ToInt64(Id[i].ToString());

                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(SelectedId, WithAdd);
                    }
                    // ParameterFieldCount is set to 3, but only the first item, the machine id, is
                    // filled here. The report is also stored in the ReportName field.
                    ReportName = "InvoiceD.Rpt";
                    ABM_6.Reports.Master.rptViewerCustomer ofrm = new ABM_6.Reports.Master.rptViewerCustomer();
                    ofrm.ReportName = ReportName.ToString();
                    ofrm.ReportPath = Program.oGlobal.RptPath;
                    ofrm.ParameterFieldCount = 3;
                    ofrm.item[0] = Program.oGlobal.MacId.ToString();
                    ofrm.Show();
                    // Show does not block, so the selections are cleared right after the viewer
                    // opens, including the last row's checkbox.
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
                else
                {
                    // When no row is ticked and visible, the user is asked to select one and focus
                    // goes back to the grid.
                    MessageBox.Show("select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking the box forces the period selector to "MONTHWISE". Clearing it leaves
                // the period unchanged, and the grid reloads in both cases.
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                    
                }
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
        /// Prints the agent due list for the selected invoices within the chosen period, using the
        /// staging data and the AgentDueListNew report.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                string AccName = "";
                long custcode = 0;
                long PayType = 0;
                string Ids = "";
                int Count = 0;
                // The selected ids come back as one string, and an empty string means nothing is
                // selected, so the routine stops before touching the staging data.
                Ids = Get_Selected_Invoices(ref Count);
                if (Ids == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
                int RowCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                long idAgent = 0;
                if (alstAgent.SelId > 0)
                {
                    idAgent = alstAgent.SelId;
                }
                // Customer code and pay type are passed as 0 and the account name as empty,
                // together with the "IS" type, the period's from and to dates, the id string and
                // the agent list's current id.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(custcode, PayType, AccName, "IS", amPeriod.FromDate , amPeriod.ToDate, Ids, alstAgent.SelId);
                ABM_6.Reports.Master.rptViewerCustomer ofrm = new ABM_6.Reports.Master.rptViewerCustomer();
                ofrm.ReportName = "AgentDueListNew.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.ParameterFieldCount = 3;
                ofrm.item[0] = Program.oGlobal.MacId.ToString();
                ofrm.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the detailed invoice list for the ticked invoices. It first refuses to print if
        /// any ticked, visible row is marked as a reference record.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                List<long> Id = new List<long>();
                DataGridViewRow objRow = new DataGridViewRow();
                objRow = dataGridView1.CurrentRow;
                intRow = objRow.Index;
                string Ids = "";
                int Count = 0;
                // This check walks every row, including the last. Column 5 is read by position,
                // not by name, and a null cell in it is passed over.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                // A single ticked row whose column 5 is "reference" aborts the
                                // whole print before the staging data is cleared.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                // Count receives the number of selected invoices. Zero or less stops with a
                // message.
                Ids = Get_Selected_Invoices(ref Count);
                if (Count <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int RowCount1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                RowCount1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(Ids);
                ABM_6.Reports.Master.rptViewerCustomer ofrm = new ABM_6.Reports.Master.rptViewerCustomer();
                // Choice of report: a selected customer party wins, then a selected supplier
                // party, and otherwise the general list is used. With both parties selected, the
                // customer-wise report prints.
                if (alstCustParty.SelId > 0)
                {
                    ofrm.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    ofrm.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    ofrm.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }
                ofrm.ReportPath = Program.oGlobal.RptPath;
                ofrm.ParameterFieldCount = 3;
                string[] item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();
                ofrm.item[0] = Program.oGlobal.MacId.ToString();
                ofrm.Show();
                // After the viewer opens, every row's checkbox is cleared, the last row included,
                // along with select-all.
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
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
        /// Prints bills against payments without the staging data. The ticked ids, the period, the
        /// agent and the bank account ids go straight to the report as named parameters.
        /// </summary>
        private void Print_BillWisepayment()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count - 1;
                DateTime fromDate = amPeriod.FromDate;
                DateTime todate = amPeriod.ToDate;
                int count = 0;
                long[] id = new long[RowCount];
                string Ids = "";
                // Collects the ids of ticked, visible rows into the array and into a
                // comma-separated string. For ticked ids 12 and 15 the string becomes "12,15,".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long UTGId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            UTGId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            id[count] = UTGId;
                            Ids = Ids + UTGId.ToString() + ",";
                            count++;
                        }
                    }
                    
                }
                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma, so "12,15," becomes "12,15". This runs only after
                // count is known to be positive, so the string is never empty here.
                Ids = Ids.Substring(0, Ids.Length - 1);
                string HeaderVisible ="Y";
                HeaderVisible = "Y";

                string strBank = "";
                // Bank account ids come from the account layer for the global bank group and are
                // passed to the report as BankAccIds.
                strBank = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());
                ABM_6.Reports.Master.rptViewer ofrm = new ABM_6.Reports.Master.rptViewer();
                 
                string subHeader = "";
                // The agent line appears only when an agent is selected. Otherwise subHeader stays
                // empty.
                if (alstAgent.SelId > 0)
                {
                    subHeader = "Agent : " + alstAgent.SelText;
                }
                ofrm.ReportName = "BillAgainPayment1.rpt";
                // The header shows the period bounds in short date form, which follows the current
                // culture's date format.
                string Header = "From :  " + fromDate.ToShortDateString() + "   To :  " + todate.ToShortDateString();
                ofrm.ReportPath = Program.oGlobal.RptPath;
                 
                ofrm.DirectPrint = "F";
                List<AmisysItem> pllist = new List<AmisysItem>();
                // Each parameter is matched by its name in the report, so these names must stay in
                // step with the fields defined in BillAgainPayment1.rpt.
                pllist.Add(new AmisysItem("HeaderVisible",0, HeaderVisible, 0));
                pllist.Add(new AmisysItem("strIds1",0, Ids, 0));
                pllist.Add(new AmisysItem("Header",0, Header, 0));
                pllist.Add(new AmisysItem("subHeader",0, subHeader, 0));
                pllist.Add(new AmisysItem("BankAccIds",0, strBank, 0));
                ofrm.ParameterList = pllist;
                ofrm.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Newer print dispatcher with more options. The same label can lead to a different routine
        /// than in btnPrint_Click: "Supp-DueListNew" and "Cust-dueListNew" call Print_SuppDueList
        /// and Print_CustDueList here, but the due-list button handlers there.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {                
                string PType = cmbPrintList.Text.ToString();
                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                   else if (cmbPrintList.Text == "InvoiceNew")
                {
                    print_InvoiceAgency();
                }
                else if (cmbPrintList.Text == "InvoiceList" || cmbPrintList.Text== "InvoiceList-Signature")
                {
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {
                    
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                   
                    // The covering letter, agent-wise list and transport list keep the same
                    // pre-checks as the older dispatcher but print through Invoice_ListNew.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "Supp-DueList" )
                {
                    btnSuppDueList_Click(sender,e);
                   
                    
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    btnDueList_Click(sender, e);
                    
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    AgentDueList();
                }
                else if (cmbPrintList.Text == "Supp-DueListNew")
                {
                    Print_SuppDueList();
                }
                else if (cmbPrintList.Text == "Cust-dueListNew")
                {
                    Print_CustDueList();
                }
                else if (cmbPrintList.Text == "Agent-dueListNew")
                {
                    Print_AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    Print_BillPaymentDetails();
                }
                else if (cmbPrintList.Text == "Bills & Payments New")
                {
                    Print_BillWisepayment();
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
        /// Prints the invoice report for the ticked rows by handing the viewer an array of invoice
        /// ids. This method has no try block, so any exception goes to its caller.
        /// </summary>
        public void print_Invoice()
        {

            int cnt = dataGridView1.Rows.Count - 1;
            int count = 0;
            long[] CId = new long[cnt];
            List<long> s1 = new List<long>();
            // Visibility is not checked here, so a ticked row hidden by a search still prints. The
            // final row is excluded.
            for (int i1 = 0; i1 < cnt; i1++)
            {
                long ccId = 0;


                if (Convert.ToBoolean(dataGridView1[0, i1].Value) == true)
                {

                    ccId = long.Parse(dataGridView1["IM_Id", i1].Value.ToString());
                    // Chosen ids fill the array from the front, and the unused slots stay 0. With
                    // four data rows where rows 1 and 3 are ticked, CId is {id1, id3, 0, 0}, and
                    // the whole array is passed to the viewer.
                    CId[count] = ccId;

                    count++;
                }

            }
            // With nothing ticked, only a message is shown and no viewer opens.
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                long[] rptid = new long[1];
                rptid[0] = 1;
                // HeaderVisible starts as "N" and becomes "Y" only when the with-address option is
                // checked.
                string HeaderVisible = "N";
                
                if (rbtnWithAdd.Checked == true)
                { HeaderVisible = "Y"; }
                else if (rbtnWithoutAdd.Checked == true) { HeaderVisible = "N"; }

                ABM_6.Reports.Master.rptViewer ofrm = new ABM_6.Reports.Master.rptViewer();
                ofrm.ReportName = "InvoiceDReport.rpt";
                ofrm.ReportPath = Program.oGlobal.RptPath;               
                ofrm.DirectPrint = "F";
               // DM is read from the company INI file, section "InvoiceAgencyList", key
               // "MaxCounter1", with "20" as the final argument. It goes to the report as
               // DMFactor.
               string DM= ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "MaxCounter1", "20");
                System.Collections.Generic.List<AmisysItem> pllist = new System.Collections.Generic.List<AmisysItem>();
                pllist.Add(new AmisysItem("HeaderVisible",0,HeaderVisible, 0));
                // The company name from Program is passed as the report footer.
                pllist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                pllist.Add(new AmisysItem("DMFactor", 0,DM, 0));

                ofrm.ParameterList = pllist;
                ofrm.intid = CId;
                // The report id array always holds the single value 1.
                ofrm.Rptid = rptid;

                ofrm.Show();

            }
        }
    }
}
