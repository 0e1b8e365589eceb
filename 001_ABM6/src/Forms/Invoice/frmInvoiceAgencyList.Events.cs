/*
 * Event handlers and print routines for an invoice grid form, where column 0 of dataGridView1
 * holds a tick box for each invoice and the filter controls reload the grid through
 * Fill_InviceGridView. Printing goes through btnPrint_Click, which dispatches on the exact text of
 * cmbPrintList. Each print routine follows the same order: gather the ticked invoices, call
 * Delete_rpt_invoice(0), run the insert call for that report, then open rptViewerCustomer with the
 * report file name, the report folder and the machine id as item[0]. The methods share the form
 * fields dt, intRow, GvId, ReportName, FilterFlag and LogMessage. Each handler catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ABM_6.Forms.Invoice;
using ABM6_Item;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList : Form
    {
        /// <summary>
        /// Prints the list-style reports (InvoiceList, Coverting Letter, Agentwise List,
        /// Transport). It uses the ticked invoices from Get_Selected_Invoices as one string, the
        /// period from amPeriod, the address radio buttons and the party selections, and then picks
        /// the report file from cmbPrintList.
        /// </summary>
        public void Invoice_List()
        {
            try
            {
                Int32 RowsCount = dataGridView1.Rows.Count, ix;

                String SectionName = "", reportFilePath = "";
                List<Int64> Selected_List_Index = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                String Invoices = "";
                Int32 Count = 0;

                // Get_Selected_Invoices returns the selected invoice ids as one string and sets
                // Count through ref. Only the string is checked here, and an empty string means
                // nothing is ticked.
                Invoices = Get_Selected_Invoices(ref Count);

                if (Invoices == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                Int32 pk;
                // The delete call runs before the insert below, the same order used by every print
                // path in this form. Its return value is stored in pk and then overwritten by the
                // insert.
                pk = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                DateTime frmDate;
                DateTime toDate;
                frmDate = amPeriod.FromDate;
                toDate = amPeriod.ToDate;
                // Starts as 'Y', so if neither radio button is checked the report is still built
                // with 'Y'. If rbtnWithoutAdd is checked, the second test sets 'N'.
                Char whAddType = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    whAddType = 'Y';
                }
                if (rbtnWithoutAdd.Checked)
                {
                    whAddType = 'N';
                }
                // The tests run in sequence and each later match overwrites the earlier one, so
                // the priority is SP, then SM, then CM, then CP. For example, with alstCustomer
                // and alstSupplier1 both selected the code is "SP". With no selection, SectionName
                // stays "".
                if (alstCustomer.SelId > 0)
                {
                    SectionName = "CP";
                }
                if (alstCustParty.SelId > 0)
                {
                    SectionName = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    SectionName = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    SectionName = "SP";
                }
                // The insert receives the raw id string, the period bounds, the address flag, an
                // empty string and the section code.
                pk = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(Invoices, frmDate, toDate, whAddType,"", SectionName);

                // For "InvoiceList", InvoiceAgencyList.Rpt is the default. A customer-side pick
                // switches to the Cust file and a supplier-side pick switches to the Supp file.
                // The supplier test runs second, so it wins when both match. Example:
                // alstCustParty and alstSupplierParty both set gives Supp. alstCustomer and
                // alstSupplier1 both set, with neither party list set, matches neither inner test
                // and keeps the default file.
                if (cmbPrintList.Text == "InvoiceList")
                {
                    reportFilePath = "InvoiceAgencyList.Rpt";
                    if (alstCustParty.SelId != 0
                        || alstSupplierParty.SelId != 0
                        || alstCustomer.SelId != 0
                        || alstSupplier1.SelId != 0
                        )
                    {
                        if (alstCustParty.SelId != 0 || (alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0))
                        {
                            reportFilePath = "InvoiceAgencyListCust.Rpt";
                        }
                        if (alstSupplierParty.SelId != 0 || (alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0))
                        {
                            reportFilePath = "InvoiceAgencyListSupp.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    reportFilePath = "Coverting Letter.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    reportFilePath = "LetterForLR.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    reportFilePath = "TransportStatementList.rpt";
                }

                // The viewer is shown without a dialog, so the code below runs while the report
                // window is open. ParameterFieldCount is 3, but only item[0], the machine id, is
                // filled here.
                ABM_6.Reports.Master.rptViewerCustomer cpt = new ABM_6.Reports.Master.rptViewerCustomer();
                cpt.ReportName = reportFilePath.ToString();
                cpt.ReportPath = Program.oGlobal.RptPath;
                cpt.ParameterFieldCount = 3;
                cpt.item[0] = Program.oGlobal.MacId.ToString();
                cpt.Show();

                // This loop runs over every row, the last one included, unlike chkSelectAll_Click,
                // which stops one row short.
                chkSelectAll.Checked = false;
                for (ix = 0; ix < dataGridView1.Rows.Count; ix++)
                {
                    dataGridView1[0, ix].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The log line is built as "Err ~ form name ~ method name() : message Source :
                // source". GetCurrentMethod puts the name of the handler that failed into the
                // text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

         
       /// <summary>
       /// Prints SuppDueListNew.rpt for the ticked invoices. It also runs when "Supp-DueList" is
       /// chosen in btnPrint_Click, which calls this handler directly with its own sender and
       /// arguments.
       /// </summary>
       private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                Int64 CustId = 0, SuppId = 0;
                String CustMacGrpNoType = "";

                String sInvoiceIds;
                Int32 Count_inv = 0;

                sInvoiceIds = Get_Selected_Invoices(ref Count_inv);

                if (sInvoiceIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                Int32 pk;
                pk = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The party list wins over the plain list on each side. For example,
                // alstSupplierParty 12 and alstSupplier1 7 gives SuppId 12. If neither is above
                // zero, the id stays 0.
                if (alstSupplierParty.SelId > 0)
                {
                    SuppId = alstSupplierParty.SelId;
                }
                else if ( alstSupplier1.SelId > 0)
                {
                    SuppId = alstSupplier1.SelId;
                }

                if (alstCustParty.SelId > 0)
                {
                    CustId = alstCustParty.SelId;
                }
                else if ( alstCustomer.SelId > 0)
                {
                    CustId = alstCustomer.SelId;
                }

                // CustMacGrpNoType is always "" and the type is the literal "IS". The agent id is
                // passed as alstAgent.SelId even when it is 0.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(SuppId, CustId, CustMacGrpNoType, "IS", amPeriod.FromDate, amPeriod.ToDate, sInvoiceIds, (Int64)alstAgent.SelId);


                ABM_6.Reports.Master.rptViewerCustomer cpt = new ABM_6.Reports.Master.rptViewerCustomer();

                cpt.ReportName = "SuppDueListNew.rpt";
                cpt.ReportPath = Program.oGlobal.RptPath;
                cpt.ParameterFieldCount = 3;
                cpt.item[0] = Program.oGlobal.MacId.ToString();
                cpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtCity opens the modal frmList picker over the keywords of group 2.
        /// After the picker closes, the chosen item's text goes into txtCity and focus moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                 
                Weldano.AmisysItem oSelect;
                ABM_6.MDI.frmList o = new ABM_6.MDI.frmList();
                o.strKeyCode = "City";
                o.Text = "City";
                o.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z keys, so a letter key seeds the picker's
                // search with that letter (KeyCode.ToString() gives "M" for the M key). Any other
                // key opens the picker with no seed.
                if (e.KeyValue <= 90 && e.KeyValue >= 65)
                {
                    o.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KeywordData = new List<ABM6_Item.Keyword>();
                KeywordData = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> Kwords = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordData.Count; i++)
                {

                    // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo, in the order FillList returned them.
                    Kwords.Add(new Weldano.AmisysItem(KeywordData[i].KeyValue__Z_KeyValue, KeywordData[i].GrpNo__Z_GrpNo));
                }
                o.Myitems = Kwords;

                // The popup is placed 680 pixels right of and 35 pixels above the gbWork group
                // box, and is 300 by 350 pixels.
                o.X_Axis = gbWork.Location.X + 680;
                o.Y_Axis = gbWork.Location.Y - 35;
                o.W_Width = 300;
                o.H_Height = 350;
                o.ShowDialog();
                oSelect = o.SelItem;

                // Setting txtCity.Text raises txtCity_TextChanged, which reloads the grid with the
                // new city before the Tab is sent.
                txtCity.Text = oSelect.Text;
                // Sending Tab moves focus to the next control, so further keys do not reopen the
                // picker from txtCity.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        
        private void frmInvoiceAgencyList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter, so pressing Enter reloads the grid with the current
                // filters.
                if (e.KeyChar == (Char)13)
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
        /// Allows digits and backspace (8) at any time, and the decimal point (46) only while the
        /// text has no '.'. For example, typing '.' into "12" is accepted, and typing '.' into
        /// "12.5" is rejected. The test looks at the whole current text, so a '.' inside selected
        /// text still blocks a new one. Any key not allowed is swallowed by setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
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
                     
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)46)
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

        /// <summary>
        /// Applies the one-decimal-point numeric rule to the lower amount filter.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same numeric rule to the upper amount filter.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or unticks every row except the last. The loop stops at RowsCount - 1, matching
        /// the double-click and commission handlers, which treat the last row as having no invoice.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 RowsCount, ix;
                if (chkSelectAll.Checked)
                {
                    RowsCount = dataGridView1.Rows.Count;
                    for (ix = 0; ix < RowsCount - 1; ix++)
                    {
                        dataGridView1[0, ix].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    RowsCount = dataGridView1.Rows.Count;
                    for (ix = 0; ix < RowsCount - 1; ix++)
                    {
                        dataGridView1[0, ix].Value = 0;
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
        /// Reloads on every text change, so each keystroke in txtTransport runs a new grid fill.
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
        /// Dispatches the print on the exact text of cmbPrintList, and text that matches no branch
        /// does nothing. The current row index is stored in intRow first, so an empty grid with no
        /// current row fails here and is reported by the catch block.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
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
                    // The covering letter needs a customer, from either the customer list or the
                    // customer party list. Only the displayed SelText is tested, not the id.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message",  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message",  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message",  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }

                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-DueList")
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
        /// Reloads only while FilterFlag is "T". Any other value leaves the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // After a header click re-sorts the grid, Set_Color_CalculateTotal runs again so the
            // row colours and totals follow the new row order.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// When the search box is left empty, it puts back the prompt text and rebinds the grid to
        /// a new, unfiltered DataView over dt. Setting the prompt first raises
        /// txtSerch_TextChanged, which skips the search because the text equals the prompt.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dvOut;
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    dvOut = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dvOut;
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
            // The prompt text is the marker for "no search", so it must match the string set in
            // txtSerch_Leave exactly. Any other text filters the grid through Serch_New against
            // dt.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }

        }

        /// <summary>
        /// Payment days accept only digits and backspace, with no decimal point, unlike the amount
        /// boxes.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
                  // Follows the same FilterFlag gate as CmbPaidType, reloading only while it is
                  // "T".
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
        /// Opens frmUpdateCommForAgency for one invoice and then reloads the grid. When
        /// CurrentRowFlag is "T", the invoice comes from the ticked rows. Otherwise it comes from
        /// the current row.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // The two-argument overload is used here, with GvId passed by ref, and GvId is
                    // the id later handed to the dialog. Exactly one ticked row is required, so
                    // zero or several show the message, untick every row and move focus to column
                    // 0 of the current row.
                    Get_Selected_Invoices(ref Count, ref GvId);
                    if (Count > 1 || Count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int ix = 0; ix < dataGridView1.Rows.Count; ix++)
                        {
                            dataGridView1[0, ix].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode the handler stops when there is no current row, or when
                    // the current row is the last one, because that row carries no invoice.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;

                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                frmUpdateCommForAgency obj = new frmUpdateCommForAgency();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                // Converting GvId to a string and back yields the same number.
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                obj.ShowDialog();

                // The dialog is modal, so the grid is reloaded only after it closes, and then
                // every tick is cleared.
                Fill_InviceGridView();

                chkSelectAll.Checked = false;

                for (int ix = 0; ix < dataGridView1.Rows.Count; ix++)
                {
                    dataGridView1[0, ix].Value = 0;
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
        /// Opens the transaction form for the double-clicked row, passing the invoice id, reference
        /// number, date, party names, bill amount and entry number read by column name. The local
        /// intRow shadows the form field, so the field keeps its value. The last row is ignored.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frm;
                frm = new frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int intRow = row.Index;

               
                if (dataGridView1.Rows.Count - 1 == intRow)
                {
                    return;
                }


                // A null cell in any of these named columns makes ToString throw, and the catch
                // block reports it.
                Int64 InvoiceId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());


                frm.Id = InvoiceId;
                frm.InvoiceNum = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                frm.InvDate = Convert.ToDateTime(dataGridView1["Im_Date", intRow].Value.ToString());
                frm.AccName = dataGridView1["CustomerName", intRow].Value.ToString();
                frm.AccName2 = dataGridView1["SupplierName", intRow].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                frm.EntNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // These fixed strings choose which table and section the transaction form works on
                // for this list.
                frm.TableName = "invoice_transaction";
                frm.TypeFlag = "Agency";
                frm.SectionName = "SalesInvoiceTransactionList";
                frm.StartPosition = FormStartPosition.CenterParent;

                frm.ShowDialog();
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
                // Also runs when the city picker writes its choice into txtCity.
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
        /// Prints InvoiceD.Rpt for each ticked, visible invoice. The delete call runs before the
        /// selection is checked, so it has already run even when nothing is ticked.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Int32 pk;
                pk = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Int32 RowsCount = dataGridView1.Rows.Count;
                List<Int64> Selected_List_Index = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                Int32 ixix = 0;

                // Scans every row but the last. Rows hidden by a search are skipped even if
                // ticked. Each unticked visible row overwrites GvId, so GvId ends as the id of the
                // last such row.
                for (ixix = 0; ixix < RowsCount - 1; ixix++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ixix].Value))
                    {
                        if (dataGridView1.Rows[ixix].Visible)
                        {
                            Selected_List_Index.Add(Int64.Parse(dataGridView1["IM_Id", ixix].Value.ToString()));
                        }
                    }
                    else
                    {
                        if (dataGridView1.Rows[ixix].Visible)
                        {
                            GvId = Convert.ToInt64(dataGridView1["IM_Id", ixix].Value.ToString());
                        }
                    }
                }

                // Unlike Invoice_List, any state other than rbtnWithAdd checked gives 'N'.
                Char whAddType = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    whAddType = 'Y';
                }
                else
                {
                    whAddType = 'N';
                }

                Int32 counter = Selected_List_Index.Count;
                // Each selected id is inserted by its own call, in grid order, before the report
                // opens.
                if (counter > 0)
                {
                    for (ixix = 0; ixix < counter; ixix++)
                    {
                        Int64 invoiceId = Convert.ToInt64(Selected_List_Index[ixix].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(invoiceId, whAddType);
                    }
                    ReportName = "InvoiceD.Rpt";
                    ABM_6.Reports.Master.rptViewerCustomer cpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    cpt.ReportName = ReportName.ToString();
                    cpt.ReportPath = Program.oGlobal.RptPath;
                    cpt.ParameterFieldCount = 3;
                    cpt.item[0] = Program.oGlobal.MacId.ToString();
                    cpt.Show();
                    chkSelectAll.Checked = false;

                    // Unticks every row, the last included, after the report window opens.
                    for (ixix = 0; ixix < dataGridView1.Rows.Count; ixix++)
                    {
                        dataGridView1[0, ixix].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "Message",  MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking the box switches the period to "MONTHWISE" before the reload. Unticking
                // only reloads and leaves the period as it is.
                if (chkshowLastyer.Checked)
                {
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
        /// Prints AgentDueListNew.rpt for the ticked invoices. It calls the same insert as the
        /// supplier due list, but SuppId and CustId stay 0, so only the period, the invoice ids and
        /// alstAgent.SelId vary.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                Int64 CustId = 0, SuppId = 0;
                String CustMacGrpNoType = "";

                String sInvoiceIds;
                Int32 Count_inv = 0;

                sInvoiceIds = Get_Selected_Invoices(ref Count_inv);

                if (sInvoiceIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                Int32 pk;
                pk = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                long Agentid=0;
                if (alstAgent.SelId > 0)
                {
                    Agentid = alstAgent.SelId;
                }
                    Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(SuppId, CustId, CustMacGrpNoType, "IS", amPeriod.FromDate, amPeriod.ToDate, sInvoiceIds, (Int64)alstAgent.SelId);


                ABM_6.Reports.Master.rptViewerCustomer cpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    
                cpt.ReportName = "AgentDueListNew.rpt";

                cpt.ReportPath = Program.oGlobal.RptPath;
                cpt.ParameterFieldCount = 3;
                cpt.item[0] = Program.oGlobal.MacId.ToString();
                cpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the detail list for the ticked invoices. It first refuses the whole print if any
        /// ticked, visible row is a "reference" row, then requires at least one selection before
        /// the delete and insert.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 RowsCount = dataGridView1.Rows.Count;
                List<Int64> Selected_List_Index = new List<Int64>();
                DataGridViewRow row = dataGridView1.CurrentRow;
                intRow = row.Index;
                String ix2;
                Int32 Count = 0;
                Int32 ix = 0;
                // Unlike Print_Report, this scan includes the last row.
                for (ix = 0; ix < RowsCount; ix++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ix].Value))
                    {
                        if (dataGridView1.Rows[ix].Visible)
                        {
                            // The cell is read by position, so column 5 must stay the column that
                            // holds the "reference" marker. A null cell is skipped.
                            if (dataGridView1[5, ix].Value != null && dataGridView1[5, ix].Value.ToString()=="reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                ix2 = Get_Selected_Invoices(ref Count);

                // Here the selection is judged by Count, not by the returned string.
                if (Count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Int32 pk;
                pk = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                pk = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(ix2);
                ABM_6.Reports.Master.rptViewerCustomer cpt = new ABM_6.Reports.Master.rptViewerCustomer();
                // The customer party wins over the supplier party, and with neither set the
                // general file is used. The same name is also stored in the ReportName field.
                if (alstCustParty.SelId > 0)
                {
                    cpt.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    cpt.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    cpt.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }
               
                cpt.ReportPath = Program.oGlobal.RptPath;
                cpt.ParameterFieldCount = 3;
                 string []xx=new   string[10];
                xx[0] = Program.oGlobal.MacId.ToString();
                 cpt.item[0] = Program.oGlobal.MacId.ToString();

                cpt.Show();


                // The row count is read again after the viewer opens, and every row, the last
                // included, is unticked.
                int RowsCount2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (ix = 0; ix < RowsCount2; ix++)
                {
                    dataGridView1[0, ix].Value = 0;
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
