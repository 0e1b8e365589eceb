/*
 * Handles the filter and print events of an invoice list grid. Filter controls refill the grid
 * through Fill_InviceGridView. Print paths collect the ticked, visible rows of dataGridView1 into
 * a comma-separated IM_Id list with Get_Selected_Invoices, then call Program.ObjInvoiceDL to clear
 * and insert report data, pick a report file from the party pickers and cmbPrintList, and open
 * rptViewerCustomer with the machine id as its first parameter item. btnPrint_Click maps the
 * cmbPrintList text to one of those paths, and grid column 0 holds the selection tick that most
 * paths clear once the viewer is open. Every handler catches all exceptions, shows the formatted
 * message and writes it to the exception log.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM_6.Reports.Master;
using Weldano;
using ObbeNix;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList2 : Form
    {
        #region  Get_Selected_Invoices

        /// <summary>
        /// Returns the IM_Id of each visible row whose column 0 tick is set, joined with commas,
        /// and puts the number of such rows in intSelRecs. For ticked rows with ids 15 and 22 the
        /// loop builds "15,22," and the trailing comma is cut, giving "15,22" with a count of 2.
        /// With nothing ticked it returns an empty string. On any exception it shows and logs the
        /// error and returns null, which callers treat as a quiet abort, while an empty string
        /// makes them prompt for a selection.
        /// </summary>
        public string Get_Selected_Invoices (ref int intSelRecs)
        {
            try
            {
                int rowscount = dataGridView1.Rows.Count;
                string strid = "";
                // The count is reset here, so whatever value the caller passed in is never added
                // to.
                intSelRecs = 0;

                for (int i = 0; i < rowscount; i++)
                {
                    // Hidden rows are skipped even when their tick is set.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Convert.ToBoolean accepts the bool a tick cell holds as well as the 1
                        // and 0 written by the select-all and reset loops; a null cell converts to
                        // false.
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intId = 0;
                            // The id is parsed back to a long before it is appended, so a
                            // non-numeric IM_Id throws and lands in the catch, which returns null.
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strid = strid + intId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // The trailing comma is removed only when at least one id was appended; otherwise
                // the result is forced to the empty string.
                if (intSelRecs > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                }
                else
                {
                    strid = "";
                }
                return strid;
            }
            catch (Exception ex)
            {
                // The message takes the shape "Err ~ <form name> ~ <method>() : <exception
                // message> Source : <source>". It is shown in a message box first and then written
                // through objLog, and the same block closes every handler in this form.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region cmbDate_SelectedIndexChanged

        /// <summary>
        /// Refills the grid only while FilterFlag is "T"; with any other value a change of the date
        /// combo has no effect here.
        /// </summary>
        private void cmbDate_SelectedIndexChanged (object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region btnDueList_Click

        /// <summary>
        /// Prints CustomerDueListNew.rpt for the ticked invoices. A null id list ends the handler
        /// quietly because the error was already shown, and an empty one prompts the user and
        /// focuses the grid.
        /// </summary>
        private void btnDueList_Click (object sender, EventArgs e)
        {
            try
            {
                string CustomerName = "";
                long customerId = 0;
                long supplierId = 0;

                string sl = "";

                int intMaxRows = 0;
                // intMaxRows receives the count, but only the returned string decides what happens
                // next.
                sl = Get_Selected_Invoices(ref intMaxRows);
                if (sl == null)
                    return;

                if (sl == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                // The delete call always comes before the insert below, and the viewer is opened
                // only after both have returned.
                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // For each side the party picker wins over the plain picker. With
                // alstSupplierParty id 7 and alstSupplier1 id 9, supplierId becomes 7, and it
                // stays 0 when neither has a positive id.
                if (alstSupplierParty.SelId > 0)
                {
                    supplierId = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    supplierId = alstSupplier1.SelId;
                }

                if (alstCustParty.SelId > 0)
                {
                    customerId = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    customerId = alstCustomer.SelId;
                }

                // Arguments go customer id, supplier id, an empty CustomerName, the code "IC", the
                // amPeriod range, the id list and the agent id. btnSuppDueList_Click passes the
                // two ids the other way round, with "IS".
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(customerId, supplierId, CustomerName, "IC",
                                                                        amPeriod.FromDate, amPeriod.ToDate, sl,
                                                                        (long) alstAgent.SelId);

                rptViewerCustomer oRptViewer = new rptViewerCustomer();
                oRptViewer.ReportName = "CustomerDueListNew.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared but only item[0] is filled, with the machine
                // id. Every print path in this form repeats this same viewer setup.
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Invoice_List

        /// <summary>
        /// Stages and prints the list-style reports for the ticked invoices: the id list comes from
        /// Get_Selected_Invoices, the report data is cleared, the list data is inserted with the
        /// period, the address flag and a party code, and then the report file is chosen from
        /// cmbPrintList and opened.
        /// </summary>
        public void Invoice_List ()
        {
            try
            {
                int rowscount = dataGridView1.Rows.Count;
                string CustomerName = "";
                string st1 = "";
                List<long> SelectedItem = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();

                string sl = "";
                int intMaxRows = 0;
                sl = Get_Selected_Invoices(ref intMaxRows);
                if (sl == null)
                    return;

                if (sl == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                // AddFlag starts as 'Y' and keeps that value when neither radio button is checked.
                // Print_Report falls back to 'N' in that case instead.
                char AddFlag = 'Y';

                if (rbtnWithAdd.Checked)
                {
                    AddFlag = 'Y';
                }
                if (rbtnWithoutAdd.Checked)
                {
                    AddFlag = 'N';
                }

                // These checks are not exclusive, so a later match overwrites an earlier one, and
                // the precedence is SP, then SM, then CM, then CP. With alstCustomer and
                // alstSupplier1 both set the code ends as "SP"; with no picker set it stays empty.
                if (alstCustomer.SelId > 0)
                {
                    CustomerName = "CP";
                }
                if (alstCustParty.SelId > 0)
                {
                    CustomerName = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    CustomerName = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    CustomerName = "SP";
                }

                // The fifth argument is always the empty string on this path.
                temp = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(sl, FromDate, ToDate, AddFlag, "", CustomerName);

                // Only these four combo texts set st1; for any other text it keeps its empty
                // starting value when the viewer is shown.
                if (cmbPrintList.Text == "InvoiceList")
                {
                    st1 = "InvoiceAgencyList.Rpt";
                    // The general list file is kept only when all four party pickers have an id of
                    // 0.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 ||
                        alstSupplier1.SelId != 0)
                    {
                        // && binds tighter than ||, so this reads as CustParty set, or Customer
                        // set with both supplier pickers clear. The supplier test below runs
                        // afterwards and overrides it: with alstCustParty and alstSupplierParty
                        // both set, st1 ends as InvoiceAgencyListSupp.Rpt.
                        if (alstCustParty.SelId != 0 ||
                            alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {
                            st1 = "InvoiceAgencyListCust.Rpt";
                        }
                        if (alstSupplierParty.SelId != 0 ||
                            alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                        {
                            st1 = "InvoiceAgencyListSupp.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    st1 = "Coverting Letter.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    st1 = "LetterForLR.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    st1 = "TransportStatementList.rpt";
                }

                rptViewerCustomer oRptViewer = new rptViewerCustomer();
                oRptViewer.ReportName = st1.ToString();
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();

                // Once the viewer is shown, select-all is unchecked and the tick of every row, the
                // last one included, is set to 0.
                chkSelectAll.Checked = false;
                // Reset Selected Check Box
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnSuppDueList_Click

        /// <summary>
        /// Follows the flow of btnDueList_Click, but prints SuppDueListNew.rpt and sends the
        /// supplier id in the first position.
        /// </summary>
        private void btnSuppDueList_Click (object sender, EventArgs e)
        {
            try
            {
                string CustomerName = "";
                long customerId = 0;
                long supplierId = 0;

                string sl = "";

                int intMaxRows = 0;
                sl = Get_Selected_Invoices(ref intMaxRows);
                if (sl == null)
                    return;

                if (sl == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The party pickers take precedence over the plain pickers here too, and 0 is kept
                // when neither side has a positive id.
                if (alstSupplierParty.SelId > 0)
                {
                    supplierId = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    supplierId = alstSupplier1.SelId;
                }

                if (alstCustParty.SelId > 0)
                {
                    customerId = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    customerId = alstCustomer.SelId;
                }

                // The supplier id goes first and the customer id second, the opposite order from
                // the customer due list, with the code "IS".
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(supplierId, customerId, CustomerName, "IS",
                                                                        amPeriod.FromDate, amPeriod.ToDate, sl,
                                                                        (long) alstAgent.SelId);

                rptViewerCustomer oRptViewer = new rptViewerCustomer();
                oRptViewer.ReportName = "SuppDueListNew.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region gbWork_Enter

        private void gbWork_Enter (object sender, EventArgs e)
        {
        }

        #endregion

        #region gbMain_Enter

        private void gbMain_Enter (object sender, EventArgs e)
        {
        }

        #endregion

        #region txtCity_KeyDown

        /// <summary>
        /// Any key pressed in the city box opens the shared frmList picker over keyword group 2.
        /// The handler then writes the chosen item's text into txtCity, refills the grid and moves
        /// focus on.
        /// </summary>
        private void txtCity_KeyDown (object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Item;

                ABM_6.MDI.frmList objfrmlist = new ABM_6.MDI.frmList();
                objfrmlist.strKeyCode = "City";
                objfrmlist.Text = "City";
                objfrmlist.intKeyNo = 2;

                // KeyValue 65 to 90 are the letter keys A to Z. Their key name, such as "M",
                // becomes the picker's starting text, while any other key opens the picker with no
                // starting text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objfrmlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> Kids = new List<Keyword>();
                // The 2 passed to FillList matches intKeyNo above. Each keyword becomes an item
                // built from its key value text and its group number.
                Kids = Program.ObjKeywordDL.FillList(Convert.ToInt64(2));


                List<AmisysItem> ls = new List<AmisysItem>();

                for (int i = 0; i < Kids.Count; i++)
                {
                    ls.Add(new AmisysItem(Kids[i].KeyValue__Z_KeyValue, (long) Kids[i].GrpNo__Z_GrpNo));
                }

                objfrmlist.Myitems = ls;

                // The picker is placed 220 pixels right of gbWork's location and 10 pixels above
                // it, at a fixed size of 300 by 350.
                objfrmlist.X_Axis = gbWork.Location.X + 220;

                objfrmlist.Y_Axis = gbWork.Location.Y - 10;

                objfrmlist.W_Width = 300;
                objfrmlist.H_Height = 350;

                // ShowDialog blocks until the picker closes. SelItem is read before Dispose
                // releases the form.
                objfrmlist.ShowDialog();

                Item = objfrmlist.SelItem;
                objfrmlist.Dispose();

                // Assigning Text also raises txtCity_TextChanged when the value changes, and that
                // handler refills the grid as well, before the explicit refill below.
                txtCity.Text = Item.Text;
                Fill_InviceGridView();
                // SendKeys moves focus to the next control as if Tab had been pressed.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region amPeriod_Load

        private void amPeriod_Load (object sender, EventArgs e)
        {
        }

        #endregion

        #region frmInvoiceAgencyList_KeyPress

        /// <summary>
        /// An Enter key press that reaches this handler refills the grid; every other key is
        /// ignored.
        /// </summary>
        private void frmInvoiceAgencyList2_KeyPress (object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char) Keys.Enter)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region KeyPressValidation

        /// <summary>
        /// Filters key presses for a decimal amount box. Digits and backspace (char 8) always pass,
        /// and '.' passes only while the text has no '.' yet: typing '.' into "12.5" is blocked,
        /// while into "12" it is allowed. Every other character is marked handled, so it never
        /// reaches the box.
        /// </summary>
        public void KeyPressValidation (ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtAmountFrom_KeyPress

        /// <summary>
        /// Routes the lower amount box through the shared decimal filter.
        /// </summary>
        private void txtAmountFrom_KeyPress (object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtAmountTo_KeyPress

        /// <summary>
        /// Routes the upper amount box through the same decimal filter.
        /// </summary>
        private void txtAmountTo_KeyPress (object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region chkSelectAll_Click

        /// <summary>
        /// Writes 1 or 0 into the tick column to match the checkbox. Both loops stop at Rows.Count
        /// - 1, so the last row is not touched, whereas the reset loops elsewhere in this form do
        /// include it.
        /// </summary>
        private void chkSelectAll_Click (object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int rowscount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowscount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int rowscount = dataGridView1.Rows.Count;
                    for (int i = 0; i < rowscount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtTransport_TextChanged

        /// <summary>
        /// Calls Fill_InviceGridView on every text change, so each typed character causes a refill,
        /// with no FilterFlag check.
        /// </summary>
        private void txtTransport_TextChanged (object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region btnPrint_Click

        /// <summary>
        /// Dispatches on the exact cmbPrintList text. Invoice, InvoiceList, InvoiceListDetail,
        /// Supp-DueList, Cust-dueList, Agent-dueList and Bills &amp; Payments go straight to their
        /// routine. Coverting Letter, Agentwise List and Transport first require a customer, an
        /// agent or a transport entry, focusing the missing one. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click (object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // The current row index is stored in the form's intRow before any path runs.
                intRow = currentRow.Index;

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
                    // Either customer picker is enough; the check stops the print only when both
                    // have an empty SelText.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        alstCustParty.Focus();
                        return;
                    }

                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }

                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }

                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The due-list handlers are called directly, passing this click's sender and
                    // arguments.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region cmbPrintList_SelectedIndexChanged

        private void cmbPrintList_SelectedIndexChanged (object sender, EventArgs e)
        {
        }

        #endregion

        #region CmbPaidType_SelectedIndexChanged

        private void CmbPaidType_SelectedIndexChanged (object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtSerch_TextChanged

        /// <summary>
        /// The placeholder text is skipped, so restoring it in txtSerch_Leave does not start a
        /// search for it.
        /// </summary>
        private void txtSerch_TextChanged (object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        #endregion

        #region txtSerch_Leave

        /// <summary>
        /// When the search box is left empty, the placeholder is put back and the grid is rebound
        /// to a new, unfiltered DataView over dt.
        /// </summary>
        private void txtSerch_Leave (object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtPaymentDays_KeyPress

        /// <summary>
        /// The days box accepts only digits and backspace; unlike the amount boxes, it allows no
        /// decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress (object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region CmbUser_SelectedIndexChanged

        private void CmbUser_SelectedIndexChanged (object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region btnUpdateComm_Click

        /// <summary>
        /// Opens frmUpdateCommForAgency in edit mode for the invoice id held in GvId. After the
        /// dialog closes, whatever its result, the grid is refilled and all ticks are cleared.
        /// </summary>
        private void btnUpdateComm_Click (object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;

                // With CurrentRowFlag "T" the invoice comes from the ticked rows, and exactly one
                // must be ticked; otherwise it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Zero ticks, or two or more, clear every tick, return focus to column 0 of
                    // the current row and end the handler.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);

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
                    // When the current row is the last grid row, the handler returns without
                    // opening the dialog; any other current row supplies its IM_Id to GvId.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                frmUpdateCommForAgency frm = new frmUpdateCommForAgency();

                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = System.Convert.ToInt64(GvId.ToString());
                frm.ShowDialog();
                {
                    Fill_InviceGridView();
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region dataGridView1_DoubleClick

        private void dataGridView1_DoubleClick (object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtCity_TextChanged

        /// <summary>
        /// Refills the grid on every change, including the one made by the city picker in
        /// txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged (object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Print_Report

        /// <summary>
        /// Prints InvoiceD.Rpt. After clearing the report data it inserts data for each ticked
        /// invoice with one call per id, then opens the viewer and clears the ticks.
        /// </summary>
        private void Print_Report ()
        {
            try
            {
                // The clear runs first, even when nothing is ticked and the method ends with a
                // prompt.
                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                int rowscount = dataGridView1.Rows.Count;
                List<long> SelectedItem = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                // Unlike Get_Selected_Invoices, this loop stops before the last row. Ticked
                // visible rows add their IM_Id to the list, and each unticked visible row
                // overwrites GvId, so GvId ends as the id of the last unticked visible row
                // scanned.
                for (int i = 0; i < rowscount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            SelectedItem.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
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

                // Only a checked rbtnWithAdd gives 'Y'; any other state gives 'N'.
                char AddFlag = 'Y';

                if (rbtnWithAdd.Checked)
                {
                    AddFlag = 'Y';
                }
                else
                {
                    AddFlag = 'N';
                }

                int intLen = SelectedItem.Count;

                if (intLen > 0)
                {
                    long invId;
                    for (int i = 0; i < intLen; i++)
                    {
                        invId = Convert.ToInt64(SelectedItem[i].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(invId, AddFlag);
                    }

                    ReportName = "InvoiceD.Rpt";

                    rptViewerCustomer oRptViewer = new rptViewerCustomer();
                    oRptViewer.ReportName = ReportName.ToString();
                    oRptViewer.ReportPath = Program.oGlobal.RptPath;
                    oRptViewer.ParameterFieldCount = 3;
                    oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    oRptViewer.Show();

                    chkSelectAll.Checked = false;
                    // Reset Selected Check Box
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region chkshowLastyer_CheckedChanged

        /// <summary>
        /// Checking the box sets amPeriod.Period to "MONTHWISE", while unchecking leaves the period
        /// as it is. The grid is refilled in both cases.
        /// </summary>
        private void chkshowLastyer_CheckedChanged (object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region AgentDueList

        /// <summary>
        /// Prints AgentDueListNew.rpt for the ticked invoices, using the same select, clear and
        /// insert order as the due-list buttons.
        /// </summary>
        public void AgentDueList ()
        {
            try
            {
                string CustomerName = "";
                long customerId = 0;
                long supplierId = 0;

                string sl = "";

                int intMaxRows = 0;
                sl = Get_Selected_Invoices(ref intMaxRows);
                if (sl == null)
                    return;

                if (sl == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                long agentId = 0;

                if (alstAgent.SelId > 0)
                {
                    agentId = alstAgent.SelId;
                }

                // The customer and supplier ids stay 0 and the code is fixed to "IS", so only the
                // id list, the period and alstAgent.SelId differ from one call to the next.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(customerId, supplierId, CustomerName, "IS",
                                                                        amPeriod.FromDate, amPeriod.ToDate, sl,
                                                                        (long) alstAgent.SelId);

                rptViewerCustomer oRptViewer = new rptViewerCustomer();
                oRptViewer.ReportName = "AgentDueListNew.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print_InvoiceListdetail

        /// <summary>
        /// Prints the detailed invoice list. It refuses the whole batch if any ticked visible row
        /// reads "reference" in column 5, then inserts detail data for the id list and picks the
        /// report file from the party pickers.
        /// </summary>
        public void Print_InvoiceListdetail ()
        {
            try
            {
                int rowscount = dataGridView1.Rows.Count;

                List<long> SelectedItem = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;
                string sl = "";
                int SelRecs = 0;

                for (int i = 0; i < rowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 is read by position, not by name. A null cell passes, and
                            // the first "reference" row found ends the method before any report
                            // data is cleared.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                sl = Get_Selected_Invoices(ref SelRecs);
                if (sl == null)
                    return;

                // An empty selection gets its own prompt here and, unlike the other paths, focus
                // is left where it is.
                if (!(SelRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    return;
                }

                int temp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                temp = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(sl);

                rptViewerCustomer oRptViewer = new rptViewerCustomer();

                // alstCustParty wins over alstSupplierParty, and alstCustomer and alstSupplier1
                // are not consulted, so with only those set the general InvoiceListDetail.rpt is
                // used. The chosen file name is also kept in the form's ReportName.
                if (alstCustParty.SelId > 0)
                {
                    oRptViewer.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    oRptViewer.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    oRptViewer.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }

                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;

                string[] ParamName = new string[10];

                ParamName[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();

                oRptViewer.Show();

                int rowscount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Reset Selected Check Box
                for (int i = 0; i < rowscount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
