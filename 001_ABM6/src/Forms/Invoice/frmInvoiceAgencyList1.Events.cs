/*
 * Holds the event handlers of an invoice list form in which the filter controls (city, transport,
 * paid type, user and the last-year check box) reload `dataGridView1` through
 * `Fill_InviceGridView`. Column 0 of the grid is a tick column, and the print and update actions
 * read it to find the chosen invoices by their `IM_Id` column. The two print buttons dispatch on
 * the exact text of `cmbPrintList` to report routines. These routines empty a report staging store
 * with `Delete_rpt_invoice(0)`, insert the chosen invoices and open `rptViewerCustomer` with the
 * machine id as its first parameter. `sendSMS_LRNo` fills an `@`-token text template for each
 * ticked invoice and sends it to the customer's first mobile number. Most handlers share one catch
 * pattern, which builds `LogMessage`, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Item.Defination;
using Excel = Microsoft.Office.Interop.Excel;
using ObbeNix;
using System.Reflection;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.OleDb;
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using ABM_6.MDI;
using ABM6_Utilites;
using ABM6_Voucher.Defination;
using ABM_6.Forms.Order;
using ABM6_Challan;
using ABM6_Attendence;
using ABM6_Utilites.Defination;
using ABM6_Complaint;
using LorraTor;
using ABM6_Reference;
using ABM6_Reference.Defination;
using SyncModels;
using MySql.Data.MySqlClient;
using ExpandableGridView;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using ABM6_Quote;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList1 : Form
    {
        #region--------------------Events ---------------------------------

        /// <summary>
        /// Any key pressed in `txtCity` opens a modal `frmList` picker filled with the keywords of
        /// group 2, placed relative to `gbWork` and sized 300 by 350. After the picker closes, the
        /// chosen item's `Text` goes into `txtCity`, the grid reloads, and a Tab moves focus on.
        /// When that assignment changes the text, `txtCity_TextChanged` also runs and reloads the
        /// grid again.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                AmisysItem item;
                // Key values 65 to 90 are the letter keys A to Z, so typing C opens the picker
                // with its input set to "C". Any other key, such as Enter or F4, still opens the
                // picker, with its input left as it is.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Kw = new List<Keyword>();
                Kw = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < Kw.Count; i++)
                {
                    // Each keyword becomes one picker entry, carrying its key value as the shown
                    // text and its group number alongside it.
                    list.Add(new AmisysItem(Kw[i].KeyValue__Z_KeyValue, Kw[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = list;
                // These positions are offsets from `gbWork.Location`, which is measured in its
                // parent's coordinates, so the picker opens 220 pixels right of and 10 pixels
                // above the group box's corner.
                frm.X_Axis = gbWork.Location.X + 220;
                frm.Y_Axis = gbWork.Location.Y - 10;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                // `SelItem` is read while the picker still exists, because the form is disposed on
                // the next line and its state should not be used afterwards.
                item = frm.SelItem;
                frm.Dispose();
                txtCity.Text = item.Text;
                Fill_InviceGridView();
                // The simulated Tab moves focus to the next control, so the key that opened the
                // picker does not leave the user stuck in `txtCity`.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~  method()  :   message Source :
                // source". It is shown to the user first and then appended to the exception log,
                // and the same pattern repeats in every catch block below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter reloads the grid. The form only receives keys typed into its child controls when
        /// its `KeyPreview` is on; otherwise only keys that reach the form itself count.
        /// </summary>
        private void frmInvoiceAgencyList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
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
        /// Filters keystrokes for decimal amounts. Digits '0' to '9' (48 to 57) and Backspace (8)
        /// always pass. The '.' (46) passes only while the text holds no '.' yet, so with "12"
        /// typed the '.' is accepted, but with "12.5" a second '.' is refused, and letters are
        /// always refused. The check looks at the whole current text, not the selection, so typing
        /// '.' over a selected '.' is refused too.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                //This is for Only " . " on textbox 
                if (t.Text.ToCharArray().Contains('.'))
                {
                    // A '.' is already present, so only digits and Backspace may follow.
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
                    //This is for Only numeric on textbox
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
        /// Both amount range boxes share the same decimal filter through `KeyPressValidation`.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// Ticks (1) or clears (0) column 0 for every row except the last. With 5 rows, rows 0 to 3
        /// are set and row 4 is left alone. Hidden rows are set as well, since visibility is not
        /// checked here.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rows; int i;
                if (chkSelectAll.Checked == true)
                {
                    rows = dataGridView1.Rows.Count;
                    for (i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    // The same range is used when clearing, so the last row keeps whatever value
                    // it had.
                    rows = dataGridView1.Rows.Count;
                    for (i = 0; i < rows - 1; i++)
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

        /// <summary>
        /// The grid reloads on every change, which means once per keystroke while a transport name
        /// is typed.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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
        /// Stores the current row index in `intRow` first. If the grid has no current row,
        /// `CurrentRow` is null, and reading `Index` throws into the catch block before any report
        /// runs. The report is then chosen by an exact, case-sensitive match on
        /// `cmbPrintList.Text`, and text that matches no branch does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow iRw = new DataGridViewRow();
                iRw = dataGridView1.CurrentRow;
                intRow = iRw.Index;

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
                    // A covering letter needs a customer from either list. Only when both
                    // `alstCustomer` and `alstCustParty` have empty `SelText` is the user stopped
                    // and focus sent to the party list.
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
                    // The agent-wise list is refused until an agent is chosen, and focus goes back
                    // to `alstAgent`.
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
                    // The transport list needs text in `txtTransport`, but any non-empty text is
                    // accepted here.
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The two due lists reuse the click handlers of their own buttons, passing on
                    // this button's `sender` and event arguments.
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    // `AgentDueList` below stages the chosen invoices with the period and agent,
                    // then opens the agent due report.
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

        #endregion

        /// <summary>
        /// Choosing an entry has no effect of its own; the print buttons read `cmbPrintList.Text`
        /// only when clicked.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid reloads on a paid-type change only while `FilterFlag` is "T"; with any other
        /// value the selection changes and the grid stays as it is.
        /// </summary>
        private void CmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Filters the grid from `dt` through `AmiGridView.Serch_New`, except while the box shows
        /// its placeholder text. Unlike most handlers here it has no try/catch, so an exception
        /// from the search is not logged by this form.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// When the user leaves an empty search box, the placeholder is put back and the grid is
        /// rebound to a new, unfiltered `DataView` over `dt`, so all rows show again. Setting the
        /// placeholder first matters: it raises `txtSerch_TextChanged`, which skips the search
        /// because of the placeholder check.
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
        /// Payment days accept only digits and Backspace, with no '.', unlike the amount boxes.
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
        /// Like the paid-type filter, a user change reloads the grid only while `FilterFlag` is
        /// "T".
        /// </summary>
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
        /// Picks one invoice and opens `frmUpdateCommForAgency` for it in "Edit" mode with `Flag`
        /// "N". How the invoice is picked depends on `Program.oGlobal.CurrentRowFlag`. With "T",
        /// ticked rows are counted by `Get_Selected_Invoices(ref i, ref GvId)` and exactly one is
        /// required. Otherwise the current row is used. After the modal form closes, the grid
        /// reloads and every tick is cleared.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    // Zero ticks or more than one are refused. With 2 rows ticked, the message
                    // shows, every row including the last is unticked, and focus returns to column
                    // 0 of the current row.
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }

                else
                {
                    // Without a current row there is nothing to edit, so the method returns
                    // silently.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row, with index equal to `Count - 1`, is skipped. With 10 rows, a
                    // current index of 9 returns without opening the form.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The invoice id is read by column name from the current row. An empty or
                        // non-numeric cell makes `Int64.Parse` throw, which the catch block
                        // reports.
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());


                    }
                    else
                    {
                        return;
                    }
                }
                frmUpdateCommForAgency frm = new frmUpdateCommForAgency();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                // `ShowDialog` blocks until the update form closes, so the reload that follows
                // sees whatever that form changed.
                frm.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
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

        /// <summary>
        /// Every text change in the city box reloads the grid, including the one made when a city
        /// is picked in `txtCity_KeyDown`.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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


        #region Print_Report

        /// <summary>
        /// Prints the ticked invoices as "InvoiceD.Rpt". It first empties the staging store, then
        /// collects the `IM_Id` of each ticked, visible row except the last. Each id is inserted
        /// through `InsertData_FromInvoice_Torpt_invoiceAgency` with a border flag, and the viewer
        /// opens with the machine id. The staging store is emptied even when nothing is ticked and
        /// only the message results.
        /// </summary>
        private void Print_Report()
        {
            try
            {

                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                int rows = dataGridView1.Rows.Count;
                List<Int64> ids = new List<Int64>();
                DataGridViewRow iRw = new DataGridViewRow();
                iRw = dataGridView1.CurrentRow;
                intRow = iRw.Index;
                int i = 0;
                // The loop stops before the last row, as `chkSelectAll_Click` does. Each unticked
                // visible row overwrites `GvId`, so afterwards it holds the id of the last such
                // row.
                for (i = 0; i < rows - 1; i++)
                {
                    // Ticks are stored as 1 or 0 (or true/false), so `Convert.ToBoolean` gives
                    // true only for ticked cells; a null cell converts to false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ids.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                    }
                }

                // The flag passed with each invoice is 'Y' when `rbtnWithAdd` is checked and 'N'
                // otherwise; the starting 'Y' is always replaced.
                char borderVar = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    borderVar = 'Y';
                }
                else
                {
                    borderVar = 'N';
                }
                int RowCount = ids.Count;
                if (RowCount > 0)
                {
                    for (i = 0; i < RowCount; i++)
                    {
                        // Ids are inserted one call at a time in grid order, so 3 ticked rows make
                        // 3 inserts before the report opens.
                        Int64 ItemsCnts1 = Convert.ToInt64(ids[i].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(ItemsCnts1, borderVar);
                    }
                    //Report Name
                    ReportName = "InvoiceD.Rpt";
                    rptViewerCustomer obj = new rptViewerCustomer();
                    obj.ReportName = ReportName.ToString();
                    obj.ReportPath = Program.oGlobal.RptPath;

                    // Three parameter slots are declared, but only the first, the machine id, is
                    // filled here.
                    obj.ParameterFieldCount = 3;

                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    // `Show` is not modal, so the ticks below are cleared while the report viewer
                    // is still open.
                    obj.Show();


                    chkSelectAll.Checked = false;

                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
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

        #endregion


        /// <summary>
        /// Checking the box switches the period control to "MONTHWISE" before the reload.
        /// Unchecking keeps the current period, and the grid reloads in both cases.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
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

        #region AgentDueList

        /// <summary>
        /// Builds the agent due report from the ticked invoices. `Get_Selected_Invoices(ref Count)`
        /// returns their ids as one string, and an empty string means nothing is ticked, which
        /// stops the method before the staging store is touched. After that the store is emptied
        /// and refilled with the period's From and To dates, the ids and the chosen agent's
        /// `SelId`, and the report opens with the machine id.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                string CustParty = "";
                Int64 i = 0;
                Int64 j = 0;
                string InIds = "";
                int Count = 0;

                InIds = Get_Selected_Invoices(ref Count);

                if (InIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Int64 AagentId = 0;
                if (alstAgent.SelId > 0)
                {
                    AagentId = alstAgent.SelId;
                }

                // The zeros, the empty `CustParty` and "IS" are passed as they stand. The agent
                // argument is read straight from `alstAgent.SelId`, so it is 0 or below when no
                // agent is chosen.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(i, j, CustParty, "IS", amPeriod.FromDate, amPeriod.ToDate, InIds, alstAgent.SelId);
                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "AgentDueListNew.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Print_InvoiceListdetail

        /// <summary>
        /// Prints the detail list of the ticked invoices. Any ticked visible row whose column 5
        /// reads "reference" aborts the whole print before the staging store is touched. The store
        /// is then refilled through `Insert_Data_In_RptInvoice_DetailsAgency`, and one of three
        /// report layouts opens.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                List<Int64> ids = new List<Int64>();
                DataGridViewRow iRw = new DataGridViewRow();
                iRw = dataGridView1.CurrentRow;
                intRow = iRw.Index;
                string InIds = "";
                int Count = 0;

                int i = 0;
                // This scan covers every row, the last one included, unlike the loop in
                // `Print_Report`.
                for (i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is taken by position, not by name, so a change in column
                            // order changes which value is tested; a null cell never blocks the
                            // print.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                InIds = Get_Selected_Invoices(ref Count);
                // The count comes from `Get_Selected_Invoices`, which is a separate pass from the
                // "reference" scan above.
                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(InIds);
                rptViewerCustomer obj = new rptViewerCustomer();
                //Report Name
                if (alstCustParty.SelId > 0)
                {
                    obj.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    obj.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    obj.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }


                obj.ReportPath = Program.oGlobal.RptPath;

                obj.ParameterFieldCount = 3;

                string[] str = new string[10];
                str[0] = Program.oGlobal.MacId.ToString();
                obj.item[0] = Program.oGlobal.MacId.ToString();

                obj.Show();
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // The ticks are cleared on all rows here, the last one included, after the viewer
                // opens.
                for (i = 0; i < rows1; i++)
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

        #endregion

        /// <summary>
        /// Offers the same print choices as `btnPrint_Click` plus "InvoiceNew", but routes most of
        /// them to the newer routines, such as `Invoice_ListNew` and `Print_SuppDueList`. It does
        /// not read the current row or set `intRow`. Its local `ReportName` hides the form's field
        /// of the same name, so the field is not changed here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string ReportName = cmbPrintList.Text.ToString();
                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    print_Invoice();
                }
                else if (cmbPrintList.Text == "InvoiceList")
                {
                    Invoice_ListNew();
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    // The same pre-checks as in `btnPrint_Click` apply before the covering letter,
                    // agent-wise and transport lists.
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
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    Print_SuppDueList();
                }
                else if (cmbPrintList.Text == "Cust-dueList")
                {
                    Print_CustDueList();
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    Print_AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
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
        /// Sends one text to each ticked invoice's customer. It returns true when it stopped early:
        /// nothing ticked, a missing mobile number, or an exception. It returns false after every
        /// message was handed to `Send_Message`. Ticked rows are read whether or not they are
        /// visible.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool Result1 = false;
                int rows = dataGridView1.Rows.Count;
                String TransPortName = "";

                String InIds = "";
                int Count = 0;

                // Ticked ids are joined with a trailing comma, so ids 12 and 15 give "12,15,".
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 invId = 0;
                        invId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        InIds = InIds + invId.ToString() + ",";
                        Count = Count + 1;
                    }
                }

                if (Count > 0)
                {
                    // The trailing comma is removed, which turns "12,15," into "12,15".
                    InIds = InIds.Substring(0, InIds.Length - 1);
                }
                else
                {
                    InIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvList = new List<ABM6_Invoice.Defination.Invoice>();
                if (InIds != "")
                {

                    // The invoices and their accounts come back as two lists that are paired by
                    // index, so `AccList[i]` must belong to `InvList[i]`.
                    InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, InIds);
                    for (int i = 0; i < InvList.Count; i++)
                    {
                        string StrToSend = SMSDesc;
                        string SmsToSend = "";
                        string MobXt = "";
                        // Only the first contact mobile is used. A null or empty value leaves
                        // `MobXt` empty.
                        if (AccList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobXt = AccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // A missing number stops the whole run with one message. Invoices earlier
                        // in the list have already been sent; later ones are not.
                        if (MobXt == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Result1 = true;
                            return Result1;
                        }
                        // The template is rebuilt for each invoice. Text up to the next '@' is
                        // copied, and then the token up to the next space is examined. Known
                        // tokens are swapped for invoice values: the supplier name, the transport,
                        // the LR number followed by ". ", and the LR date as dd-MM-yy. For
                        // example, "LR @L.R.No. @Cmpname." with LR number 77 gives "LR 77.  ~ "
                        // followed by the company name. The double space comes from the ". " added
                        // after the number and the space before the company token.
                        Boolean Exist1 = StrToSend.Contains("@");
                        while (Exist1)
                        {
                            string SMSToSendSegment = "";
                            int Pos = StrToSend.IndexOf("@");
                            SMSToSendSegment = StrToSend.Substring(0, Pos);
                            SmsToSend = SmsToSend + SMSToSendSegment;
                            StrToSend = StrToSend.Substring(Pos);
                            int Pos1 = StrToSend.IndexOf(" ");
                            // A token with no following space, Pos1 <= 0, is only recognised when
                            // it is exactly "@Cmpname.", which appends " ~ " and the company name
                            // and empties the rest. Any other token is copied as it stands below,
                            // up to the next space or the end, so the next pass moves on.
                            if (Pos1 > 0)
                            {
                                SMSToSendSegment = StrToSend.Substring(0, Pos1);

                                if (SMSToSendSegment == "@SuppName")
                                {
                                    SmsToSend = SmsToSend + InvList[i].SuppName.ToString() + " ";
                                    StrToSend = StrToSend.Substring(Pos1);
                                }
                                if (SMSToSendSegment == "@trana")
                                {
                                    SmsToSend = SmsToSend + InvList[i].TransportName__IM_Transport.ToString() + " ";
                                    StrToSend = StrToSend.Substring(Pos1);
                                }
                                else if (SMSToSendSegment == "@L.R.No.")
                                {
                                    SmsToSend = SmsToSend + InvList[i].LRNo__IM_LRNo.ToString() + ". ";
                                    StrToSend = StrToSend.Substring(Pos1);
                                }
                                else if (SMSToSendSegment == "@LRDate.")//Date
                                {
                                    SmsToSend = SmsToSend + InvList[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    StrToSend = StrToSend.Substring(Pos1);
                                }

                                // The company token is only recognised as the exact remainder "
                                // @Cmpname.", so it must come last in the template, after one
                                // space.
                                if (StrToSend == " @Cmpname.")
                                {
                                    StrToSend = "";
                                    SmsToSend = SmsToSend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (StrToSend == "@Cmpname.")
                                {
                                    StrToSend = "";
                                    SmsToSend = SmsToSend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (StrToSend.StartsWith("@"))
                            {
                                // This branch is reached only when nothing was replaced, so `Pos1`
                                // still measures the current token. The unknown token is copied
                                // unchanged so the loop always moves past it.
                                int TagEnd = Pos1 > 0 ? Pos1 : StrToSend.Length;
                                SmsToSend = SmsToSend + StrToSend.Substring(0, TagEnd);
                                StrToSend = StrToSend.Substring(TagEnd);
                            }

                            Exist1 = StrToSend.Contains("@");
                        }
                        // Any text after the last token, or the whole template when it has no '@',
                        // is added as it stands.
                        SmsToSend = SmsToSend + StrToSend;
                        // Each message is sent with the customer's mobile number and the invoice
                        // number.
                        Send_Message(SmsToSend, MobXt, InvList[i].InvNo__IM_InvNo.ToString());

                    }
                }

                return Result1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception returns true, the same result the method gives when it stops early.
                return true;
            }
        }
    }
}
