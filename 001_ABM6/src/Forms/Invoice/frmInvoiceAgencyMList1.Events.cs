/*
 * Runs the event handlers for an invoice list form. City lookups, filter combos, text boxes and
 * the Enter key reload the grid through Fill_InviceGridView. The print buttons read the print-list
 * combo text and hand off to one report routine per entry. The handlers share form state: the
 * table dt behind dataGridView1, the check flags in grid column 0, intRow, GvId, FilterFlag and
 * LogMessage. Most report routines follow the same order: collect the checked visible rows, reset
 * the report table with Delete_rpt_invoice(0), insert the chosen ids, then open a viewer with
 * MacId as its first parameter. Most handlers catch every exception, show it in a message box and
 * write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Linq;
using System.Net.Mail;
using CrystalDecisions.Shared;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList1 : Form
    {
        /// <summary>
        /// Opens the shared list picker over the city keywords, writes the chosen city into txtCity
        /// and moves focus onward. The picker only opens for keys that reach this handler.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                ABM_6.MDI.frmList frr = new ABM_6.MDI.frmList();
                // The picker is set up by key code "City", caption "City" and key number 2, and
                // the same number 2 is passed to FillList below, so these values must stay in
                // step.
                frr.strKeyCode = "City";
                frr.Text = "City";
                frr.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. A typed letter seeds the
                // picker's search text, so pressing K opens the list with "K" already entered.
                // Other keys open it with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frr.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // The empty list made on the line above is replaced by the result of FillList(2).
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> Ilist = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword becomes one picker item holding its key value and group number,
                    // in the order FillList returned them.
                    Ilist.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frr.Myitems = Ilist;
                // Places the popup 680 pixels to the right of gbWork's left edge and 35 pixels
                // above its top, with a 300 by 350 size. Moving gbWork in the designer moves the
                // popup with it.
                frr.X_Axis = gbWork.Location.X + 680;
                frr.Y_Axis = gbWork.Location.Y - 35;
                frr.W_Width = 300;
                frr.H_Height = 350;
                // ShowDialog is modal, so SelItem is read only after the picker closes, and the
                // form is disposed right after that read.
                frr.ShowDialog();
                item = frr.SelItem;
                frr.Dispose();
                // If the picker leaves SelItem null, reading item.Text throws and the catch below
                // shows and logs it. Assigning Text raises TextChanged, and if txtCity_TextChanged
                // is wired to this box that reloads the grid.
                txtCity.Text = item.Text;
                // Sends a Tab keystroke to the focused control so focus moves on, the same as if
                // the user had pressed Tab after choosing.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Builds a message such as "Err ~ FormName ~  txtCity_KeyDown()  :   message
                // Source : source", naming the running method through reflection. The same pattern
                // appears in every catch in this file.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void frmInvoiceAgencyMList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the Enter key, which arrives as a carriage return, triggers a reload. Every
                // other key passes through untouched.
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters key presses so a text box accepts only a plain decimal number. Setting Handled
        /// to true drops the key. The box is passed by ref, but only its Text is read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The decimal point is allowed once. With "12" in the box a '.' (46) is accepted.
                // With "12.5" a second '.' is rejected and only digits and backspace get through.
                // Pasted text bypasses this check.
                if (t.Text.Contains('.'))
                {
                    //  checks only for the numeric value
                    //  Backspace is checked as the Backspace Key's Ascii Value is also 8
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    //  Will Enter when the decimal point is not entered
                    //  checks for the numeric values as well as decimal value
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount range boxes share the same decimal filter, so a change to
                // KeyPressValidation affects both of them.
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks or unchecks every grid row by writing 1 or 0 into column 0. For a CheckBox,
        /// Checked already holds the new state when Click is handled.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Count;
                if (this.chkSelectAll.Checked == true)
                {
                    Count = dataGridView1.Rows.Count;
                    // The loop stops one row short of Rows.Count, so the last grid row is never
                    // marked. Elsewhere in this file that last index is treated as holding no
                    // invoice.
                    for (int i = 0; i < Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (this.chkSelectAll.Checked == false)
                {
                    Count = dataGridView1.Rows.Count;
                    for (int i = 0; i < Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Reloads the grid on every change to the transport text, so each keystroke causes a full
        /// refresh.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Older print button: sends the print-list selection to a report routine. An entry that
        /// matches no branch does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // If the grid has no current row, dr is null and reading Index throws. The catch
                // then reports the error and nothing is printed.
                intRow = dr.Index;
                // The comparisons are exact and case-sensitive, so each string here must match the
                // combo item text character for character.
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
                    // A covering letter needs a customer from either of the two customer pickers.
                    // Only when both are empty is the user stopped and focus moved to
                    // alstCustParty.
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
                    // Calls the due-list button handlers directly, passing on this button's sender
                    // and event args.
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-dueList")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid when the paid-type filter changes, but only while FilterFlag is "T".
        /// Under any other value the change is ignored.
        /// </summary>
        private void CmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();

                    if (CmbPaidType.Text == "G.R.Bills")
                    {
                        // For "G.R.Bills" the freshly loaded dt is rebound through a view that
                        // shows only rows whose SrAmt is above zero. A row with SrAmt 0 is hidden
                        // and one with 150 is shown. dt itself keeps every row.
                        DataView dv = new DataView(dt);

                        // string.Format with no arguments returns the text unchanged, so the
                        // filter is the literal expression "SrAmt>0".
                        dv.RowFilter = string.Format("SrAmt>0");
                        dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                        dataGridView1.DataSource = dv;
                        // Colours and totals are recomputed after rebinding, so the totals reflect
                        // only the rows left in the filtered view.
                        Set_Color_CalculateTotal();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes colours and totals whenever a column header is clicked. This handler has no
        /// try/catch, so an error here is not logged.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dv;
                // When the search box is left empty, its placeholder text is restored and the grid
                // is rebound to an unfiltered view of dt, undoing any earlier search.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Writing the placeholder raises TextChanged. txtSerch_TextChanged skips the
                    // search when it sees this exact string, so both places must use identical
                    // text.
                    txtSerch.Text = "type what you looking";
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Skips the placeholder text so that restoring it does not run a search for that
            // phrase. Any other text searches dt through AmiGridView.Serch_New.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only whole numbers: digits 0 to 9 (48 to 57) and backspace.
                // Unlike the amount boxes, a decimal point is refused.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Like the paid-type combo, a user change only reloads the grid while FilterFlag
                // is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agency commission editor for a single invoice, then reloads the grid and
        /// clears all selection marks.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int SelCount = 0;

                // CurrentRowFlag picks how the invoice is chosen. "T" uses the checked rows. Any
                // other value uses the row under the cursor.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelCount, ref GvId);

                    // Exactly one checked row is required. With 0 or 2 rows checked the user is
                    // told, every mark is cleared, and focus returns to column 0 of the current
                    // row.
                    if (SelCount > 1 || SelCount ==0 )
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Unlike chkSelectAll_Click, this loop runs to Rows.Count and so also
                        // resets the last row.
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
                    // The current row is used only when it is not the last grid row. On the last
                    // row the method returns without opening the editor.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                frmUpdateCommForAgency frr = new frmUpdateCommForAgency();
                frr.SaveFlag = "Edit";
                frr.Flag = "N";
                // GvId is turned into a string and back, so ItemId receives the same Int64 value.
                frr.ItemId = Convert.ToInt64(GvId.ToString());


                frr.ShowDialog();
                // The editor is modal, so the reload runs only after it closes and shows any
                // commission it saved.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction window for the double-clicked invoice, filled from that row's
        /// cells.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frr = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int inRow = dr.Index;
                // A double-click on the last grid row is ignored.
                if (dataGridView1.Rows.Count - 1 == inRow)
                {
                    return;
                }
                // Each column is read by name and converted through ToString. A null cell in any
                // of these columns throws, and the catch reports it before the window opens.
                Int64 IM_Id = Convert.ToInt64(dataGridView1["IM_Id", inRow].Value.ToString());
                frr.Id = IM_Id;
                frr.InvoiceNum = dataGridView1["IM_CustRefNo", inRow].Value.ToString();
                // The date cell goes through its string form and Convert.ToDateTime, which parses
                // by the current culture's date format.
                frr.InvDate = Convert.ToDateTime(dataGridView1["Im_Date", inRow].Value.ToString());
                frr.AccName = dataGridView1["CustomerName", inRow].Value.ToString();
                frr.AccName2 = dataGridView1["SupplierName", inRow].Value.ToString();
                frr.Amt = dataGridView1["IM_BillAmt", inRow].Value.ToString();
                frr.EntNo = dataGridView1["IM_InvoiceNo", inRow].Value.ToString();
                frr.TableName = "invoice_transaction";
                frr.TypeFlag = "Agency";
                frr.SectionName = "SalesInvoiceTransactionList";
                frr.StartPosition = FormStartPosition.CenterParent;
                frr.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Fires for typed changes and for the text set by the city picker, so the grid
                // reloads on each one.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice report for each checked visible row, one report row insert per
        /// invoice.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                // The report table is reset through Delete_rpt_invoice(0) before any insert, the
                // same reset, insert, show order used by the other print routines here.
                int Success = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int Rcnt = dataGridView1.Rows.Count;
                List<Int64> rec = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // The loop stops one short of the last row. A checked visible row adds its IM_Id
                // to rec. An unchecked visible row overwrites GvId, so GvId ends up holding the
                // last such row's id.
                for (int i = 0; i < Rcnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            rec.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                    }
                }

                char IsPrintAdd = 'Y';

                // The radio button sets the address flag to 'Y' or 'N', which is passed with every
                // invoice insert below.
                if (rbtnWithAdd.Checked == true)
                {
                    IsPrintAdd = 'Y';
                }
                else
                {
                    IsPrintAdd = 'N';
                }
                int cnt = rec.Count;
                if (cnt > 0)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        Int64 print = Convert.ToInt64(rec[i].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(print, IsPrintAdd);
                    }
                    // Both ReportName and the viewer's name are set to InvoiceD.Rpt. The viewer is
                    // given MacId as its first parameter.
                    ReportName = "InvoiceD.Rpt";
                    rptViewerCustomer frmrptViewerCustomer = new rptViewerCustomer();
                    frmrptViewerCustomer.ReportName = ReportName.ToString();
                    frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    frmrptViewerCustomer.ParameterFieldCount = 3;
                    frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    // Show is not modal, so the selection marks are cleared straight away while
                    // the report window stays open.
                    frmrptViewerCustomer.Show();
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    // With no checked visible row nothing is inserted or shown. The report table
                    // has already been reset by then.
                    MessageBox.Show("select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ioexp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ioexp.Message + " Source : " + ioexp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid whenever the last-year box changes state.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    // Checking the box forces the period control to "MONTHWISE" before the reload.
                    // Unchecking it leaves the period as it was.
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the agent due list for the checked invoices within the period's date range,
        /// filtered by the agent picker.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                string strCondition;
                long AcId;
                long Step;
                string MSg;
                AcId = 0;
                Step = 0;
                strCondition = "";

                MSg = "";


                int sCnt = 0;
                string strIds;
                // Get_Selected_Invoices returns the selected ids as one string and sets sCnt by
                // ref. An empty string stops the print before the report table is touched.
                strIds = Get_Selected_Invoices(ref sCnt);
                if (strIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }


                int Success;
                Success = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                long SelId = 0;
                if (alstAgent.SelId > 0)
                {
                    SelId = alstAgent.SelId;
                }
               
                // AcId and Step are 0 and the message is empty here. They go in with the fixed
                // code "IS", the period's from and to dates, the id string and the agent picker's
                // id.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(AcId, Step, MSg, "IS", amPeriod.FromDate, amPeriod.ToDate, strIds, alstAgent.SelId);

                rptViewerCustomer frmrptViewerCustomer = new rptViewerCustomer();
                frmrptViewerCustomer.ReportName = "AgentDueListNew.rpt";
                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.ParameterFieldCount = 3;
                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
               
                frmrptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the detailed invoice list, choosing a customer-wise, supplier-wise or general
        /// layout.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Rcnt = dataGridView1.Rows.Count;
                List<Int64> rec = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
               
                string strIds;
                int cnt = 0;
                // This check pass runs over every row, the last included. If a checked visible row
                // holds "reference" in column 5, the whole print stops before anything is reset.
                // Column 5 is read by position, so reordering the grid columns changes what is
                // tested.
                for (int i = 0; i < Rcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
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
                // The selected ids come from Get_Selected_Invoices. A count of zero or less stops
                // the print before the report table is reset.
                strIds = Get_Selected_Invoices(ref cnt);

                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int Success = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Success = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(strIds);
                rptViewerCustomer frmrptViewerCustomer = new rptViewerCustomer();
                // A customer party choice takes precedence over a supplier party choice. With
                // neither chosen, the general layout is used. The same name is stored in
                // ReportName.
                if (alstCustParty.SelId > 0)
                {
                    frmrptViewerCustomer.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    frmrptViewerCustomer.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    frmrptViewerCustomer.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }
                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;

                frmrptViewerCustomer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                frmrptViewerCustomer.Show();
                // The selection marks on every row, the last included, are cleared after the
                // viewer opens.
                int Count = dataGridView1.Rows.Count;
               
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
               

            }
            catch (Exception ioexp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ioexp.Message + " Source : " + ioexp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the bill-against-payment report. The checked invoice ids, the date range, the
        /// agent and the bank account ids go to the report as named parameters.
        /// </summary>
        void Print_BillWisepayment()
        {
            try
            {
                int j = dataGridView1.Rows.Count - 1;
             
                DateTime FrmDt = amPeriod.FromDate;
                DateTime ToDt = amPeriod.ToDate;

                int cnt = 0;
                // itemlist has room for Rows.Count - 1 ids and is filled in step with cnt.
                long[] itemlist = new long[j];

                string strIds;
                strIds = "";
                long Ids;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Ids = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Ids = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            itemlist[cnt] = Ids;
                            // Each id is followed by a comma, and the trailing comma is trimmed
                            // once the loop ends. Ids 12 and 15 give "12,15," and then "12,15".
                            strIds = strIds + Ids.ToString() + ",";
                            cnt++;
                        }
                    }
                }

               
                // The count check comes before the Substring call, so the trim never runs on an
                // empty string.
                if (cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

               

                strIds = strIds.Substring(0, strIds.Length - 1);
               
                string strHeader = "Y";
                strHeader = "Y";
                string strBankIds;
                strBankIds = "";

                // The bank account ids are looked up for the GrpBank group and passed to the
                // report as BankAccIds.
                strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString());


                ABM_6.Reports.Master.rptViewer frmrptViewerCustomer = new rptViewer();
                string strSubHeader;
                strSubHeader = "";
                // The sub-header names the agent only when one is selected. Otherwise it is empty.
                if (alstAgent.SelId > 0)
                {
                    strSubHeader = "Agent : " + alstAgent.SelText;
                }
                frmrptViewerCustomer.ReportName = "BillAgainPayment1.rpt";

                string VoucherHeader;
                // The header shows the period range as dates formatted by the current culture's
                // short date pattern, for example "From :  01/04/2023   To :  31/03/2024".
                VoucherHeader = "From :  " + FrmDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();

                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.DirectPrint = "F";
                List<Weldano.AmisysItem> parameterList = new List<Weldano.AmisysItem>();
                // Crystal Reports matches parameters by name, so these names must match those
                // defined in BillAgainPayment1.rpt. HeaderVisible is always "Y" here.
                parameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
                parameterList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));

                parameterList.Add(new Weldano.AmisysItem("Header", 0,VoucherHeader, 0));
                parameterList.Add(new Weldano.AmisysItem("subHeader", 0, strSubHeader, 0));
                parameterList.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankIds, 0));
                
                frmrptViewerCustomer.ParameterList = parameterList;
                frmrptViewerCustomer.Show();


                // The viewer is shown without waiting, so the selection marks are cleared as soon
                // as it opens.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
                return;
             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Newer print button: the same dispatch as btnPrint_Click, using the ...New print routines
        /// and adding more entries. An unmatched entry does nothing.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string cmbPrint = cmbPrintList.Text.ToString();
                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Invoice1();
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
                    btnSuppDueList_Click(sender, e);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
