using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderReverseList : Form
    {
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is read only to store its index in intRow; with no current row this
                // throws and lands in the catch.
                DataGridViewRow oItemRow = new DataGridViewRow();
                oItemRow = dataGridView1.CurrentRow;
                intRow = oItemRow.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strInvoiceIds = "";
                int intCnt = 0;
                // intCnt comes back through ref and is the only value tested for an empty
                // selection. The returned string is handed unchanged to Update_AgentComm.
                strInvoiceIds = Get_Selected_Invoices(ref intCnt);

                if (intCnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // Only Yes changes anything. No leaves both the database and the grid as they
                // were, and the rate box keeps its text.
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double dblComm = 0;

                        // The parsed double goes only to the database. The grid cells below
                        // receive the raw box text, so the grid shows what was typed rather than
                        // the parsed number.
                        dblComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        // The database is updated once with the comma list from
                        // Get_Selected_Invoices; the loop below only mirrors the new rate into the
                        // visible checked rows.
                        Program.ObjInvoiceDL.Update_AgentComm(strInvoiceIds, dblComm);
                        MessageBox.Show("Update Record Saved Successfully .");

                        // The loop stops one short of Rows.Count, which skips the trailing
                        // placeholder row. Rows that are checked but hidden keep their old rate in
                        // the grid even though the database call above may have covered them.
                        for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                        {
                            // Convert.ToBoolean maps a null cell to false. It also maps the int 0
                            // that the print methods write when clearing ticks to false, so both
                            // count as unticked.
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting to "0" keeps the box non-empty, so the next click passes the
                        // empty check and would apply 0 unless changed.
                        txtAgnetCommPer.Text = "0";

                        break;

                    case DialogResult.No:

                        break;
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
        /// Filters each key press in the rate box on its own. It therefore does not limit how many
        /// dots are entered; "1.2.3" can be typed and only fails later, when BtnUpAComm_Click
        /// parses the text. Setting Handled to true drops the character before it reaches the box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits, dot and backspace are accepted; other keys are swallowed, including
                // minus, so rates cannot be typed negative.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '\b' || e.KeyChar == '.')
                {
                   e.Handled = false;
                }
                else
                {
                   e.Handled = true;
                }
           }
           catch(Exception ex)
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
        /// Opens the commission form for the ticked invoices of the agent chosen in alstagent.
        /// Three checks must pass first, in this order: an agent filter is set, at least one
        /// invoice is selected, and no selected invoice is unpaid. The invoice ids are passed to
        /// the new form as a string through strChallanId.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oItemRow = new DataGridViewRow();
                oItemRow = dataGridView1.CurrentRow;
                // As in BtnUpAComm_Click, this stores the current row index in the form-level
                // intRow. It throws into the catch when the grid has no current row, before any
                // other check runs.
                intRow = oItemRow.Index;

                // Commission generation is per agent, so the list must be filtered to one agent;
                // SelId 0 means none chosen.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strInvoiceIds = "";
                int intCnt = 0;
                bool blnPymtFlag = false;
                // blnPymtFlag comes back true when any selected invoice is not paid, which blocks
                // generation below.
                strInvoiceIds = Get_Selected_PaidInvoices(ref intCnt, ref blnPymtFlag);
                int intLen = strInvoiceIds.Length;

                if (intCnt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // This check comes after the count check, so an empty selection is reported as
                // "select any records" rather than as an unpaid one.
                if (blnPymtFlag)
                {
                    MessageBox.Show("Please select only Paid records", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }                

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // UpdateAFlag is set to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        // The commission form opens as a modeless child of this form's MDI parent,
                        // so this handler returns as soon as the form is shown.
                        Invoice.frmAgentcommNew oSPK = new Invoice.frmAgentcommNew();
                        // DirectFlag "T" together with strChallanId hands the selected invoice ids
                        // and agent straight to the commission form.
                        oSPK.DirectFlag = "T";
                        oSPK.strChallanId = strInvoiceIds;
                        // AgentId takes the same SelId that the first check required to be
                        // non-zero, so the commission form always receives a chosen agent.
                        oSPK.AgentId = alstagent.SelId;
                        oSPK.MdiParent = this.MdiParent;
                        oSPK.Show();


                        break;

                    case DialogResult.No:

                        break;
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
        /// Prints InvoiceListDetail.rpt for the ticked invoices through the report table. It
        /// refuses the whole print if any ticked visible row is a reference, fills the table from
        /// Get_Selected_Invoices, prints directly or opens a preview depending on chkPrintPreview,
        /// and then clears every tick. chkSelectAll is unticked together with the rows.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // intRows is the full Rows.Count here, so the reference scan also visits the
                // placeholder row, whose tick cell converts to false.
                int intRows = dataGridView1.Rows.Count;
                string strPrintList = "";
                List<System.Int64> strInvoices = new List<System.Int64>();

                DataGridViewRow oItemRow = new DataGridViewRow();
                oItemRow = dataGridView1.CurrentRow;
                intRow = oItemRow.Index;

                string strInvoiceIds = "";
                int intCnt = 0;                

                // Any checked visible row marked "reference" in column 5 stops the whole print
                // before data is written.
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null test must come first, because ToString on a null cell value
                            // would throw and land in the catch instead of showing the warning.
                            if (dataGridView1[5, i].Value != null )
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    return;

                                }
                            }
                        }
                    }
                }

                // Only the count from Get_Selected_Invoices decides whether printing continues.
                // The reference scan above has already passed at this point.
                strInvoiceIds = Get_Selected_Invoices(ref intCnt);


                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared and refilled with the selected invoices before the
                // viewer or printer reads it by MacId.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvoiceIds);

                ABM_6.Reports.Master.rptViewerCustomer oView = new ABM_6.Reports.Master.rptViewerCustomer();
                oView.ReportName = "InvoiceListDetail.rpt";
                strPrintList = "InvoiceListDetail.rpt";

                oView.ReportPath = Program.oGlobal.RptPath;
                // Only rptformulas[0] is filled. The other nine entries of the array stay null
                // when it is handed to the direct print.
                oView.ParameterFieldCount = 3;
                string[] rptformulas = new string[10];

                rptformulas[0] = Program.oGlobal.MacId.ToString();

                // Without preview the report goes straight to the printer with MacId as the only
                // formula value.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strPrintList, Program.oGlobal.RptPath, 3, rptformulas);
                }

                else if (chkPrintPreview.Checked == true)
                {
                    // In preview the same MacId value goes into the viewer's item[0] instead of
                    // the formula array. The viewer then reads the rows just inserted for it.
                    oView.item[0] = Program.oGlobal.MacId.ToString();
                    oView.Show();
                }

                // The reset loop covers every row including the placeholder, setting each checkbox
                // cell to 0.
                intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intRows; i++)
                {
                    // Writing the int 0 rather than false still reads as unticked, because every
                    // selection loop converts the cell with Convert.ToBoolean.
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
        /// Prints rptInvoiceDetailsList.rpt without the report table. It builds the comma-separated
        /// id list itself and passes it as a parameter, along with header, payment-days, order,
        /// year and period values taken from the form. The output goes by e-mail, as a WhatsApp
        /// PDF, or to a plain viewer, chosen in that order of precedence. Afterwards all ticks are
        /// cleared, unless the PDF save dialog was cancelled.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strInvoiceIds = "";
                // intRows leaves out the placeholder row. It bounds the reference scan and sizes
                // arrInvoiceIds.
                int intRows = (dataGridView1.Rows.Count - 1);
                string strAccIds = "";
                string WhatsNumstr = "";                
               

                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                    return;

                                }
                            }
                        }
                    }
                }

                DateTime dtpFromDate = DateTime.MinValue;
                DateTime dtpToDate = DateTime.MinValue;

                // The period dates are read from amPeriod when printing runs, not from the rows,
                // so the header shows the filter period even if fewer rows are ticked.
                dtpFromDate = amPeriod.FromDate;
                dtpToDate = amPeriod.ToDate;

                int intCnt = 0;

                // One slot per real row; ids are written in order and only the first intCnt slots
                // are meaningful.
                long[] arrInvoiceIds = new long[intRows];

                // This loop runs to Rows.Count and so includes the placeholder row, whose checkbox
                // value converts to false and is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Int64.Parse throws on an empty or non-numeric IM_Id. That aborts the
                            // whole print through the catch before any output is produced.
                            lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());                           

                            strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                            arrInvoiceIds[intCnt] = lngInvoiceId;
                            intCnt = intCnt + 1;
                        }
                    }
                }

                // The count is tested only after the full loop, so a grid with nothing ticked
                // reaches this message without opening a viewer.
                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                if (strInvoiceIds.Length > 0)
                {
                    // This drops the final comma. With ids 7 and 9 ticked, the loop builds "7,9,"
                    // and this leaves "7,9", the form sent as strIds1.
                    strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));                   
                }

                // The WhatsApp number is the one btnPrintNew_Click found for the ticked customer.
                WhatsNumstr = WhatsAppNo;



                // The if/else below sets strFormSign on both paths, so this starting value is
                // always overwritten.
                string strFormSign = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    strFormSign = "Y";
                }
                else
                {
                    strFormSign = "N";
                }


                // strPymtFlag follows chkWithPymtDays in the same way and is sent to the report as
                // PymtDaysFlag, "Y" when ticked and "N" otherwise.
                string strPymtFlag = "N";
                if(chkWithPymtDays.Checked == true)
                {
                    strPymtFlag = "Y";
                }
                else
                {
                    strPymtFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                oView.ReportName = "rptInvoiceDetailsList.rpt";
                // ToShortDateString formats both dates with the current culture, so the header's
                // date layout depends on the machine's settings.
                string strHeader = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> objLst = new List<Weldano.AmisysItem>();
                // "Y" shows the address header on the report and "N" hides it, following
                // ChkWithAddress.
                objLst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strFormSign, 0));
                objLst.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                objLst.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtFlag, 0));
                // "D" is passed as the order for the report; CurrentYear and the period header
                // come from the form, not from the selected rows.
                objLst.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                objLst.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objLst.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                // The list is assigned before any of the output paths below, so e-mail, WhatsApp
                // and plain viewing all receive the same parameters.
                oView.ParameterList = objLst;

                // E-mail takes precedence over WhatsApp when both boxes are checked; with neither
                // checked the report is only shown.
                if (chkEmail.Checked)
                {
                    // The mail path uses Load_Function instead of Show. blnmail and ToEmail are
                    // set before the call because the viewer is given no other target.
                    oView.blnmail = true;
                    oView.ToEmail = MailId;
                    oView.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string PdfPath = "";
                    // The dialog sets no filter or default extension, so the EndsWith test below
                    // is what makes sure the saved name ends in .pdf.
                    SaveFileDialog oSaveDialog = new SaveFileDialog();
                    oSaveDialog.Title = "Save PDF Files";
                    if (oSaveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended only when the chosen name lacks it; if the dialog
                        // is cancelled, nothing is sent.
                        PdfPath = oSaveDialog.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? oSaveDialog.FileName : oSaveDialog.FileName + ".pdf";
                    }
                    else
                    {
                        // Returning here also skips the untick loop at the end, so a cancelled
                        // save leaves the selection as it was for another try.
                        return;
                    }
                    oView.FileName = PdfPath;
                    oView.blnwhatapp = true;
                    // ToNumber receives the WhatsApp number copied earlier. When no number was
                    // found, the viewer is still called with whatever text that field held.
                    oView.ToNumber = WhatsNumstr;
                    oView.Load_Function();
                }
                else
                {
                    oView.Show();
                }

                // Selections are cleared after any output so the next print starts with nothing
                // checked.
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

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Works together with txtSerch_TextChanged: leaving an empty box writes the placeholder
        /// text back, and TextChanged ignores exactly that text. Leaving a box that still holds
        /// search text changes nothing, so the search result stays on screen.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty box on leave restores the placeholder text and rebinds the full
                // unfiltered table, then recolours and retotals the grid.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    // A new DataView over the form-level dt starts with no row filter or sort, so
                    // every row of dt shows again once it is bound.
                    DataView dataView = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dataView;
                    // Rebinding creates new grid rows without the cell colours set earlier.
                    // Set_Color_CalculateTotal repaints them, which restores the LightYellow
                    // reference marking that the print methods test, and recomputes the totals.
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
        /// Runs the search on every text change, with the grid, the box and dt passed by ref to
        /// Serch_New. There is no try block here, so an exception from the search is not caught in
        /// this handler.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is excluded so restoring it on leave does not run a search for
            // it.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }        

        /// <summary>
        /// Switches the whole grid between editable and read-only as the current cell moves. Only
        /// tick boxes on real rows can be changed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oItemCell = dataGridView1.CurrentCell;
                // This local intRow holds the row count and is separate from the form-level intRow
                // that the button handlers set to a row index.
                int intRow = dataGridView1.Rows.Count;
                int intColID = oItemCell.ColumnIndex;
                int intRowID = oItemCell.RowIndex;
                // Only the checkbox column is editable, and never on the placeholder row; every
                // other cell makes the grid read-only.
                if (intColID == 0 && intRowID != (intRow - 1))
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
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid when the user combo changes, but only once FilterFlag is "T". Any other
        /// value leaves the grid as it is.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag "T" gates reloading so the combo's change event does not refill the
                // grid before the form enables filtering.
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
        /// Fills the report table in up to two passes over ticked visible rows, split by the
        /// LightYellow marker on column 1, and then opens AgentWiseOutstanding.rpt. When
        /// chkShowreference is ticked, reference rows go in first through
        /// Insert_DataFromReference_In_RptInvoice. The remaining rows then go through
        /// Insert_AgentOutsatnding_In_RptInvoiceNew. The viewer is passed only MacId, so both
        /// inserts must finish before Show. Ticks are not cleared afterwards.
        /// </summary>
        void Print_AgentWiseOutstanding()
        {
            try
            {
                string strInvoiceIds = "";
                int intCnt = 0;
                // intRows is the full Rows.Count here, so both passes visit the placeholder row,
                // which is never ticked.
                int intRows = dataGridView1.Rows.Count;
                // Delete_rpt_invoice(0) runs before any validation, so the report table is emptied
                // even when the user is then told to select a record.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strInvoiceIds = "";

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < intRows; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long lngInvoiceId = 0;

                            // Selected rows whose first data cell is painted LightYellow are
                            // gathered here as reference rows; the colour comparison is done
                            // through ToString on both sides.
                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                                    intCnt = intCnt + 1;
                                }
                            }

                        }
                    }
                    // The reference insert runs only when at least one reference row was found. An
                    // empty list never reaches the data layer.
                    if (intCnt > 0)
                    {
                        strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));
                        // This insert runs before the outstanding insert further down, so
                        // reference rows enter the table first.
                        intResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoiceIds);
                    }
                    else
                    {
                        strInvoiceIds = "";
                    }
                }
                // The reference ids were already consumed by the insert above; the string is
                // cleared so the second pass collects only the non-reference rows.
                strInvoiceIds = "";

                // intCnt is not reset after the reference pass, so the "select any record" check
                // below passes when only reference rows were chosen, even though strInvoiceIds is
                // then empty and no outstanding data is inserted.
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngInvoiceId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                                intCnt = intCnt + 1;
                            }
                        }
                    }
                }

                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));
                    // The regular rows are inserted only when the second pass found some. With
                    // reference rows alone, the table holds only what the earlier insert wrote.
                    intResult = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strInvoiceIds, "");
                }
                else
                {
                    strInvoiceIds = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer oView = new ABM_6.Reports.Master.rptViewerCustomer();
                oView.ReportName = "AgentWiseOutstanding.rpt";
                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                // The report receives only MacId, so it reads whatever rows the inserts above
                // wrote for this machine; the delete and inserts must stay ahead of Show.
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt from a parameter list instead of the report table. It
        /// collects ticked, visible rows that are not painted LightYellow and does not test
        /// chkShowreference, so reference rows are always left out. The ids are sent as strIds1,
        /// and HeaderVisible follows ChkWithAddress. All ticks are cleared after the viewer is
        /// shown.
        /// </summary>
        void Print_AgentWiseOutstandingNew()
        {
            try
            {
                // The count minus the placeholder row only sizes arrInvoiceIds. The collection
                // loop itself runs to the full Rows.Count.
                int intRows = dataGridView1.Rows.Count - 1;
                DateTime dtpFromDate = DateTime.MinValue;
                DateTime dtpToDate = DateTime.MinValue;
                dtpFromDate = amPeriod.FromDate;
                dtpToDate = amPeriod.ToDate;
                int intCnt = 0;
                // Each checked, visible, non-reference row fills the next slot, so the first
                // intCnt entries are the selected ids in grid order.
                long[] arrInvoiceIds = new long[intRows];
                string strInvoiceIds = "";               

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngInvoiceId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // A ticked row with a non-numeric IM_Id throws here, and nothing
                                // is printed.
                                lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrInvoiceIds[intCnt] = lngInvoiceId;
                                strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                                intCnt = intCnt + 1;
                            }
                        }

                    }
                }

                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }



                // Same trim as elsewhere; the intCnt check above guarantees the string ends with a
                // comma.
                strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));


                string strFormSign = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    strFormSign = "Y";
                }
                else
                {
                    strFormSign = "N";
                }

                // This viewer receives only the HeaderVisible and strIds1 parameters. The period
                // dates read above do not reach it.
                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                oView.ReportName = "rptAgentWiseDueList.rpt";
                string strHeader = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> objLst = new List<Weldano.AmisysItem>();
                objLst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strFormSign, 0));
                objLst.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                oView.ParameterList = objLst;               

                oView.Show();

                // Unlike Print_AgentWiseOutstanding, this method clears the ticks after printing.
                // The next report therefore starts from an empty selection.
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
        /// Works like Print_AgentWiseOutstanding: the table is cleared, reference rows are inserted
        /// first when chkShowreference is ticked, and the other rows follow. The difference is that
        /// cmbPrintList decides both the fill flag and the report. "AgentWise CustList" uses flag
        /// "C" and AgentCustSummary.rpt; any other text uses "" and AgentSummary.rpt. Both passes
        /// stop before the placeholder row.
        /// </summary>
        void Print_AgentWiseCustSumary()
        {
            try
            {
                string strAgent = "";
                string strInvoiceIds = "";
                int intCnt = 0;
                // strPrintListName is read once here for the reference check. The later tests read
                // cmbPrintList.Text directly and see the same value unless the combo changes
                // during the call.
                string strPrintListName = cmbPrintList.Text.ToString();

                strAgent = "";

                // As in Print_AgentWiseOutstanding, the table is cleared before any check, so any
                // early return below leaves it empty for this MacId.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strInvoiceIds = "";
                int intRows = (dataGridView1.Rows.Count - 1);

                if (chkShowreference.Checked)
                {
                    for (int i = 0; i < intRows; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long lngInvoiceId = 0;

                            if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The reference block applies only when the list name is
                                    // exactly "Agent Summary"; other list names let such rows
                                    // through to the reference insert.
                                    if (strPrintListName == "Agent Summary" && dataGridView1[5, i].Value != null)
                                    {
                                        if (dataGridView1[5, i].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                            return;

                                        }
                                    }
                                    // A reference row that passes the check is queued for
                                    // Insert_DataFromReference_In_RptInvoice together with the
                                    // others found in this pass.
                                    lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                                    intCnt = intCnt + 1;
                                }
                            }

                        }
                    }
                    if (intCnt > 0)
                    {
                        strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));
                        intResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvoiceIds);
                    }
                    else
                    {
                        strInvoiceIds = "";
                    }

                }
                // As in the outstanding report, intCnt carries over from the reference pass, so a
                // selection holding only reference rows reaches the report with no regular rows
                // inserted.
                strInvoiceIds = "";

                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngInvoiceId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {


                                lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                                intCnt = intCnt + 1;
                            }
                        }

                    }
                }

                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));
                    // "C" selects the customer-wise fill; any other print list name uses the empty
                    // flag, and the report name below follows the same test.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        intResult = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvoiceIds, "C");
                    }
                    else
                    {
                        intResult = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInvoiceIds, "");
                    }

                }
                else
                {
                    strInvoiceIds = "";
                }


                ABM_6.Reports.Master.rptViewerCustomer oView = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    oView.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    oView.ReportName = "AgentSummary.rpt";
                }

                oView.ReportPath = Program.oGlobal.RptPath;
                oView.ParameterFieldCount = 3;
                // Only MacId reaches the viewer. Which rows appear depends entirely on the delete
                // and inserts above, so they must stay ahead of Show.
                oView.item[0] = Program.oGlobal.MacId.ToString();
                oView.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The parameter-based version of the agent summary. First it refuses the print when
        /// chkShowreference is ticked, the list name is "Agent summaryNew", and a ticked visible
        /// row has "reference" in column 5. Then it collects the non-LightYellow ticked visible
        /// rows and sends them as strIds1 with HeaderVisible. "Agent Summary" selects
        /// AgentSummary1.rpt; every other list name selects AgentCustSummary1.rpt. Ticks are
        /// cleared after the viewer is shown.
        /// </summary>
        void Print_AgentWiseCustSumaryNew()
        {
            try
            {                
                string strPrintListName = cmbPrintList.Text.ToString();               
                // Both reference-check and collection loops below stop before the trailing
                // placeholder row, except the collection loop, which runs to Rows.Count and reads
                // that row's checkbox as false.
                int intRows = dataGridView1.Rows.Count - 1;

                if (chkShowreference.Checked)
                {
                    // This scan only blocks printing and collects nothing. Reference rows that
                    // pass it are still left out by the LightYellow test in the next loop.
                    for (int i = 0; i < intRows; i++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                if (strPrintListName == "Agent summaryNew" && dataGridView1[5, i].Value != null)
                                {
                                    if (dataGridView1[5, i].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                        return;
                                    }
                                }                               
                            }
                        }
                    }
                }

                DateTime dtpFromDate = DateTime.MinValue;
                DateTime dtpToDate = DateTime.MinValue;

                dtpFromDate = amPeriod.FromDate;
                dtpToDate = amPeriod.ToDate;

                int intCnt = 0;

                // Sized one slot per real row, so it holds every selected id; intCnt can never
                // exceed intRows because the placeholder row is never checked.
                long[] arrInvoiceIds = new long[intRows];
                string strInvoiceIds = "";                

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngInvoiceId = 0;

                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {

                                // Int64.Parse throws for a ticked row with an empty or non-numeric
                                // IM_Id. The catch then reports it, and no report opens.
                                lngInvoiceId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                arrInvoiceIds[intCnt] = lngInvoiceId;
                                strInvoiceIds = strInvoiceIds + lngInvoiceId.ToString() + ",";
                                intCnt = intCnt + 1;
                            }
                        }

                    }
                }

                // The count covers only non-reference rows. A selection made up only of
                // LightYellow rows is therefore reported as empty.
                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }



                // Safe to trim here because intCnt > 0 guarantees at least one "id," was appended,
                // e.g. "12,15," becomes "12,15".
                strInvoiceIds = strInvoiceIds.Substring(0, (strInvoiceIds.Length - 1));

                string strFormSign = "Y";

                if (ChkWithAddress.Checked == true)
                {
                    strFormSign = "Y";
                }
                else
                {
                    strFormSign = "N";
                }

                ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
                // The report choice here tests "Agent Summary" while the reference check above
                // tests "Agent summaryNew", so the two conditions match different list names.
                if (strPrintListName == "Agent Summary")
                {
                    oView.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oView.ReportName = "AgentCustSummary1.rpt";
                }
                // The header string is built here, but only HeaderVisible and strIds1 are added to
                // this viewer's parameter list.
                string strHeader = "From :  " + dtpFromDate.ToShortDateString() + "   To :  " + dtpToDate.ToShortDateString();
                oView.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> objLst = new List<Weldano.AmisysItem>();
                objLst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strFormSign, 0));
                objLst.Add(new Weldano.AmisysItem("strIds1", 0, strInvoiceIds, 0));
                oView.ParameterList = objLst;                

                oView.Show();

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
        /// Toggling the last-year box resets amPeriod to all months and reloads the grid. The box's
        /// own checked state is not read in this handler.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching the year view resets the period to all months before reloading.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                // The reload runs after both period fields are set, so the grid is filled with the
                // reset period rather than the one shown before.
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
        /// Toggling reloads the grid straight away. The same box also decides whether
        /// Print_AgentWiseOutstanding and Print_AgentWiseCustSumary run their reference pass, and
        /// whether Print_AgentWiseCustSumaryNew scans for reference rows.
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
        /// Opens the transaction dialog for the invoice under the current row. It copies id,
        /// number, date, customer name and bill amount from the named columns. A grid with no
        /// current row throws at the Index read, and the catch reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Invoice.frmTranaction oTransaction = new Invoice.frmTranaction();
                DataGridViewRow oItemRow = new DataGridViewRow();
                oItemRow = dataGridView1.CurrentRow;
                int intRows = oItemRow.Index;

                // Double-clicking the placeholder row does nothing since it has no invoice data.
                if (dataGridView1.Rows.Count - 1 == intRows)
                {
                    return;
                }
                // Convert.ToInt64 on the cell text throws for an empty IM_Id, so a row without an
                // id shows the error instead of opening the dialog.
                long invId = Convert.ToInt64(dataGridView1["IM_Id", intRows].Value.ToString());

                oTransaction.Id = invId;
                oTransaction.InvoiceNum = dataGridView1["IM_StrInvNo", intRows].Value.ToString();
                // The date is turned into text and parsed back, so the result depends on the
                // current culture being able to read its own format.
                oTransaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRows].Value.ToString());
                oTransaction.AccName = dataGridView1["CustName", intRows].Value.ToString();
                oTransaction.Amt = dataGridView1["IM_BillAmt", intRows].Value.ToString();
                // The transaction form reads from the invoice_transaction table for this invoice
                // id.
                oTransaction.TableName = "invoice_transaction";
                oTransaction.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks this form until the transaction dialog closes. Nothing in this
                // list is reloaded afterwards.
                oTransaction.ShowDialog();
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
        /// Runs when the agent pick list changes. It looks up the chosen agent's e-mail into
        /// AgentEmail and then reloads the grid for the new filter.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {

                AgentEmail = "";
                // AgentEmail is cleared first so a deselected agent or one without an address
                // leaves it empty; Rows[0] assumes the lookup returns a row for a positive id.
                long lngID = alstagent.SelId;
                if (lngID > 0)
                {
                    // This local dt hides the form-level dt used by the search handlers. The
                    // account lookup therefore fills a separate table and leaves the grid's data
                    // untouched.
                    DataTable dt = new System.Data.DataTable();
                    // If the lookup returns no rows, Rows[0] throws. The catch then skips
                    // Fill_InviceGridView, so the grid keeps the previous agent's rows.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lngID, ref dt);
                    if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                    {
                        AgentEmail = dt.Rows[0]["AD_Email"].ToString();
                    }
                }
                // The grid reloads on every agent change, including when the selection is cleared.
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
        /// Sets up the agent pick list each time it is about to show. The list is placed at fixed
        /// offsets from gbWork's current location, so moving the group box moves the list with it.
        /// Its size is fixed, and it is limited to the agent account group, with the section name
        /// and company object set for the list.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The agent pick list is placed relative to gbWork and limited to the agent
                // account group.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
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
    }

}
