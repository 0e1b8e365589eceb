/*
 * Handles the filter inputs, print choices and SMS sending of the invoice agency list form, all
 * working off dataGridView1, whose column 0 holds the row tick and whose IM_Id column holds the
 * invoice id. Filter controls reload the grid through Fill_InviceGridView; the combo handlers do
 * so only while FilterFlag is "T". The two print buttons dispatch on cmbPrintList.Text, and each
 * print routine shown here clears a report table, stages the chosen invoices into it, then opens
 * rptViewerCustomer with a report name, RptPath and MacId. The SMS methods fill '@' tokens in a
 * template for each ticked invoice and pass the text to Send_Message.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using ABM_6.Reports.Master;

using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Reference;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList : Form
    {
        // its fields and controls are declared in Forms/Invoice/frmInvoiceAgencyNKAList.cs

        #region ~:::: FILLTER DESIGN ::::~
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPressValidation receives txtAmountFrom by ref, and txtAmountTo below goes
                // through the same helper, so both amount bounds follow one key rule.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception err)
            {
                // Every catch in this file builds the same text: form name, the running method's
                // name taken through reflection, the exception message and its Source. The text is
                // shown to the user and then written to the exception log, and the handler does
                // not rethrow.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Writes 1 or 0 into column 0 to match the header box. Because the loop stops at
        /// Rows.Count - 1, the last grid row is never touched; with 5 rows, indexes 0 to 3 are set.
        /// The else-if test is always true when it is reached, since Checked is a bool.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    Int32 NumberOfRows = dataGridView1.Rows.Count;

                    for (int i = 0; i < NumberOfRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    Int32 NumberOfRows = dataGridView1.Rows.Count;

                    for (int i = 0; i < NumberOfRows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Reloads the grid on each text change without the FilterFlag check that the combo
        /// handlers use, so each typed character causes a reload.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion ~:::: FILLTER DESIGN ::::~

        /// <summary>
        /// Dispatches on the exact text of cmbPrintList, and text that matches no branch does
        /// nothing. "Invoice", "InvoiceListDetail", "Agent-dueList" and "Bills &amp; Payments" call
        /// a print routine. The customer, agent and transport entries check that their input is
        /// filled in, and if it is not they warn and move focus.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
           
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // When the grid has no current row, CurrentRow is null and reading Index throws.
                // The catch below then reports the error and nothing prints. intRow is a form
                // field that the other routines also set.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                if (cmbPrintList.Text == "Invoice")
                {
                    Print_Report();
                }
                
                else if (cmbPrintList.Text == "InvoiceList")
                {
                }
                else if (cmbPrintList.Text == "InvoiceListDetail")
                {
                    Print_InvoiceListdetail();
                }
                else  if (cmbPrintList.Text == "Coverting Letter" || cmbPrintList.Text == "Coverting Letter1")
                {
                    // Either customer picker is enough. The warning appears only when both have an
                    // empty SelText, and focus then goes to alstCustParty1.
                    if (alstCustomer1.SelText == "" && alstCustParty1.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty1.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Agentwise List")
                {
                    if (alstAgent.SelText == "")
                    {
                        MessageBox.Show("select agent name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstAgent.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("select Transport name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtTransport.Focus();
                        return;
                    }
                }
                else if(cmbPrintList.Text == "Agent-dueList")
                {
                    // On this button "Agent-dueList" runs AgentDueList. That routine reads the
                    // ticked invoices and does not check alstAgent first.
                    AgentDueList();
                }
                else if (cmbPrintList.Text == "Bills & Payments")
                    Print_BillPaymentDetails();
                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        #region ~Filter Supporters ~

        /// <summary>
        /// Reloads only while FilterFlag is "T"; with any other value, a new selection leaves the
        /// grid unchanged. CmbUser_SelectedIndexChanged below follows the same rule.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

       
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

            // Text equal to the placeholder is skipped. This matters because txtSerch_Leave writes
            // that placeholder back, and the assignment raises this event again. Unlike its
            // neighbours, this handler has no try/catch around the search.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }

        }
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // When the box is left empty, the placeholder is restored and the grid is
                    // rebound to a new DataView over dt. That DataView has no row filter, so every
                    // row of dt is shown again.
                    txtSerch.Text = "type what you looking";

                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Only '0' to '9' and backspace (char 8) are accepted. For example, '7' and
                // backspace are kept, while '.', '-' and letters are swallowed by setting Handled
                // to true.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion ~Filter Supporters ~

        
        
        /// <summary>
        /// Opens the commission editor for a single invoice. Program.oGlobal.CurrentRowFlag chooses
        /// where that invoice comes from: "T" means the ticked boxes, of which exactly one must be
        /// set, and any other value means the grid's current row. GvId carries the chosen IM_Id to
        /// the dialog.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices receives Cnt and GvId by ref. The check that follows
                    // needs Cnt to come back as exactly 1, so zero ticks or several ticks end in a
                    // warning.
                    Get_Selected_Invoices(ref Cnt, ref GvId);

                    if (Cnt > 1 || Cnt == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);

                        //Unselect the selected CheckBox
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        // After all ticks are cleared, including the last row's, focus returns to
                        // the grid and the current cell moves to column 0 of the same row.
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell
                      = dataGridView1[0, dataGridView1.CurrentRow.Index];


                        return;
                    }
                }
                else
                {

                    // With no current row there is nothing to edit, so the handler returns without
                    // a message.
                    if (dataGridView1.CurrentRow == null)
                    {

                        return;
                    }


                    // The last grid row is treated as holding no invoice, and the handler returns
                    // when it is current. Any other row supplies its IM_Id parsed as a long; for
                    // example, a cell showing "1042" gives GvId 1042.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {

                        return;
                    }

                }



                // The editor is set up with SaveFlag "Edit", Flag "N" and ItemId taken from GvId
                // before it is shown.
                frmUpdateCommForAgency oComm = new ABM_6.Forms.Invoice.frmUpdateCommForAgency();
               
                oComm.SaveFlag = "Edit";
                oComm.Flag = "N";

                
                oComm.ItemId = Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks until the editor closes, so the reload and untick steps below
                // run only after the editor is done.
                oComm.ShowDialog();
               


                // After the dialog closes, the grid is reloaded, the header box is cleared and
                // column 0 of every row is reset to 0.
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                //Unselect the selected CheckBox
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region DataGrid Operation

     
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        #region ~ Other Filter ~

        /// <summary>
        /// Like the transport box, this reloads the grid on every change without checking
        /// FilterFlag.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }



        #endregion ~ Other Filter ~

       

        #region ~ Print ~

       
        /// <summary>
        /// Prints the ticked, visible invoices with InvoiceD.Rpt. The steps run in order: clear the
        /// report table with Delete_rpt_invoice(0L), gather IM_Id from rows that are both ticked
        /// and visible, stage each id with the address choice, then open the viewer. The clear runs
        /// before the count check, so it happens even when nothing is printed.
        /// </summary>
        private void Print_Report()
        {
            try
            {

                int _result=Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                Int32 NumberOfRows = dataGridView1.Rows.Count;
                List<long> Ids = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // A null CurrentRow throws here, before any row is read.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // As in chkSelectAll_Click, the loop stops before the last row. Ticked rows whose
                // Visible is false are not gathered.
                for (int i = 0; i < NumberOfRows - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                       
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                //IM_Id
                                Ids.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                               
                            }

                    }
                    else
                    {
                        // GvId is overwritten for each visible unticked row, so after the loop it
                        // holds the IM_Id of the last such row scanned.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }

                    }
                }

                // IsWithAdd becomes 'Y' when rbtnWithAdd is checked and 'N' otherwise, so the
                // initial 'Y' is always replaced. The same character is passed for every staged
                // invoice.
                char IsWithAdd ='Y';
                if (rbtnWithAdd.Checked)
                {
                    IsWithAdd = 'Y';
                }
                else
                {
                    IsWithAdd = 'N';
                }
                int Cnt = Ids.Count;
                if (Cnt > 0)
                {
                    for (int i = 0; i < Cnt; i++)
                    {
                        // Each id is staged by its own call, so three ticked invoices make three
                        // inserts before the viewer opens.
                        long Id = Convert.ToInt64( Ids[i].ToString());
                        Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, IsWithAdd);
                    }
                    ReportName = "InvoiceD.Rpt";


                    // The viewer receives the report name, Program.oGlobal.RptPath as ReportPath
                    // and Program.oGlobal.MacId as item[0], with ParameterFieldCount set to 3. The
                    // ticks are cleared as soon as Show returns.
                    rptViewerCustomer objReport = new rptViewerCustomer();
                    objReport.ReportName = ReportName.ToString();
                    objReport.ReportPath = Program.oGlobal.RptPath;
                    objReport.ParameterFieldCount = 3;
                    objReport.item[0] = Program.oGlobal.MacId.ToString();
                    objReport.Show();
                   
                    chkSelectAll.Checked = false;

                    //Unselect the selected CheckBox
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    // With no qualifying row, only this message appears and focus goes to the
                    // grid. The ticks are left as they are.
                    MessageBox.Show("select Record To Print", "Message", MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }

        }

        #endregion ~ Print ~

        /// <summary>
        /// Checking the box sets amPeriod.Period to "MONTHWISE" before the reload. Unchecking it
        /// reloads with whatever period is currently set, because nothing resets the period here.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try { 
            if(chkshowLastyer.Checked)
            {
                amPeriod.Period = "MONTHWISE";
            }
            Fill_InviceGridView();
            } catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #region --AgentDueList--
        /// <summary>
        /// Prints the agent due list for the ticked invoices. Get_Selected_Invoices(ref _I) returns
        /// their ids as a single string, and an empty string stops the print with a message. The
        /// report table is then cleared and filled through Insert_AgencyDueData_In_RptInvoice
        /// before AgentDueListNew.rpt opens.
        /// </summary>
        public void AgentDueList()
        {
            try
            {
                string _Filter = ""; 

                long _AgentId=0;
                long _SlId = 0;
                string _ids = "";
                int _I = 0;

                _ids = Get_Selected_Invoices(ref _I);

                if (_ids == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                // Clearing happens only after the selection check passes, so an empty selection
                // leaves the table as it was.
                int _result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The agent and SL ids are passed as 0 and the filter as "". The agent chosen in
                // alstAgent goes as the last argument, and the period bounds come from amPeriod.
                Program.ObjInvoiceDL.Insert_AgencyDueData_In_RptInvoice(_AgentId, _SlId, _Filter, "IS", amPeriod.FromDate, amPeriod.ToDate, _ids, (long)alstAgent.SelId);
      
                // Unlike the other print routines here, this one leaves the row ticks in place
                // after showing the report.
                rptViewerCustomer objReport = new rptViewerCustomer();


                objReport.ReportName = "AgentDueListNew.rpt";


                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;

                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        #endregion

        /// <summary>
        /// Prints detail lines for the ticked invoices. A first pass scans every row, the last one
        /// included, and stops the whole print if any ticked, visible row has "reference" in column
        /// 5. Only after that pass are the ids gathered, the table cleared and filled by
        /// Insert_Data_In_RptInvoice_DetailsAgency, and a report chosen.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 NumberOfRows = dataGridView1.Rows.Count;
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string _ids = "";
                int _I = 0;

                int i;
                for (i = 0; i < NumberOfRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A null cell in column 5 is skipped. The comparison is exact and
                            // case-sensitive, so "Reference" does not block the print.
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                                    return;
                                }

                            }

                        }

                    }
                }


                _ids = Get_Selected_Invoices(ref _I);

               

                // _I carries the count from the helper. Below 1 the user is warned, and nothing is
                // cleared or staged.
                if (!(_I > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
                    return;

                }


                int _result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                _result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_DetailsAgency(_ids);

                rptViewerCustomer objReport = new rptViewerCustomer();
                // A customer party (SelId not "0") takes precedence over a supplier party, and
                // with neither chosen the plain list is used. For example, with both chosen the
                // report is InvoiceListDetailCustWise.rpt. The ReportName field is set to the same
                // name.
                if (alstCustParty1.SelId != "0")
                {
                    objReport.ReportName = "InvoiceListDetailCustWise.rpt";
                    ReportName = "InvoiceListDetailCustWise.rpt";
                }
                else if (alstSupplierParty1.SelId != "0")
                {
                    objReport.ReportName = "InvoiceListDetailSuppWise.rpt";
                    ReportName = "InvoiceListDetailSuppWise.rpt";
                }
                else
                {

                    objReport.ReportName = "InvoiceListDetail.rpt";
                    ReportName = "InvoiceListDetail.rpt";
                }


                objReport.ReportPath = Program.oGlobal.RptPath;
                objReport.ParameterFieldCount = 3;

                objReport.item[0] = Program.oGlobal.MacId.ToString();
                objReport.Show();

                // After the report opens, the header box is cleared and every row's tick is reset,
                // the last row included.
                int RowCnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                //Unselect the selected CheckBox
                for (int I = 0; I < RowCnt; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion DataGrid Operation

        #region "96/SMS Send"

        /// <summary>
        /// A second dispatcher over cmbPrintList.Text that calls the newer print methods. The
        /// customer, agent and transport entries check their input and then share Invoice_ListNew.
        /// Some entries exist only here, such as "InvoiceNew", "Supp-DueList" and "Cust-dueList".
        /// The same text can map to different routines on the two buttons: "Agent-dueList" runs
        /// Print_AgentDueList here but AgentDueList on btnPrint.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string ss = cmbPrintList.Text.ToString();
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
                else if (cmbPrintList.Text == "Coverting Letter"|| cmbPrintList.Text == "Coverting Letter1")
                {
                    if (alstCustomer1.SelText == "" && alstCustParty1.SelText == "")
                    {
                        MessageBox.Show("select customer name first", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstCustParty1.Focus();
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
                    Print_BillWisepayment();
                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Sends one transport SMS per ticked invoice. It joins the ticked IM_Id values into a
        /// comma list and loads the invoices with their accounts through
        /// ReadAll_SelectedCustomerNum. It then fills the template's '@' tokens with supplier,
        /// transport, LR number, LR date and company name, and passes each text and the invoice
        /// number to Send_Message. It returns false when the loop completes, and true after an
        /// empty selection, a missing mobile number or an exception.
        /// </summary>
        public bool sendSMS_LRNo(String SMSDesc)
        {

            try
            {
                bool Flag = false;



                Int32 NumberOfRows = dataGridView1.Rows.Count;

              

                string _IdS = "";
                int Cnt = 0;
                long UId;



                // Unlike Print_Report, this scan covers every row, the last one included, and does
                // not check Visible. For example, ticks on rows with IM_Id 12 and 40 build
                // "12,40,", and the trim below leaves "12,40".
                for (int i = 0; i < NumberOfRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        UId = 0;
                        UId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        _IdS = _IdS + UId.ToString() + ",";
                        Cnt++;

                    }
                }
                if (Cnt > 0)
                    _IdS = _IdS.Substring(0, _IdS.Length - 1);
                else
                {
                    _IdS = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                    // A true return here means nothing was sent.
                    return true;
                }

                List<ABM6_Account.Account> _AcclstInvoice = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> _lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (_IdS != "")
                {
                    // _AcclstInvoice is filled by ref and read with the same index j as
                    // _lstInvoice. The two lists must therefore line up one to one, and the
                    // account list must be at least as long as the invoice list.
                    _lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref _AcclstInvoice, _IdS);

                    for (int j = 0; j < _lstInvoice.Count; j++)
                    {
                        string _Desc = SMSDesc;
                        string _DescF = "";
                        string _MobileNo = "";
                        if (_AcclstInvoice[j].AccDetails.CtMob1__AD_CtMob1 != null && _AcclstInvoice[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            _MobileNo = _AcclstInvoice[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                       
                        // A missing mobile number ends the whole method, not just this invoice.
                        // Invoices earlier in the list have already gone to Send_Message, and
                        // later ones are not reached.
                        if (_MobileNo == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Flag = true;
                            return true;
                        }


                        bool Flg = _Desc.Contains("@");

                        // Each pass copies the text before the next '@' into _DescF, keeps _Desc
                        // from that '@' on, and reads the token up to the next space. Tracing
                        // "Sent on @LRDate. @Cmpname.": "Sent on " is copied, and the token
                        // "@LRDate." appends the LR date as dd-MM-yy. _Desc then becomes "
                        // @Cmpname.", which the check below turns into " ~ " plus the company
                        // name, leaving _Desc empty.
                        while (Flg == true)
                        {
                            string _F = "";

                            // An '@' token that no branch consumes is copied as it is. The known
                            // tokens each drop themselves by cutting _Desc at the following space.
                            var Ivn = _Desc.IndexOf("@");
                            _F = _Desc.Substring(0, Ivn);

                            _DescF = _DescF + _F;

                            _Desc = _Desc.Substring(Ivn);

                            var In = _Desc.IndexOf(" ");

                            if (In > 0)
                            {
                                _F = _Desc.Substring(0, In);
                                if (_F == "@SuppName")
                                {
                                    _DescF = _DescF + _lstInvoice[j].SuppName.ToString() + " ";

                                    _Desc = _Desc.Substring(In);
                                }
                                if (_F == "@trana")
                                {
                                    _DescF = _DescF + _lstInvoice[j].TransportName__IM_Transport.ToString() + " ";

                                    _Desc = _Desc.Substring(In);
                                }
                                else if (_F == "@L.R.No.")
                                {
                                    // The LR number is written with ". " after it.
                                    _DescF = _DescF + _lstInvoice[j].LRNo__IM_LRNo.ToString() + ". ";
                                    _Desc = _Desc.Substring(In);
                                }
                                else if (_F == "@LRDate.")
                                {
                                    _DescF = _DescF + _lstInvoice[j].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    _Desc = _Desc.Substring(In);
                                }
                                // This match needs _Desc to be exactly " @Cmpname." after a
                                // substitution. That means the company token must come last in the
                                // template, after a single space; any text following it prevents
                                // the match here.
                                if (_Desc == " @Cmpname.")
                                {
                                    _Desc = "";
                                    _DescF = _DescF + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // When no space remains, the rest of the text must be exactly
                                // "@Cmpname." to be replaced. Any other final token, such as
                                // "@trana" with nothing after it, falls through to the copy step
                                // below.
                                if (_Desc == "@Cmpname.")
                                {
                                    _Desc = "";
                                    _DescF = _DescF + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (_Desc.StartsWith("@"))
                            {
                                // This step keeps the loop moving. Without it, an unmatched token
                                // would leave _Desc starting with '@', and the next pass would
                                // find the same '@' again. When no space is left, Cut takes the
                                // full length, so _Desc becomes empty and the loop ends.
                                var Cut = In > 0 ? In : _Desc.Length;
                                _DescF = _DescF + _Desc.Substring(0, Cut);
                                _Desc = _Desc.Substring(Cut);
                            }
                            Flg = _Desc.Contains("@");
                        }
                        // Any text after the last token is appended once the loop ends.
                        _DescF = _DescF + _Desc;


                        // Each message carries the finished text, the account's first mobile
                        // number and the invoice number.
                        Send_Message(_DescF, _MobileNo, _lstInvoice[j].InvNo__IM_InvNo.ToString());

                    }
                }


                return Flag;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;

            }
        }

        public bool sendSMS_Due(String SMSDesc)
        {

            try
            {
                bool Flag = false;


                Int32 NumberOfRows = dataGridView1.Rows.Count;

                int j;

                string _IdS = "";
                int Cnt = 0;
                long UId;



                for (int i = 0; i < NumberOfRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        UId = 0;
                        UId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        _IdS = _IdS + UId.ToString() + ",";
                        Cnt++;

                    }
                }
                if (Cnt > 0)
                    _IdS = _IdS.Substring(0, _IdS.Length - 1);
                else
                {
                    _IdS = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> _AcclstInvoice = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> _lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (_IdS != "")
                {
                    // The comma list built above selects the invoices, and each invoice's account
                    // arrives by ref in the same position as the invoice.
                    _lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref _AcclstInvoice, _IdS);

                    for (j = 0; j < _lstInvoice.Count; j++)
                    {
                        string _Desc = SMSDesc;
                        string _DescF = "";
                        string _MobileNoF = "";


                        //get Mobile No here
                        if (_AcclstInvoice[j].AccDetails.CtMob1__AD_CtMob1 != null && _AcclstInvoice[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            _MobileNoF = _AcclstInvoice[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                       
                        // As in the LR version, this return leaves earlier invoices already sent
                        // and later ones unsent.
                        if (_MobileNoF == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Flag = true;
                            return true;
                        }


                        bool Flg = _Desc.Contains("@");

                        while (Flg == true)
                        {

                            string _F = "";

                            var Ivn = _Desc.IndexOf("@");
                            _F = _Desc.Substring(0, Ivn);

                            _DescF = _DescF + _F;

                            _Desc = _Desc.Substring(Ivn);

                            var In = _Desc.IndexOf(" ");

                            if (In > 0)
                            {
                                _F = _Desc.Substring(0, In);
                                // "@Invno" is filled from CustRefNo, while Send_Message still
                                // receives InvNo as its third argument.
                                if (_F == "@Invno")
                                {
                                    _DescF = _DescF + _lstInvoice[j].CustRefNo__IM_CustRefNo.ToString() + " ";

                                    _Desc = _Desc.Substring(In);
                                }
                                else if (_F == "@Invdate")
                                {
                                    // The date is appended without a trailing space; the space
                                    // that follows the token in the template supplies it.
                                    _DescF = _DescF + _lstInvoice[j].Date__IM_Date.ToString("dd-MM-yy");
                                    _Desc = _Desc.Substring(In);
                                }
                                else if (_F == "@invamt")
                                {
                                    _DescF = _DescF + _lstInvoice[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    _Desc = _Desc.Substring(In);
                                }
                                if (_Desc == "@Cmpname.")
                                {
                                    _Desc = "";
                                    _DescF = _DescF + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // A trailing company token is replaced on the pass after the
                                // previous token, by this branch. Tracing "@invamt @Cmpname.": the
                                // amount and a space are appended and _Desc becomes " @Cmpname.".
                                // The next pass copies the leading space, and this branch then
                                // ends the text with " ~ " plus the company name.
                                if (_Desc == "@Cmpname.")
                                {
                                    _Desc = "";
                                    _DescF = _DescF + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // As in the LR version, this copy step makes sure each pass consumes
                            // at least one token, so the loop always advances.
                            if (_Desc.StartsWith("@"))
                            {
                                var Cut = In > 0 ? In : _Desc.Length;
                                _DescF = _DescF + _Desc.Substring(0, Cut);
                                _Desc = _Desc.Substring(Cut);
                            }
                            Flg = _Desc.Contains("@");
                        }
                        _DescF = _DescF + _Desc;


                        Send_Message(_DescF, _MobileNoF, _lstInvoice[j].InvNo__IM_InvNo.ToString());

                    }
                }


                return Flag;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" +
                          "  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;

            }
        }

        #endregion "SMS"
    }
}
