/*
 * Handles the events of the agency invoice list form: filter controls reload the invoice grid
 * through Fill_InviceGridView, and the print button dispatches on the cmbPrintList text to one of
 * several report builders. The report builders here clear the report rows with
 * Program.ObjInvoiceDL, insert rows for the checked grid invoices (column 0 holds 1 or 0), and
 * then open rptViewerCustomer with a report file name, Program.oGlobal.RptPath and MacId as
 * item[0]. Several handlers skip the grid's last row as a non-data row. The fields intRow, GvId,
 * dt, FilterFlag and ReportName carry state between these handlers and the rest of the class.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using ABM6_Voucher;
using AmisysPeriodL;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldList : Form
    {
        //Variable Declaration

        #region Event

        private void btnDueList_Click(object sender, EventArgs e)
        {
            // Builds the customer due list. It needs at least one checked invoice, fills the
            // report rows for the chosen customer and supplier with code "IC", and opens
            // CustomerDueListNew.rpt. btnPrint_Click also calls this handler directly for
            // "Cust-DueList".
            try
            {
                // strRow_Id stays empty and is passed to the insert call as an empty string.
                string strRow_Id = "";
                long CustId = 0;
                long SuppId = 0;
                string strvalue = "";
                int totaCnt = 0;
                //--------------------------------------------//
                strvalue = Get_Selected_Invoices(ref totaCnt);

                // Get_Selected_Invoices returns the checked invoices as one string and their count
                // through totaCnt. Here only an empty string counts as nothing selected, and the
                // method stops before the report rows are touched.
                if (strvalue == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                //-----------------------------------------//
                int retVal1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Each party id takes the "Party" list first and falls back to the second list.
                // With alstSupplierParty at 12 and alstSupplier1 at 7, SuppId is 12; with neither
                // above 0, the id stays 0.
                if (alstSupplierParty.SelId > 0)
                {
                    SuppId = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    SuppId = alstSupplier1.SelId;
                }
                if (alstCustParty.SelId > 0)
                {
                    CustId = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    CustId = alstCustomer.SelId;
                }

                // The customer id goes first and the supplier id second; btnSuppDueList_Click
                // passes them in the reverse order. The period bounds come from amPeriod.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(CustId, SuppId, strRow_Id, "IC", amPeriod.FromDate, amPeriod.ToDate, strvalue, alstAgent.SelId);
                // The viewer is created only after the delete and insert calls have returned.
                Reports.Master.rptViewerCustomer crview = new Reports.Master.rptViewerCustomer();
                crview.ReportName = "CustomerDueListNew.rpt";
                crview.ReportPath = Program.oGlobal.RptPath;
                // item[0] carries Program.oGlobal.MacId; the other slots of the three-parameter
                // count are not set here.
                crview.ParameterFieldCount = 3;
                crview.item[0] = Program.oGlobal.MacId.ToString();
                crview.Show();
            }
            catch (Exception ex)
            {
                // This catch block repeats through the file. It builds a message from the form
                // name, the running method's name, the exception message and its source, shows it
                // in a box and writes it to the exception log, so the exception is reported rather
                // than rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills the report rows for the checked invoices through Insert_Data_In_RptInvoiceAgency
        /// and picks the report file from cmbPrintList.Text. btnPrint_Click calls it for
        /// "InvoiceList", "Coverting Letter", "Agentwise List" and "Transport", after running its
        /// own checks for the last three.
        /// </summary>
        public void Invoice_List()
        {
            try
            {
                int num = dataGridView1.Rows.Count;
                string RptName = "";
                List<long> Invids = new List<long>();
                DataGridViewRow dgr = new DataGridViewRow();

                string strvalue = "";
                int totaCnt = 0;
                //--------------------------------------------//
                strvalue = Get_Selected_Invoices(ref totaCnt);

                // Stops with a message when no invoice is checked, before the report rows are
                // cleared.
                if (strvalue == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                //-----------------------------------------//
                int retVal1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;



                // Address starts as 'Y'. The "without" button is tested last and wins, and if
                // neither button is checked the value stays 'Y'.
                char Address = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    Address = 'Y';
                }
                if (rbtnWithoutAdd.Checked)
                {
                    Address = 'N';
                }

                //Check what type of party is selected.
                string PartyType = "";
                // These tests do not exclude each other, and each later match overwrites
                // PartyType. The precedence is therefore alstSupplier1, then alstSupplierParty,
                // then alstCustParty, then alstCustomer. For example, alstCustomer at 5 with
                // alstSupplier1 at 9 gives "SP". With none selected, PartyType stays empty.
                if (alstCustomer.SelId > 0)
                {
                    PartyType = "CP";
                }
                if (alstCustParty.SelId > 0)
                {
                    PartyType = "CM";
                }
                if (alstSupplierParty.SelId > 0)
                {
                    PartyType = "SM";
                }
                if (alstSupplier1.SelId > 0)
                {
                    PartyType = "SP";
                }


                //Call SP Here
                retVal1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceAgency(strvalue, FromDate, ToDate, Address, "", PartyType);

                // The report file follows the print list text. Any other text would leave RptName
                // empty, but btnPrint_Click reaches this method only with one of these four.
                if (cmbPrintList.Text == "InvoiceList")
                {
                    RptName = "InvoiceAgencyList.Rpt";
                    // With no party selected at all, the general InvoiceAgencyList.Rpt is kept.
                    if (alstCustParty.SelId != 0 || alstSupplierParty.SelId != 0 || alstCustomer.SelId != 0 || alstSupplier1.SelId != 0)
                    {
                        // Because && binds tighter than ||, this reads as: alstCustParty set, or
                        // alstCustomer set with both supplier lists empty. The supplier test below
                        // runs afterwards, so with alstCustParty at 3 and alstSupplierParty at 4,
                        // the customer name is set first and then replaced by
                        // InvoiceAgencyListSupp.Rpt.
                        if (alstCustParty.SelId != 0 || alstCustomer.SelId != 0 && alstSupplierParty.SelId == 0 && alstSupplier1.SelId == 0)
                        {
                            RptName = "InvoiceAgencyListCust.Rpt";
                        }
                        // The same grouping applies: alstSupplierParty set, or alstSupplier1 set
                        // with both customer lists empty.
                        if (alstSupplierParty.SelId != 0 || alstSupplier1.SelId != 0 && alstCustParty.SelId == 0 && alstCustomer.SelId == 0)
                        {
                            RptName = "InvoiceAgencyListSupp.Rpt";
                        }
                    }
                }
                else if (cmbPrintList.Text == "Coverting Letter")
                {
                    RptName = "Coverting Letter.rpt";
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    RptName = "LetterForLR.rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    RptName = "TransportStatementList.rpt";
                }
                Reports.Master.rptViewerCustomer crview = new Reports.Master.rptViewerCustomer();
                crview.ReportName = RptName.ToString();
                crview.ReportPath = Program.oGlobal.RptPath;
                crview.ParameterFieldCount = 3;
                crview.item[0] = Program.oGlobal.MacId.ToString();
                crview.Show();


                // Setting Checked in code does not raise the Click event that chkSelectAll_Click
                // handles. This loop therefore clears every checkbox cell itself, the last row
                // included, so the next print starts from an empty selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Supplier due list. It follows btnDueList_Click but uses code "IS" and
        /// SuppDueListNew.rpt, and passes the supplier id before the customer id. btnPrint_Click
        /// calls it for "Supp-DueList".
        /// </summary>
        private void btnSuppDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strRow_Id = "";
                long CustId1 = 0;
                long SuppId1 = 0;
                string strvalue = "";
                int totaCnt = 0;
                //--------------------------------------------//
                strvalue = Get_Selected_Invoices(ref totaCnt);

                if (strvalue == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                //-----------------------------------------//

                int retVal1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Same precedence as the customer due list: the "Party" list first, then the
                // second list, otherwise 0.
                if (alstSupplierParty.SelId > 0)
                {
                    SuppId1 = alstSupplierParty.SelId;
                }
                else if (alstSupplier1.SelId > 0)
                {
                    SuppId1 = alstSupplier1.SelId;
                }
                if (alstCustParty.SelId > 0)
                {
                    CustId1 = alstCustParty.SelId;
                }
                else if (alstCustomer.SelId > 0)
                {
                    CustId1 = alstCustomer.SelId;
                }

                // The argument order here is supplier id first, customer id second.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(SuppId1, CustId1, strRow_Id, "IS", amPeriod.FromDate, amPeriod.ToDate, strvalue, alstAgent.SelId);

                Reports.Master.rptViewerCustomer crview = new Reports.Master.rptViewerCustomer();
                crview.ReportName = "SuppDueListNew.rpt";
                crview.ReportPath = Program.oGlobal.RptPath;
                crview.ParameterFieldCount = 3;
                crview.item[0] = Program.oGlobal.MacId.ToString();
                crview.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Methods

        #region Private Methods
        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// City picker. It builds a list dialog from the keywords returned by FillList(2), shows it
        /// modally beside gbWork, and copies the chosen item's text into txtCity.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem MyAmisysItem;
                MDI.frmList frmSearch = new MDI.frmList();
                frmSearch.strKeyCode = "City";
                frmSearch.Text = "City";
                frmSearch.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. Pressing one seeds the dialog's
                // InputText with the key name, such as "M"; any other key opens the dialog with no
                // starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmSearch.InputText = e.KeyCode.ToString();
                }
                //Get All Keywords 
                List<ABM6_Item.Keyword> keylst = new List<ABM6_Item.Keyword>();
                keylst = Program.ObjKeywordDL.FillList(2);

                //Convert KeyWord to AmisysItem
                List<AmisysItem> Itemlst = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                // GrpNo__Z_GrpNo fields, in the order FillList returned them.
                for (int i = 0; i < keylst.Count; i++)
                {
                    Itemlst.Add(new AmisysItem(keylst[i].KeyValue__Z_KeyValue, keylst[i].GrpNo__Z_GrpNo));
                }

                frmSearch.Myitems = Itemlst;
                // The dialog sits 680 to the right of gbWork's left edge and 35 above its top,
                // with a size of 300 by 350.
                frmSearch.X_Axis = this.gbWork.Location.X + 680;
                frmSearch.Y_Axis = this.gbWork.Location.Y - 35;
                frmSearch.W_Width = 300;
                frmSearch.H_Height = 350;
                frmSearch.ShowDialog();
                // ShowDialog blocks until the dialog closes, so SelItem is read only after the
                // user has chosen.
                MyAmisysItem = frmSearch.SelItem;
                frmSearch.Dispose();
                // Writing txtCity.Text raises txtCity_TextChanged, which reloads the grid.
                // SendKeys then sends Tab to move focus to the next control.
                this.txtCity.Text = MyAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        private void frmInvoiceAgencyFoldList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter; pressing it reloads the grid with the current filters.
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace (8) and a single decimal point. Once the text already holds a
        /// '.', another '.' is dropped: for "12.5" a typed '.' sets Handled to true, while for "12"
        /// it is let through. The test looks at the whole text, so a '.' is refused even when the
        /// existing one is selected for replacement.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation, so they accept the same decimal
                // input.
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes 1 or 0 into column 0 of every row except the last, which several handlers here
        /// skip as a non-data row. Convert.ToBoolean later reads 1 as checked and 0 as unchecked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int num = dataGridView1.Rows.Count;
                    for (int i = 0; i < num - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int num = dataGridView1.Rows.Count;
                    for (int i = 0; i < num - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            // Reloads the grid on every change to the transport text, so each keystroke runs a
            // full refresh.
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print dispatcher. It records the current row index in intRow, then runs the builder
        /// whose label matches cmbPrintList.Text exactly. Text that matches none of the labels does
        /// nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;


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
                    // A covering letter needs a customer from either customer list. The check uses
                    // the displayed SelText, and it must pass before Invoice_List runs.
                    if (alstCustomer.SelText == "" && alstCustParty.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstCustParty.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    // An agent-wise list is refused while no agent text is shown.
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        alstAgent.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    // The transport report needs text in txtTransport, which also filters the grid
                    // through txtTransport_TextChanged.
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtTransport.Focus();
                        return;
                    }
                    Invoice_List();
                }
                else if (cmbPrintList.Text == "Supp-DueList")
                {
                    // The due-list handlers are invoked directly, with this button's sender and
                    // event arguments.
                    this.btnSuppDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Cust-DueList")
                {
                    this.btnDueList_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Agent-dueList")
                {
                    this.AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                {
                    this.Print_BillPaymentDetails();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // The combo boxes reload the grid only while FilterFlag is "T". Any other value
                // leaves the grid as it is, so changes made while the flag is off do not reload
                // it.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Re-applies Set_Color_CalculateTotal after a header click. This handler has no try
            // block, so it does not catch exceptions raised in that call.
            Set_Color_CalculateTotal();
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, the placeholder text goes back in and the
                // grid is rebound to a new DataView over dt, which shows all its rows again.
                // Setting the placeholder raises txtSerch_TextChanged, which skips the search
                // because the text matches; both handlers must use exactly the same string.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The search runs only on real input. The placeholder string is ignored, so restoring
            // it does not filter the grid.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

       

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace, with no decimal point.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the commission editor for exactly one invoice. When Program.oGlobal.CurrentRowFlag
        /// is "T", the id comes from the checked rows; otherwise it comes from the current row.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int rCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload returns the checked count in rCount and sets GvId. With 0
                    // checked rows, or 2 or more, the method warns, clears every checkbox, puts
                    // the current cell in column 0 of the current row and returns.
                    Get_Selected_Invoices(ref rCount, ref GvId);
                    if (rCount > 1 || rCount == 0)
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
                    // With no current row, or on the last grid row, there is nothing to edit and
                    // the method returns. Otherwise GvId is parsed from the row's IM_Id cell.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                // The editor is modal, so the grid reload and checkbox reset below run only after
                // it closes. SaveFlag "Edit" and Flag "N" are passed as fixed values.
                frmUpdateCommForAgency objfrmUpdateCommForAgency = new frmUpdateCommForAgency();
                objfrmUpdateCommForAgency.SaveFlag = "Edit";
                objfrmUpdateCommForAgency.Flag = "N";
                objfrmUpdateCommForAgency.ItemId = Convert.ToInt64(GvId);
                objfrmUpdateCommForAgency.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the double-clicked row and ignores the last row. It
        /// copies the id, reference number, date, customer and supplier names, bill amount and
        /// invoice number from the named columns.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction objfrmTranaction = new frmTranaction();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                int i = dgr.Index;
                if (dataGridView1.Rows.Count - 1 == i)
                {
                    return;
                }
                // The columns IM_Id, IM_CustRefNo, Im_Date, CustomerName, SupplierName, IM_BillAmt
                // and IM_InvoiceNo must exist in the grid. A missing column, or a null cell value,
                // throws and ends in the catch block.
                long Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                objfrmTranaction.Id = Id;
                objfrmTranaction.InvoiceNum = dataGridView1["IM_CustRefNo", i].Value.ToString();
                objfrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["Im_Date", i].Value.ToString());
                objfrmTranaction.AccName = dataGridView1["CustomerName", i].Value.ToString();
                objfrmTranaction.AccName2 = dataGridView1["SupplierName", i].Value.ToString();
                objfrmTranaction.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                objfrmTranaction.EntNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                // Fixed values tell the dialog which table, type and section to use.
                objfrmTranaction.TableName = "invoice_transaction";
                objfrmTranaction.TypeFlag = "Agency";
                objfrmTranaction.SectionName = "SalesInvoiceTransactionList";
                objfrmTranaction.StartPosition = FormStartPosition.CenterParent;
                objfrmTranaction.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the city text reloads the grid, including the change made by the
                // city picker.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice document for each checked, visible row. The report rows are cleared
        /// before the selection is checked, so even an empty selection leaves them cleared.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //-----------------------------------------//
                //get Current Row of gridview
                int num = dataGridView1.Rows.Count;
                List<long> Invids = new List<long>();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                // Scans every row but the last. Checked, visible rows go into Invids; checked rows
                // hidden by a filter are left out. Each visible unchecked row writes its id into
                // GvId, so afterwards GvId holds the id of the last such row. For example, rows 0
                // to 3 with rows 0 and 2 checked give Invids the ids of rows 0 and 2, and GvId the
                // id of row 3.
                for (int i = 0; i < num - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Invids.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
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
                // Here the flag is 'N' whenever rbtnWithAdd is not checked. In Invoice_List, by
                // contrast, it stays 'Y' when neither button is checked.
                char Address = 'Y';
                if (rbtnWithAdd.Checked)
                {
                    Address = 'Y';

                }
                else
                {
                    Address = 'N';
                }
                //-----------------------------------------//
                int cnt = Invids.Count;
                if (cnt > 0)
                {
                    // Makes one insert call per selected id, in grid order, each with the same
                    // address flag. The viewer opens only after all of them.
                    for (int i = 0; i < cnt; i++)
                    {
                        long GvIds = Convert.ToInt64(Invids[i].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(GvIds, Address);
                    }
                    // ReportName is a field, so the chosen name stays on the form after this
                    // method returns.
                    ReportName = "InvoiceD.Rpt";
                    Reports.Master.rptViewerCustomer crview = new Reports.Master.rptViewerCustomer();
                    crview.ReportName = ReportName.ToString();
                    crview.ReportPath = Program.oGlobal.RptPath;
                    crview.ParameterFieldCount = 3;
                    crview.item[0] = Program.oGlobal.MacId.ToString();
                    crview.Show();

                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Private Methods

        /// <summary>
        /// Checking the box switches amPeriod to "MONTHWISE". Unchecking leaves the period as it
        /// is, and the grid reloads in both cases.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Agent due list. It needs a checked invoice, fills the report rows with both party ids at
        /// 0, code "IS" and the agent id, and opens AgentDueListNew.rpt. btnPrint_Click calls it
        /// for "Agent-dueList".
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                string strRow_Id = "";
                long CustId1 = 0;
                long SuppId1 = 0;
                string strvalue = "";
                int totaCnt = 0;
                //--------------------------------------------//
                strvalue = Get_Selected_Invoices(ref totaCnt);

                if (strvalue == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                //-----------------------------------------//
                int retVal1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                long AgentId = 0;
                if (alstAgent.SelId > 0)
                {
                    AgentId = alstAgent.SelId;
                }
                
                // The customer and supplier ids go in as 0, and the agent id is alstAgent.SelId as
                // read here.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(CustId1, SuppId1, strRow_Id, "IS", amPeriod.FromDate, amPeriod.ToDate, strvalue,alstAgent.SelId);
                Reports.Master.rptViewerCustomer crview = new Reports.Master.rptViewerCustomer();
                crview.ReportName = "AgentDueListNew.rpt";
                crview.ReportPath = Program.oGlobal.RptPath;
                crview.ParameterFieldCount = 3;
                crview.item[0] = Program.oGlobal.MacId.ToString();
                crview.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Detail list. It refuses the whole print if any checked, visible row has "reference" in
        /// column 5. Otherwise it fills detail rows for the checked invoices and picks a report
        /// variant by party.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                //Check Any reference invoice if selected than return back
                int num = dataGridView1.Rows.Count;
                List<long> Invids = new List<long>();
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                string strvalue = "";
                // Unlike the select-all loop, this scan includes the last row. A null column 5
                // cell is passed over.
                for (int i = 0; i < num; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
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
                //------------------------------------------//
                int totaCnt = 0;
                //--------------------------------------------//
                strvalue = Get_Selected_Invoices(ref totaCnt);

                // Here the count, not the string, decides whether anything is selected. A count of
                // 0 or less stops with a warning before the report rows are cleared.
                if (totaCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //-----------------------------------------//
                int retVal1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                retVal1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(strvalue);


                Reports.Master.rptViewerCustomer crview = new Reports.Master.rptViewerCustomer();
                // Only alstCustParty and alstSupplierParty choose the variant, with the customer
                // list tested first; alstCustomer and alstSupplier1 have no effect here. The
                // viewer and the ReportName field receive the same name.
                if (alstCustParty.SelId > 0)
                {
                    crview.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty.SelId > 0)
                {
                    crview.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {
                    crview.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }

                crview.ReportPath = Program.oGlobal.RptPath;
                crview.ParameterFieldCount = 3;
                string[] k = new string[10];
                k[0] = Program.oGlobal.MacId.ToString();
                crview.item[0] = Program.oGlobal.MacId.ToString();
                crview.Show();

                // The reset covers every row, so the last row's checkbox is cleared too.
                int vvalue = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < vvalue; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
