/*
 * Event handlers and print routines for an invoice grid form, covering agent commission updates,
 * commission generation, search, filter refreshes and agent-wise reports. Nearly every routine
 * reads the same grid state. A row takes part only if the cell in column 0 converts to true and
 * the row is visible, and the grid's last row is left out of most loops. In the agent print
 * routines, rows whose column-1 cell has a LightYellow back colour are kept apart from the others.
 * The older print routines clear and refill a report table through Program.ObjInvoiceDL and then
 * open rptViewerCustomer with the machine id. The newer ones join the selected ids into a comma
 * list and pass it as a report parameter to rptViewer. Each handler catches its own exceptions,
 * shows them, and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ABM_6.Reports.Master;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {
        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer to every selected invoice, first in the
        /// database and then in the grid's IM_AgentCommPer cells, so the grid shows the new value
        /// without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow_06 = new DataGridViewRow();
                currentRow_06 = dataGridView1.CurrentRow;
                // The current row index is stored in the intRow field before any check. If the
                // grid has no current row, CurrentRow is null, and the exception is caught and
                // logged below.
                intRow = currentRow_06.Index;
                // Only an empty box is rejected. The value "0", which this method leaves behind
                // after a successful update, passes the check, so a second click without editing
                // writes 0 to the selected rows.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }



                string ls_RecordIds_02 = "";
                int Count_01 = 0;
                // Get_Selected_Invoices returns the id string that is passed unchanged to
                // Update_AgentComm, and it reports the number of selected rows through Count_01. A
                // count of zero or less stops here, before any dialog.
                ls_RecordIds_02 = Get_Selected_Invoices(ref Count_01);
                if (Count_01 <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Answering No leaves the database and the grid untouched.
                DialogResult ldg_Res_03 = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (ldg_Res_03)
                {
                    case DialogResult.Yes:


                        double lDblVal_04 = 0;
                        lDblVal_04 = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(ls_RecordIds_02, lDblVal_04);

                        MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops one row short of Rows.Count, so the grid's last row is
                        // never rewritten. It writes the raw text, not the parsed double, into the
                        // commission column.
                        for (int li_Row_05 = 0; li_Row_05 < (dataGridView1.Rows.Count - 1); li_Row_05++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, li_Row_05].Value))
                            {
                                if (dataGridView1.Rows[li_Row_05].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", li_Row_05].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is reset only after both the database update and the grid update
                        // have finished.
                        txtAgnetCommPer.Text = "0";




                        break;
                    case DialogResult.No:

                        break;
                }

            }
            catch (Exception Ex)
            {
                // The logged text follows the pattern "Err ~ <form name> ~  <method name>()  :
                // <message> Source : <source>". It is shown to the user first and then written to
                // the exception log, and the same pattern repeats in every handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Filters the keys typed into the commission box. Digits (48 to 57), backspace (8) and the
        /// dot (46) pass, and every other character is dropped by setting Handled.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //---allowing Numbers and dot
                if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)8) && (e.KeyChar != (char)46))
                {
                    // Setting Handled to true stops the character from reaching the text box. The
                    // filter does not limit how many dots are typed, and it does not check pasted
                    // text.
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Checks that an agent filter and at least one selected record exist and that no selected
        /// record raised the payment flag. On confirmation it opens the commission form as an MDI
        /// child of this form's parent.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow_06 = new DataGridViewRow();
                currentRow_06 = dataGridView1.CurrentRow;
                intRow = currentRow_06.Index;
                // A SelId of 0 on the agent list stops the method and moves focus to that list.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }


                string ls_RecordIds_02 = "";
                int Count_01 = 0;
                bool lBlPayment = false;
                // Get_Selected_PaidInvoices fills Count_01 and lBlPayment by ref and returns the
                // id string that is handed to the child form as strChallanId.
                ls_RecordIds_02 = Get_Selected_PaidInvoices(ref Count_01, ref lBlPayment);
                int ii = ls_RecordIds_02.Length;
                if (Count_01 <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When the helper sets lBlPayment to true, nothing is opened, even if some of the
                // selected rows passed.
                if (lBlPayment == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                DialogResult ldg_Res_03 = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (ldg_Res_03)
                {
                    case DialogResult.Yes:

                        // UpdateAFlag is set to "F" before the child form opens. The form is shown
                        // with Show, not ShowDialog, so this method returns at once while the
                        // child stays open.
                        UpdateAFlag = "F";
                        Forms.Invoice.frmAgentcommNew frm = new ABM_6.Forms.Invoice.frmAgentcommNew();
                        // DirectFlag "T", the id string and the agent id are all set before Show,
                        // so the child form has them when it loads.
                        frm.DirectFlag = "T";
                        frm.strChallanId = ls_RecordIds_02;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = MdiParent;
                        frm.Show();




                        break;
                    case DialogResult.No:

                        break;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This and the next two radio handlers all call FillGV_ByRadioButton. They are wired to
        /// Click, not CheckedChanged, so clicking a radio button that is already checked still
        /// refills the grid.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                this.FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                this.FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                this.FillGV_ByRadioButton();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints the invoice detail list for the selected visible rows. It first checks the rows,
        /// then gathers their ids, then opens rptViewer with the ids and flags as parameters, and
        /// finally clears every row checkbox.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string ls_RecIds_01 = "";
                // This count leaves out the last grid row. The first pass uses it to refuse the
                // print as soon as any selected visible row has the text "reference" in column 5.
                int li_totalrecords_05 = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < li_totalrecords_05; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int Count_13 = 0;
                // The id gathering below reads column 2 by index, unlike the agent routines, which
                // read the IM_Id column by name. Its loop runs to Rows.Count, so the last row is
                // included when it is checked.
                long[] Rec_Ids = new long[li_totalrecords_05];
                for (int li_Row_03 = 0; li_Row_03 < dataGridView1.Rows.Count; li_Row_03++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                    {
                        long lng_Id_02 = 0;
                        if (dataGridView1.Rows[li_Row_03].Visible == true)
                        {
                            // long.Parse throws if column 2 of a selected row is empty or not a
                            // whole number, and the catch block then reports it.
                            lng_Id_02 = long.Parse(dataGridView1[2, li_Row_03].Value.ToString());
                            ls_RecIds_01 = ls_RecIds_01 + lng_Id_02.ToString() + ",";
                            Rec_Ids[Count_13] = lng_Id_02; Count_13 = Count_13 + 1;
                        }
                    }
                }
                if (Count_13 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma. For example, selected ids 12 and 40 build "12," and
                // then "12,40,", which becomes "12,40".
                if (ls_RecIds_01.Length > 0)
                {
                    ls_RecIds_01 = ls_RecIds_01.Substring(0, ls_RecIds_01.Length - 1);
                }

                // The header flag is "Y" when ChkWithAddress is checked and "N" otherwise. The
                // payment-days flag below follows chkWithPymtDays the same way.
                string lsHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                { lsHeaderVisible = "Y"; }
                else
                { lsHeaderVisible = "N"; }

                string ls_PymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                { ls_PymtDaysFlag = "Y"; }
                else
                { ls_PymtDaysFlag = "N"; }

                rptViewer frmrptViewer = new rptViewer();
                frmrptViewer.ReportName = "rptInvoiceDetailsList.rpt";
                // The header text is built from amPeriod's from and to dates in the short date
                // format of the current culture.
                string Header = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, lsHeaderVisible, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, ls_RecIds_01, 0));
                ParameterList.Add(new AmisysItem("PymtDaysFlag", 0, ls_PymtDaysFlag, 0));
                // OrderBy is always "D" here, and CurrentYear comes from Program.CurrentYear.
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, Header, 0));
                frmrptViewer.ParameterList = ParameterList;
                frmrptViewer.Show();
                // After the viewer opens, the Select All box is cleared. Every row's column-0
                // value is set to 0, which Convert.ToBoolean reads as false, so the next action
                // starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int li_Row_03 = 0; li_Row_03 < dataGridView1.Rows.Count; li_Row_03++)
                {
                    dataGridView1[0, li_Row_03].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// When the search box is left empty, it puts back the placeholder text and rebinds the
        /// grid to a new DataView over the form's dt field. Set_Color_CalculateTotal then runs on
        /// the rebound rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting this text raises TextChanged, but that handler skips the search when
                    // the text equals this exact placeholder. The two strings must stay identical.
                    txtSerch.Text = "type what you looking";
                    DataView dataView = new DataView(this.dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dataView;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any text other than the placeholder is passed to AmiGridView.Serch_New, along with the
        /// grid and the dt field by ref, on every keystroke.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref this.dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 and not on the last
        /// row. This lets users tick selection boxes without editing any other cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell objCell = dataGridView1.CurrentCell;
                int iRows = dataGridView1.Rows.Count;
                int iCol = objCell.ColumnIndex;
                int iRow = objCell.RowIndex;
                // The whole grid's ReadOnly flag is switched on each cell entry, not a single
                // column's flag, so the setting always follows the cell most recently entered.
                if (iCol != 0 || iRow == (iRows - 1))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid is refilled only while the FilterFlag field is "T". Index changes at any other
        /// time, such as during setup, are ignored.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



       
        /// <summary>
        /// Prints the agent-wise outstanding report from a report table. It first clears that
        /// table, then optionally copies selected LightYellow rows into it from reference data,
        /// then inserts the other selected rows, and finally opens AgentWiseOutstanding.rpt in
        /// rptViewerCustomer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string ls_RecordIds_02 = "";
                int li_count = 0;
                // The delete runs before any selection check, so the table is cleared even when
                // the method later stops at the "Please Select Any Record." message.
                int RC = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ls_RecordIds_02 = "";
                // This count includes the grid's last row, so both loops below may read it.
                int li_totalrecords_03 = dataGridView1.Rows.Count;

                // The reference pass runs only while chkShowreference is checked, and it picks
                // only rows whose column-1 back colour is LightYellow.
                if (chkShowreference.Checked == true)
                {
                    for (int li_Row_03 = 0; li_Row_03 < li_totalrecords_03; li_Row_03++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                        {
                            long lng_Id_02 = 0;
                            // Colours are compared by their string form, so only a cell coloured
                            // with the named LightYellow matches. A colour built from ARGB values,
                            // even the same ones, has a different string and is treated as not
                            // yellow.
                            if (dataGridView1[1, li_Row_03].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[li_Row_03].Visible == true)
                                {
                                    lng_Id_02 = long.Parse(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                                    ls_RecordIds_02 = ls_RecordIds_02 + lng_Id_02.ToString() + ",";
                                    li_count = li_count + 1;
                                }
                            }
                        }
                    }
                    if (li_count > 0)
                    {
                        ls_RecordIds_02 = ls_RecordIds_02.Substring(0, ls_RecordIds_02.Length - 1);
                        // The trimmed id list of the reference rows goes to
                        // Insert_DataFromReference_In_RptInvoice as one comma-separated string.
                        RC = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ls_RecordIds_02);
                    }
                    else
                    {
                        ls_RecordIds_02 = "";
                    }
                }
                // Only the id string is reset here, not li_count. A selection made up only of
                // reference rows therefore passes the check below, the second insert is skipped,
                // and the report still opens.
                ls_RecordIds_02 = "";
                for (int li_Row_03 = 0; li_Row_03 < li_totalrecords_03; li_Row_03++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                    {
                        long lng_Id_02 = 0;
                        if (dataGridView1[1, li_Row_03].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[li_Row_03].Visible == true)
                            {
                                lng_Id_02 = long.Parse(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                                ls_RecordIds_02 = ls_RecordIds_02 + lng_Id_02.ToString() + ",";
                                li_count = li_count + 1;
                            }
                        }
                    }
                }
                if (li_count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ls_RecordIds_02.Length > 0)
                {
                    ls_RecordIds_02 = ls_RecordIds_02.Substring(0, ls_RecordIds_02.Length - 1);
                    // Only non-LightYellow rows reach this insert, and an empty string is passed
                    // as its second argument.
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(ls_RecordIds_02, "");
                }
                else
                {
                    ls_RecordIds_02 = "";
                }

                // The viewer gets the report name, the report path and the machine id as item[0],
                // with ParameterFieldCount set to 3.
                rptViewerCustomer frm_rptViewer = new rptViewerCustomer();
                frm_rptViewer.ReportName = "AgentWiseOutstanding.rpt";
                frm_rptViewer.ReportPath = Program.oGlobal.RptPath;
                frm_rptViewer.ParameterFieldCount = 3;
                frm_rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frm_rptViewer.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints the agent-wise due list from the selected, visible, non-LightYellow rows by
        /// passing their IM_Id values as the strIds1 parameter. This routine does not read
        /// chkShowreference at all.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int li_totalrecords_05 = dataGridView1.Rows.Count - 1;
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int Count_13 = 0;
                long[] Rec_Ids = new long[li_totalrecords_05];
                string ls_RecIds_01 = "";

                for (int li_Row_03 = 0; li_Row_03 < dataGridView1.Rows.Count; li_Row_03++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                    {
                        long lng_Id_02 = 0;
                        if (dataGridView1[1, li_Row_03].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[li_Row_03].Visible == true)
                            {
                                lng_Id_02 = long.Parse(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                                Rec_Ids[Count_13] = lng_Id_02;
                                ls_RecIds_01 = ls_RecIds_01 + lng_Id_02.ToString() + ",";
                                Count_13 = Count_13 + 1;
                            }
                        }
                    }
                }
                // Only rows gathered by this loop are counted, so a selection made up only of
                // LightYellow rows stops here.
                if (Count_13 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim is safe because the count check above means at least one "id," entry
                // was added.
                ls_RecIds_01 = ls_RecIds_01.Substring(0, ls_RecIds_01.Length - 1);

                string lsHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                { lsHeaderVisible = "Y"; }
                else
                { lsHeaderVisible = "N"; }

                // Only HeaderVisible and strIds1 are passed to rptAgentWiseDueList.rpt. The period
                // header string is built but not added to the parameter list.
                rptViewer frm_rptViewer = new rptViewer();
                frm_rptViewer.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                frm_rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, lsHeaderVisible, 0));

                ParameterList.Add(new AmisysItem("strIds1", 0, ls_RecIds_01, 0));
                frm_rptViewer.ParameterList = ParameterList;
                frm_rptViewer.Show();
                // Clears Select All and every row checkbox, as the detail list print does.
                chkSelectAll.Checked = false;
                for (int li_Row_03 = 0; li_Row_03 < dataGridView1.Rows.Count; li_Row_03++)
                {
                    dataGridView1[0, li_Row_03].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Older agent summary print. It clears the report table, adds reference data for selected
        /// LightYellow rows when chkShowreference is checked, and inserts the other selected rows.
        /// It then opens AgentCustSummary.rpt when the print list reads "AgentWise CustList" and
        /// AgentSummary.rpt for any other text.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string ls_PrintListName_05 = cmbPrintList.Text.ToString();
                string ls_RecordIds_02 = "";
                int li_count = 0;
                int RC = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ls_RecordIds_02 = "";
                // Both loops here stop one short of Rows.Count, so the last grid row is left out,
                // unlike Print_AgentWiseOutstanding.
                int li_totalrecords_03 = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int li_Row_03 = 0; li_Row_03 < li_totalrecords_03; li_Row_03++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                        {
                            long lng_Id_02 = 0;
                            if (dataGridView1[1, li_Row_03].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[li_Row_03].Visible == true)
                                {
                                    // The "reference" refusal applies only while the print list
                                    // reads exactly "Agent Summary". It is checked only for
                                    // LightYellow rows in the reference pass, so it stops the
                                    // print after the report table has already been cleared.
                                    if ((ls_PrintListName_05 == "Agent Summary") && (dataGridView1[5, li_Row_03].Value != null) && (dataGridView1[5, li_Row_03].Value.ToString() == "reference"))
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    lng_Id_02 = long.Parse(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                                    ls_RecordIds_02 = ls_RecordIds_02 + lng_Id_02.ToString() + ",";
                                    li_count = li_count + 1;
                                }
                            }
                        }
                    }
                    // li_count carries over into the second loop, so reference rows alone are
                    // enough to pass the selection check further down.
                    if (li_count > 0)
                    {
                        ls_RecordIds_02 = ls_RecordIds_02.Substring(0, ls_RecordIds_02.Length - 1);
                        RC = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(ls_RecordIds_02);
                    }
                    else
                    {
                        ls_RecordIds_02 = "";
                    }
                }
                ls_RecordIds_02 = "";
                for (int li_Row_03 = 0; li_Row_03 < li_totalrecords_03; li_Row_03++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                    {
                        long lng_Id_02 = 0;
                        if (dataGridView1[1, li_Row_03].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[li_Row_03].Visible == true)
                            {
                                lng_Id_02 = long.Parse(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                                ls_RecordIds_02 = ls_RecordIds_02 + lng_Id_02.ToString() + ",";
                                li_count = li_count + 1;
                            }
                        }
                    }
                }
                if (li_count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ls_RecordIds_02.Length > 0)
                {
                    ls_RecordIds_02 = ls_RecordIds_02.Substring(0, ls_RecordIds_02.Length - 1);
                    // The second argument is "C" only for "AgentWise CustList". Every other print
                    // list text sends an empty string.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ls_RecordIds_02, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(ls_RecordIds_02, "");
                    }
                }
                else
                {
                    ls_RecordIds_02 = "";
                }

                rptViewerCustomer frm_rptViewer = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frm_rptViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frm_rptViewer.ReportName = "AgentSummary.rpt";
                }
                frm_rptViewer.ReportPath = Program.oGlobal.RptPath;
                frm_rptViewer.ParameterFieldCount = 3;
                frm_rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frm_rptViewer.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Newer summary print that passes ids as report parameters. The "reference" check here
        /// and the report choice below both treat "Agent summaryNew" and "Agent Summary" as the
        /// agent summary.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            // The reference check below runs only while chkShowreference is checked. It looks at
            // every selected visible row, whatever its colour, and blocks the print when column 5
            // reads "reference".
            try
            {
                string ls_PrintListName_05 = cmbPrintList.Text.ToString();
                int li_totalrecords_05 = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int li_Row_03 = 0; li_Row_03 < li_totalrecords_05; li_Row_03++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                        {
                            if (dataGridView1.Rows[li_Row_03].Visible == true)
                            {
                                if (((ls_PrintListName_05 == "Agent summaryNew") || (ls_PrintListName_05 == "Agent Summary")) && (dataGridView1[5, li_Row_03].Value != null) && (dataGridView1[5, li_Row_03].Value.ToString() == "reference"))
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int Count_13 = 0;
                long[] Rec_Ids = new long[li_totalrecords_05];
                string ls_RecIds_01 = "";

                // Only selected, visible, non-LightYellow rows supply ids. A selection of
                // LightYellow rows alone ends at the "Please Select Any Record." message.
                for (int li_Row_03 = 0; li_Row_03 < dataGridView1.Rows.Count; li_Row_03++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, li_Row_03].Value))
                    {
                        long lng_Id_02 = 0;
                        if (dataGridView1[1, li_Row_03].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[li_Row_03].Visible == true)
                            {
                                lng_Id_02 = long.Parse(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                                Rec_Ids[Count_13] = lng_Id_02;
                                ls_RecIds_01 = ls_RecIds_01 + lng_Id_02.ToString() + ",";
                                Count_13 = Count_13 + 1;
                            }
                        }
                    }
                }
                if (Count_13 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim runs only after the count check, so the list always holds at least one
                // id here.
                ls_RecIds_01 = ls_RecIds_01.Substring(0, ls_RecIds_01.Length - 1);

                string lsHeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                { lsHeaderVisible = "Y"; }
                else
                { lsHeaderVisible = "N"; }

                rptViewer frm_rptViewer = new rptViewer();
                // Any print-list text other than "Agent summaryNew" or "Agent Summary" opens
                // AgentCustSummary1.rpt.
                if ((ls_PrintListName_05 == "Agent summaryNew") || (ls_PrintListName_05 == "Agent Summary"))
                {
                    frm_rptViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    frm_rptViewer.ReportName = "AgentCustSummary1.rpt";
                }
                string Header = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                frm_rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, lsHeaderVisible, 0));
                // As in the due list print, only HeaderVisible and strIds1 reach the report, and
                // the Header string is built but not passed.
                ParameterList.Add(new AmisysItem("strIds1", 0, ls_RecIds_01, 0));

                frm_rptViewer.ParameterList = ParameterList;
                frm_rptViewer.Show();
                // Resets Select All and every row checkbox to unselected after the viewer opens.
                chkSelectAll.Checked = false;
                for (int li_Row_03 = 0; li_Row_03 < dataGridView1.Rows.Count; li_Row_03++)
                {
                    dataGridView1[0, li_Row_03].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checking or unchecking the box sets the period to month-wise with the
        /// "-------All-------" month and then refills the grid. The period is set first so the
        /// refill runs with it.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the reference checkbox, on or off, reloads the grid through
        /// Fill_InviceGridView.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the invoice in the current row. It fills the dialog
        /// from that row's id, number, date, customer name and bill amount, and fixes the table
        /// name to "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                Forms.Invoice.frmTranaction frm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow currentRow_06 = new DataGridViewRow();
                currentRow_06 = dataGridView1.CurrentRow;
                int li_Row_03 = currentRow_06.Index;


                // Double-clicking the grid's last row does nothing.
                if (dataGridView1.Rows.Count - 1 == li_Row_03)
                {
                    return;
                }


                // A null IM_Id cell throws on ToString, and the catch block reports it.
                Int64 l_InvoiceId = Convert.ToInt64(dataGridView1["IM_Id", li_Row_03].Value.ToString());
                frm.Id = l_InvoiceId;
                frm.InvoiceNum = dataGridView1["IM_StrInvNo", li_Row_03].Value.ToString();
                // The date goes through its string form and back, so parsing follows the current
                // culture's date format.
                frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", li_Row_03].Value.ToString());
                frm.AccName = dataGridView1["CustName", li_Row_03].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", li_Row_03].Value.ToString();
                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks this form until the transaction dialog is closed.
                frm.ShowDialog();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each selection change in the agent list reloads the grid, which is what makes the SelId
        /// check in btnGenerateComm match the rows shown.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent list's popup layout before it shows. Its position is offset from gbWork's
        /// location, its size is fixed at 420 by 350, and it uses the "UserAccountList12" section.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                // The list's group number is the string form of Program.oGlobal.GrpAgent.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
