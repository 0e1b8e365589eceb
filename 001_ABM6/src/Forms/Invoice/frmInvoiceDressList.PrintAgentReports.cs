/*
 * Event handlers and report printing for the invoice list grid. The user ticks rows in column 0 of
 * dataGridView1, and each action gathers the IM_Id values of ticked, visible rows into a
 * comma-separated id string. That string goes either to Program.ObjInvoiceDL, to update agent
 * commission or to fill a staging table after clearing it with Delete_rpt_invoice(0), or straight
 * to a report viewer as the strIds1 parameter. The agent reports treat rows whose column-1 back
 * color is LightYellow apart from the rest, and a "reference" value in column 5 blocks several
 * prints. The agent list, user combo, check boxes and search box reload the grid through
 * Fill_InviceGridView or rebind it to dt.
 */
using System;
using System.Windows.Forms;
using System.Data;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressList : Form
    {
        #region Events
        /// <summary>
        /// Writes the commission percentage typed in txtAgnetCommPer to every ticked invoice, first
        /// in the database through Update_AgentComm and then in the grid's IM_AgentCommPer column,
        /// so the grid shows the new value without a reload. The checks run in this order:
        /// non-empty text, at least one selected invoice, then a Yes/No confirmation. Failing any
        /// of them returns without saving.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // set current row current row visible
                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;
                // intRow is form-level state shared with other members of this form; several
                // actions here store the current row's index in it before doing anything else.
                intRow = oDataGridViewRow.Index;

                // Only an empty box is refused; "0", the value the box is reset to after a save,
                // passes and would be written as a zero percentage.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strChallanIds = "";
                int intSelChallan = 0;
                // Get_Selected_Invoices returns the selected ids as a string and reports how many
                // it found through the ref argument; that count, not the string, decides whether
                // anything was selected.
                strChallanIds = Get_Selected_Invoices(ref intSelChallan);

                if (intSelChallan <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                #region Confirmation Message
                // Ask Confirmation Message
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:  // store data
                        Double AComm = 0;
                        AComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strChallanIds, AComm);
                        MessageBox.Show("Update Record Saved Successfully .");

                        // The loop stops one row short of Rows.Count, so the grid's last row is
                        // never updated; only rows that are both ticked in column 0 and visible
                        // get the new value.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The typed text is copied as it stands, not the parsed AComm,
                                    // so "2.50" appears in the grid as "2.50" rather than 2.5.
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();

                                }

                            }
                        }
                        // Resetting to "0" rather than "" means the next click passes the
                        // empty-text check.
                        txtAgnetCommPer.Text = "0";

                        break;
                    case DialogResult.No:
                        break;  // user does't want to store data
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The log line names the form and, through reflection, the running method; it is
                // shown to the user and also written to the exception log, and the same pattern
                // closes most handlers here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keystroke filter for the commission box: digits, backspace (character code 8) and the
        /// dot are let through, and any other key is swallowed by setting Handled. It judges each
        /// key by itself and does not look at the text already in the box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the agent commission form for the ticked invoices of one agent. The grid must be
        /// filtered by an agent, at least one invoice must be selected, and
        /// Get_Selected_PaidInvoices must not raise its flag, which the message ties to unpaid
        /// rows. Because the checks run in that order, an empty selection is reported before the
        /// paid check.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // set current row current row visible
                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;
                intRow = oDataGridViewRow.Index;
                // A SelId of 0 is taken to mean no agent is picked in the list.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstagent.Focus();
                    return;
                }
                string strChallanIds = "";
                int intSelChallan = 0;
                bool ifFlag = false;
                // Get_Selected_PaidInvoices returns the ids string and sets both the count and the
                // flag through its ref arguments.
                strChallanIds = Get_Selected_PaidInvoices(ref intSelChallan, ref ifFlag);
                int boxLength = strChallanIds.Length;
                if (intSelChallan <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (ifFlag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                #region Confirmation Message
                // Ask Confirmation Message
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is form-level state, set to "F" each time the commission
                        // form is opened from here.
                        UpdateAFlag = "F";
                        // The new form is shown modelessly as a child of the same MDI parent, so
                        // this handler returns at once; the ids string, the agent id and
                        // DirectFlag "T" are handed over through its properties before Show.
                        frmAgentcommNew frmAgComm = new frmAgentcommNew();
                        frmAgComm.DirectFlag = "T";
                        frmAgComm.strChallanId = strChallanIds;
                        frmAgComm.AgentId = alstagent.SelId;
                        frmAgComm.MdiParent = this.MdiParent;
                        frmAgComm.Show();


                        break;
                    case DialogResult.No:
                        break;  // user does't want to store data
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each of the three radio buttons rdall, rdgeneomm and rdwogeneomm runs the same reload,
        /// FillGV_ByRadioButton, on click.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints or previews the detailed invoice list through the staging table. Ticked, visible
        /// rows are scanned first, and a row with "reference" in column 5 stops the whole print.
        /// Then the selected ids are collected, the staging table is refilled from them, and
        /// InvoiceListDetail.rpt is sent to the printer or opened in a viewer.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                int intchkselchallan = 0;
                string strInvoiceId = "";

                System.Collections.Generic.List<Int64> list1 = new System.Collections.Generic.List<Int64>();
                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;
                intRow = oDataGridViewRow.Index;
               string strDressC = "";
                int x;
              
                // This scan covers every row, the last one included, and checks only column 5; a
                // null cell in that column is skipped rather than read.
                for (x = 0; x < rowcount; x++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                    {
                        if (dataGridView1.Rows[x].Visible == true)
                        {
                            if (dataGridView1[5, x].Value != null)
                            {
                                if (dataGridView1[5, x].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }


                strInvoiceId = Get_Selected_Invoices(ref intchkselchallan);
                if (intchkselchallan <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }



                // The staging table is emptied with Delete_rpt_invoice(0) and only then filled
                // from the selected ids string.
                int DInsert1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int DInsert = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvoiceId);

                // send parameter to report
                Reports.Master.rptViewerCustomer frmConsingR = new Reports.Master.rptViewerCustomer();
                frmConsingR.ReportName = "InvoiceListDetail.rpt";
                strDressC = "InvoiceListDetail.rpt";
                frmConsingR.ReportPath = Program.oGlobal.RptPath;                  
                frmConsingR.ParameterFieldCount = 3;
                // Only the first of the ten slots is filled, with this machine's MacId, while
                // three parameter fields are declared; the direct-print call receives the same
                // array and count.
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();
                // An unchecked preview box sends the report straight to the printer through the
                // static MyDirect_PrintToPrinter; a checked box opens a viewer form with MacId as
                // its first item.
                if (chkPrintPreview.Checked == false)
                {
                     Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strDressC, Program.oGlobal.RptPath, 3, param);

                }
                else if (chkPrintPreview.Checked == true)
                {
                   frmConsingR.item[0] = Program.oGlobal.MacId.ToString(); frmConsingR.Show();
                }

                // After printing, Select All is cleared and column 0 of every row is set to 0, so
                // the next print starts with no selection.
                int grdcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (x = 0; x < grdcount; x++)
                {
                    dataGridView1[0, x].Value = 0;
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
        /// Detail print that skips the staging table: the selected ids go straight to
        /// rptInvoiceDetailsList.rpt as strIds1. Alongside them go flags from the address and
        /// payment-days boxes, a fixed OrderBy of "D", Program.CurrentYear and a heading built from
        /// the amPeriod date range. The report always opens in a viewer here; there is no
        /// direct-print branch.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strDressIds = "";
                // rowcount here is Rows.Count - 1, so the "reference" guard leaves out the last
                // row, while the id loop below walks all rows.
                int rowcount = dataGridView1.Rows.Count - 1;
                for (int x = 0; x < rowcount; x++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                    {
                        if (dataGridView1.Rows[x].Visible == true)
                        {
                            if (dataGridView1[5, x].Value != null)
                            {
                                if (dataGridView1[5, x].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int sel = 0;
                // lsel records the selected ids in order and sel counts them; sel, not the string
                // length, decides whether anything was selected.
                long[] lsel = new long[rowcount];
                for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, ii].Value)) == true)
                    {
                        Int64 var = 0;
                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            // IM_Id is read through ToString and Int64.Parse, so each ticked,
                            // visible row must hold a numeric id there.
                            var = Int64.Parse(dataGridView1["IM_Id", ii].Value.ToString());
                            strDressIds = strDressIds + var.ToString() + ",";
                            lsel[sel] = var;
                            sel = sel + 1;
                        }
                    }
                }
                if (sel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma: ticked rows with IM_Id 12 and 40 build "12,40," and
                // end up as "12,40".
                if (strDressIds.Length > 0)
                {
                    strDressIds = strDressIds.Substring(0, strDressIds.Length - 1);
                }
                // ChkWithAddress maps to HeaderVisible "Y" or "N", and chkWithPymtDays maps to
                // PymtDaysFlag the same way; the default assigned first is always overwritten by
                // one branch.
                string headerV = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headerV = "Y";
                }
                else
                {
                    headerV = "N";
                }
                string PymttstrV = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    PymttstrV = "Y";
                }
                else
                {
                    PymttstrV = "N";
                }
                Reports.Master.rptViewer frmInvoiceDetailR = new Reports.Master.rptViewer();
                frmInvoiceDetailR.ReportName = "rptInvoiceDetailsList.rpt";
                // The heading uses ToShortDateString, so both dates follow the current culture's
                // short date format.
                string Header = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                frmInvoiceDetailR.ReportPath = Program.oGlobal.RptPath;

                // Each AmisysItem pairs a parameter name with a text value in its third argument;
                // the numeric arguments are left at zero.
                System.Collections.Generic.List<Weldano.AmisysItem> HList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                HList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerV, 0.0d));
                HList.Add(new Weldano.AmisysItem("strIds1", 0, strDressIds, 0.0d));
                HList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymttstrV, 0.0d));
                HList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0.0d));
                HList.Add(new Weldano.AmisysItem("CurrentYear",0, Program.CurrentYear, 0.0d));
                HList.Add(new Weldano.AmisysItem("Header", 0, Header, 0.0d));

                frmInvoiceDetailR.ParameterList = HList;
               
                frmInvoiceDetailR.Show();


                // Same reset as the staging print: once the viewer is open, the selection is
                // cleared.
                chkSelectAll.Checked = false;
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    dataGridView1[0, x].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to a new DataView over the whole dt, which drops any search filter.
        /// Set_Color_CalculateTotal then runs again because rebinding builds new rows without their
        /// cell colors, and the agent prints below tell rows apart by column 1's back color.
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
        /// <summary>
        /// Writing the placeholder in txtSerch_Leave raises this event too; comparing against that
        /// exact text keeps the placeholder itself from being searched for. The grid, the box and
        /// dt are all passed by reference to Serch_New.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }

        }
        /// <summary>
        /// Makes the whole grid editable only while the current cell is in the check-box column 0
        /// of any row but the last, and read-only otherwise. With 5 rows, entering column 0 of row
        /// 2 allows ticking, while column 0 of row 4 and column 3 of row 2 do not.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oDataGridViewCell = dataGridView1.CurrentCell;
                int A = dataGridView1.Rows.Count;

                int C = oDataGridViewCell.ColumnIndex;
                int R = oDataGridViewCell.RowIndex;

                if (C == 0 && R != A - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reloads the grid on a user change only while FilterFlag holds "T"; with any other value
        /// the selection change leaves the grid as it is.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the staging table for AgentWiseOutstanding.rpt in up to two passes. When
        /// chkShowreference is ticked, ticked visible rows whose column 1 is LightYellow are staged
        /// through Insert_DataFromReference_In_RptInvoice. The other ticked visible rows then go
        /// through Insert_AgentOutsatnding_In_RptInvoiceNew. The viewer opens with MacId as its
        /// first item, and unlike the other prints the selection stays ticked afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strInvoiceId = "";
                int intchkselchallan = 0;
                int x;
                // rowcount is the full Rows.Count here, so both passes include the grid's last
                // row.
                int rowcount = dataGridView1.Rows.Count;

                // The staging table is emptied before either pass inserts into it.
                int DInsert = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strInvoiceId = "";
                if (chkShowreference.Checked == true)
                {
                    for (x = 0; x < rowcount; x++)
                    {
                        if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                        {
                            Int64 var = 0;
                            // Colors are compared by their ToString text, so a match needs a cell
                            // color set from the named Color.LightYellow; a Color built from the
                            // same ARGB value prints as its components and does not match.
                            if (dataGridView1[1, x].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[x].Visible == true)
                                {
                                    var = Int64.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    strInvoiceId = strInvoiceId + var.ToString() + ",";
                                    intchkselchallan = intchkselchallan + 1;
                                }
                            }
                        }
                    }
                    if (intchkselchallan > 0)
                    {
                        strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                        DInsert = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoiceId);
                    }
                    else
                    {
                        strInvoiceId = "";
                    }
                }

                // intchkselchallan is not reset between passes, so it counts rows from both. For
                // example, with the box ticked and only two yellow rows selected, the count is 2
                // and the check below passes. strInvoiceId stays empty, no second insert runs, and
                // the report opens with just the two staged reference rows.
                strInvoiceId = "";
                for (x = 0; x < rowcount; x++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                    {
                        Int64 var = 0;
                        if (dataGridView1[1, x].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                var = Int64.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                strInvoiceId = strInvoiceId + var.ToString() + ",";
                                intchkselchallan = intchkselchallan + 1;
                            }
                        }
                    }
                }
                if (intchkselchallan <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The string is empty when every ticked row was yellow; then only the reference
                // rows staged above reach the report.
                if (strInvoiceId.Length > 0)
                {
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strInvoiceId,"");
                }
                else
                {
                    strInvoiceId = "";
                }
                Reports.Master.rptViewerCustomer frmConsingR = new Reports.Master.rptViewerCustomer();
                frmConsingR.ReportName = "AgentWiseOutstanding.rpt";
                frmConsingR.ReportPath = Program.oGlobal.RptPath;
                frmConsingR.ParameterFieldCount = 3;
                frmConsingR.item[0] = Program.oGlobal.MacId.ToString(); frmConsingR.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-based agent outstanding print: ticked, visible rows whose column 1 is not
        /// LightYellow are joined into the strIds1 parameter of rptAgentWiseDueList.rpt, with
        /// HeaderVisible taken from ChkWithAddress. Yellow rows are left out whatever
        /// chkShowreference says, and the staging table is not touched.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string strInvoiceId = "";
                int rowcount = dataGridView1.Rows.Count - 1;
                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int sel = 0;
                long[] lsel = new long[rowcount];               

                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                    {
                        Int64 var = 0;
                        if (dataGridView1[1, x].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                var = Int64.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                lsel[sel] = var;
                                strInvoiceId = strInvoiceId + var.ToString() + ",";
                                sel = sel + 1;
                            }
                        }

                    }
                }
                if (sel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // sel is at least 1 here, so the string always ends in a comma to remove.
                strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);

                string headerV = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headerV = "Y";
                }
                else
                {
                    headerV = "N";
                }
                Reports.Master.rptViewer frmInvoiceDetailR = new Reports.Master.rptViewer();
                frmInvoiceDetailR.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                frmInvoiceDetailR.ReportPath = Program.oGlobal.RptPath;

                System.Collections.Generic.List<Weldano.AmisysItem> HList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                HList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerV, 0.0d));
                HList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceId, 0.0d));

                frmInvoiceDetailR.ParameterList = HList;

                frmInvoiceDetailR.Show();

                chkSelectAll.Checked = false;
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    dataGridView1[0, x].Value = 0;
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
        /// Staging-table version of the agent summaries. The text of cmbPrintList picks both the
        /// insert mode and the report: "AgentWise CustList" stages with mode "C" and opens
        /// AgentCustSummary.rpt, and any other text stages with "" and opens AgentSummary.rpt.
        /// Reference rows and ordinary rows are collected in two passes as in
        /// Print_AgentWiseOutstanding, with the count carried across passes.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strAgentOrCust = cmbPrintList.Text.ToString();
                string strInvoiceId = "";
                int intchkselchallan = 0;
                int DInsert = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int x;
                strInvoiceId = "";
                // rowcount is Rows.Count - 1 here, so both passes skip the grid's last row.
                int rowcount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (x = 0; x < rowcount; x++)
                    {
                        if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                        {
                            Int64 var = 0;
                            if (dataGridView1[1,x].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[x].Visible == true)
                                {
                                    // The "reference" guard applies only to yellow rows and only
                                    // for the exact text "Agent Summary"; with any other text such
                                    // rows are staged like the rest.
                                    if(strAgentOrCust == "Agent Summary")
                                    {
                                        if (dataGridView1[5, x].Value!=null)
                                        {
                                            if (dataGridView1[5, x].Value.ToString() == "reference")
                                            {
                                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                return;
                                            }
                                        }
                                    }

                                    var = Int64.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    strInvoiceId = strInvoiceId + var.ToString() + ",";
                                    intchkselchallan = intchkselchallan + 1;
                                }
                            }
                        }
                    }
                    // Reference rows are inserted only when at least one yellow row was found; the
                    // count still carries into the second pass.
                    if (intchkselchallan > 0)
                    {
                        strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                        DInsert = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoiceId);
                    }
                    else
                    {
                        strInvoiceId = "";
                    }
                }

                strInvoiceId = "";
                for (x = 0; x < rowcount; x++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                    {
                        Int64 var = 0;
                        if (dataGridView1[1,x].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                var = Int64.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                strInvoiceId = strInvoiceId + var.ToString() + ",";
                                intchkselchallan = intchkselchallan + 1;
                            }
                        }
                    }
                }
                if (intchkselchallan <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strInvoiceId.Length > 0)
                {
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                    // Any combo text other than "AgentWise CustList", "Agent Summary" included,
                    // takes the "" mode.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvoiceId,"C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvoiceId,"");
                    }
                }
                else
                {
                    strInvoiceId = "";
                }
                Reports.Master.rptViewerCustomer frmConsingR = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frmConsingR.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frmConsingR.ReportName = "AgentSummary.rpt";
                }
                frmConsingR.ReportPath = Program.oGlobal.RptPath;
                frmConsingR.ParameterFieldCount = 3;
                frmConsingR.item[0] = Program.oGlobal.MacId.ToString(); frmConsingR.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-based version of the summary reports. The "reference" guard applies only when
        /// reference rows are shown and the combo text is exactly "Agent Summary", in that case.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strAgentOrCust = cmbPrintList.Text.ToString();


                // Unlike the staging version, this guard does not look at column 1's color, so a
                // ticked, visible row of any color with "reference" in column 5 stops the print;
                // the last row is not checked.
                int rowcount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int x = 0; x < rowcount; x++)
                    {
                        if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                if (strAgentOrCust == "Agent Summary")
                                {
                                    if (dataGridView1[5, x].Value != null)
                                    {
                                        if (dataGridView1[5, x].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            return;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                DateTime d1 = amPeriod.FromDate;
                DateTime d2 = amPeriod.ToDate;
                int sel = 0;
                long[] lsel = new long[rowcount];
                string strInvoiceId = "";

                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, x].Value)) == true)
                    {
                        Int64 var = 0;
                        // Yellow rows never reach the id string in this version, even when
                        // chkShowreference is ticked.
                        if (dataGridView1[1, x].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                var = Int64.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                lsel[sel] = var;
                                strInvoiceId = strInvoiceId + var.ToString() + ",";
                                sel = sel + 1;
                            }
                        }

                    }
                }
                if (sel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);


                string headerV = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headerV = "Y";
                }
                else
                {
                    headerV = "N";
                }

                Reports.Master.rptViewer frmInvoiceDetailR = new Reports.Master.rptViewer();
                // The report choice tests "Agent Summary" here, the reverse of the staging
                // version: "Agent Summary" opens AgentSummary1.rpt, and every other text,
                // "AgentWise CustList" included, opens AgentCustSummary1.rpt. So a combo text that
                // is neither value gives the agent report in Print_AgentWiseCustSumary but the
                // customer report here.
                if (strAgentOrCust == "Agent Summary")
                {
                    frmInvoiceDetailR.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    frmInvoiceDetailR.ReportName = "AgentCustSummary1.rpt";
                }
                string Header = "From :  " + d1.ToShortDateString() + "   To :  " + d2.ToShortDateString();
                frmInvoiceDetailR.ReportPath = Program.oGlobal.RptPath;

                System.Collections.Generic.List<Weldano.AmisysItem> HList = new System.Collections.Generic.List<Weldano.AmisysItem>();
                HList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headerV, 0.0d));
                HList.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceId, 0.0d));
                frmInvoiceDetailR.ParameterList = HList;
                frmInvoiceDetailR.Show();

                chkSelectAll.Checked = false;
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    dataGridView1[0, x].Value = 0;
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
        /// Runs on both checking and unchecking. amPeriod is switched to month-wise over all months
        /// before the reload, so any narrower period the user had picked is replaced.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Reloads the grid whenever the box changes; the staging prints above also read this box
        /// when deciding whether to collect yellow rows.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
        /// Opens the transaction window for the current invoice as a modal dialog centered on this
        /// form; a double click on the grid's last row is ignored. The id, number, date, customer
        /// name and bill amount come from named columns of that row, and TableName
        /// "invoice_transaction" is passed along.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction oTran = new frmTranaction();

                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;
                int Ind = oDataGridViewRow.Index;
                if (dataGridView1.Rows.Count - 1 == Ind)
                {
                    return;
                }


                Int64 id = Convert.ToInt64(dataGridView1["IM_Id", Ind].Value.ToString());
                oTran.Id = id;
                oTran.InvoiceNum = dataGridView1["IM_InvoiceNo", Ind].Value.ToString();
                // The date goes through ToString and back through Convert.ToDateTime, both using
                // the current culture.
                oTran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", Ind].Value.ToString());
                oTran.AccName = dataGridView1["CustName", Ind].Value.ToString();
                // The bill amount is handed over as text, not as a number.
                oTran.Amt = dataGridView1["IM_BillAmt", Ind].Value.ToString();
                oTran.TableName = "invoice_transaction";

                oTran.StartPosition = FormStartPosition.CenterParent;
                oTran.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Picking an agent reloads the grid; btnGenerateComm_Click reads alstagent.SelId as the
        /// active agent filter.
        /// </summary>
        private void alstagent_SelIndexChanged()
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
        /// Sets up the agent pick list before it opens. It is placed 430 to the right of and 96
        /// below the gbWork group box's location, sized 420 by 350, and limited to the group in
        /// Program.oGlobal.GrpAgent. Program.MyCmp2 and the section name are passed as they are.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


    }
}
