/*
 * Validates and saves a job-work-out entry spread over several parallel sets of grids, job-number
 * boxes and group combos, then offers a printout through a Crystal Reports viewer. btnSave_Click
 * checks the dates and header fields, calls Set_DataObject, and passes ObjInvoiceList to
 * ObjJobworkDL.SaveProcess1_BELSAREX in the mode held in SaveFlag ("New" or "Edit"). Each grid's
 * CellValueChanged handler reruns Grig_Calculat only while that grid's blnGridChanged flag is set.
 * Grig_Calculat treats the last row of a grid as a totals row, and the CellEnter handlers keep
 * that row read-only. Print prompting, preview and item filtering are read from the company INI
 * file through INIAccess.INIRead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Challan;
using ClassLibrary1;


namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        /// <summary>
        /// Guards the one-time set-up in the Activated handler. It is set on the first activation
        /// and is not cleared in this code.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Runs its checks in a fixed order and stops at the first failure, showing a message and
        /// focusing a control, so nothing is saved until every check passes. After a save it clears
        /// the grid flags, rebuilds columns on success and may offer a print.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // x holds the value returned by the save. It stays 0 when SaveFlag is neither
                // "New" nor "Edit", so then no success message, column rebuild or print prompt
                // follows.
                long x = 0;
                // blnRtn starts as "T" and is set to "F" on a failed save. It is then overwritten
                // by the INI print setting before it is read, so only that setting decides the
                // print prompt.
                string blnRtn = "T";
                string ValString = "";
                // Each of the six date pickers is checked by MyString.Validate_Date_License, which
                // fills ValString with the message to show when it returns false. ValString is
                // reset before each call so an earlier message is not shown again.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ValString))
                {
                    MessageBox.Show(ValString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                ValString = "";
                if (!MyString.Validate_Date_License(dtpDate1.Value, ref ValString))
                {
                    MessageBox.Show(ValString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate1.Focus();
                    return;
                }

                ValString = "";
                if (!MyString.Validate_Date_License(dtpDate2.Value, ref ValString))
                {
                    MessageBox.Show(ValString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate2.Focus();
                    return;
                }

                ValString = "";
                if (!MyString.Validate_Date_License(dtpDate4.Value, ref ValString))
                {
                    MessageBox.Show(ValString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate4.Focus();
                    return;
                }

                ValString = "";
                if (!MyString.Validate_Date_License(dtpDate5.Value, ref ValString))
                {
                    MessageBox.Show(ValString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate5.Focus();
                    return;
                }

                ValString = "";
                if (!MyString.Validate_Date_License(dtpDate6.Value, ref ValString))
                {
                    MessageBox.Show(ValString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate6.Focus();
                    return;
                }
                int gridrow = dataGridView1.Rows.Count;

                // A job number of "" or "0" is rejected. Other text passes this check unchanged.
                if (txtInvNo.Text == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Enter JobNo ");
                    txtInvNo.Focus();
                    return;
                }
                // Worker and item are checked through the SelText of their list controls, and an
                // empty selection stops the save.
                if (alstWorker.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstWorker.Focus(); return;
                }
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstItem.Focus(); return;
                }
                if (txtrequiredPcs.Text == "" || txtrequiredPcs.Text == "0")
                {
                    MessageBox.Show("Please Add RequiredPcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtColorPcs.Focus(); return;
                }
                // The duplicate check uses the composed invoice number, prefix, suffix, invoice
                // suffix, an empty string and the current ItemId field. A true result stops the
                // save.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", ItemId))
                {
                    MessageBox.Show("This Job No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return;
                }
                // Set_DataObject runs before either save branch, and a true return ends the click
                // without any further message from here.
                if (Set_DataObject()) { return; }

                if (SaveFlag == "New")
                {
                    // New saves carry an empty WhereCondition, while Edit saves target the
                    // existing row through an IM_Id condition.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // A positive return counts as success. Zero or a negative value is reported as
                    // not saved, and the entries stay on screen.
                    x = ObjJobworkDL.SaveProcess1_BELSAREX(ObjInvoiceList);
                    if (x > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clear_Controls resets the entries for the next job while the form stays
                        // open.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnRtn = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // ItemId is taken from ObjInvoice.Id__IM_Id through a string conversion, so a
                    // non-numeric id throws and lands in the catch block.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // For example, an id of 42 gives the condition "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    x = ObjJobworkDL.SaveProcess1_BELSAREX(ObjInvoiceList);
                    if (x > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful edit closes the form and returns at once. The flag reset,
                        // column rebuild and print prompt below therefore run only for new records
                        // and for failed saves.
                        Clear_Controls(); this.Close();
                        return;
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnRtn = "F";
                    }
                }

                // Clearing the six flags stops the CellValueChanged handlers from calling
                // Grig_Calculat while AddColumns and later loads change cells, until the flags are
                // set again.
                blnGridChanged = false;
                blnGridChanged2 = false;
                blnGridChanged3 = false;
                blnGridChanged4 = false;
                blnGridChanged5 = false;
                blnGridChanged6 = false;

                if (x > 0)
                {
                    // Columns are rebuilt only when the save returned a positive value.
                    AddColumns();                    
                }
                
                long Id = x;
                // PrintFlag defaults to "F" when the key is missing. Any other value enables the
                // prompt, and only for a positive saved id.
                blnRtn = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintFlag", "F");
                if (blnRtn != "F" && Id > 0)
                {
                    if (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Id is the value returned by the save. After a failed save it is 0 or
                        // less, and no prompt is shown.
                        Print_JobOut(Id);
                    }
                    else
                    {
                    }
                }

                // Focus returns to the worker list for the next entry, also after a failed save.
                alstWorker.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any exception in the checks or the save is shown and written to the exception
                // log, and the form keeps its entries.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table for one saved job, then prints it directly or shows it in a
        /// viewer, depending on chkPrintPreview. Delete_rpt_invoice runs first so that the table
        /// holds only the rows inserted for this Id.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, String PrintFlag)
        {
            try
            {
                string dbflag = "";
                string Flag = "";
                int X = ObjJobworkDL.Delete_rpt_invoice();
                dbflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";

                ABM6_Invoice.Defination.Invoice InvoiceDL = new ABM6_Invoice.Defination.Invoice();
                // DUP ends as 'Y', which is the value passed with the insert below.
                char DUP = 'T'; DUP = 'Y';
                // The PrintFlag argument is replaced with "Jobwork Out", so the rows are inserted
                // under that print type whatever the caller passes. The prefix text is passed as
                // the challan type.
                PrintFlag = "Jobwork Out";
                String Challan_Type = txtPrefix.Text;
                ObjJobworkDL.InsertData_FromJobwork_Torpt_invoice(Id, PrintFlag, DUP, Challan_Type);                

                rptViewerCustomer frm1 = new rptViewerCustomer();
                frm1.ReportName = "JobOut.rpt";
                Flag = "JobOut.rpt";

                frm1.ReportPath = Program.oGlobal.RptPath;
                // The report declares three parameters. Only the first slot of the ten-slot array
                // is filled, with the machine id.
                frm1.ParameterFieldCount = 3;
                string[] MyArr = new string[10];
                MyArr[0] = Program.oGlobal.MacId.ToString();              
                // With preview unchecked, the report is sent straight to the printer with the same
                // name, path, count and array. With preview checked, the viewer's first item is
                // set to the machine id and the viewer is shown without blocking.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Flag, Program.oGlobal.RptPath, 3, MyArr);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm1.item[0] = Program.oGlobal.MacId.ToString();                 
                    frm1.Show();
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer other than No goes on to close the form.
                if (MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No) { }
                else { return; }
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the composed invoice number and the other job-number boxes in step with txtInvNo.
        /// Empty text is treated as job 0. Text that does not parse as an int throws and is
        /// reported by the catch, and the other boxes are left unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);

                // The same job number is copied into boxes 1, 2, 4, 5 and 6.
                txtInvNo1.Text = txtInvNo.Text.ToString();
                txtInvNo2.Text = txtInvNo.Text.ToString();
                txtInvNo4.Text = txtInvNo.Text.ToString();
                txtInvNo5.Text = txtInvNo.Text.ToString();
                txtInvNo6.Text = txtInvNo.Text.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates every data row of the grid and writes column sums into the last row, which
        /// serves as the totals row. It reads columns 15, 17, 18, 19, 20 and 23, and writes column
        /// 0 (serial), 18, 19, 21 and 24. Any exception, such as an empty cell in column 1 or 20,
        /// ends the pass and is reported by the catch.
        /// </summary>
        public void Grig_Calculat(ref DataGridView dg)
        {
            try
            {

                // CA is the index of the totals row. With one row, CA is 0, the loop is skipped
                // and the totals row gets zeros. With no rows, CA is -1, and writing to that row
                // throws into the catch.
                int CA = dg.Rows.Count - 1;
                double qty1 = 0;
                double qty2 = 0;
                double Amount = 0;
                double rateqty = 0;

                double rateqty1 = 0;
                double rateqty2 = 0;
                double Weight = 0;
                double discPer = 0;

                for (int i = 0; i < CA; i++)
                {
                    // Column 0 is renumbered 1, 2, 3 and so on in every pass.
                    dg[0, i].Value = i + 1;
                    double qty_1 = 0.00;
                    double qty_2 = 0.00;
                    double Amount_1 = 0.00;
                    double rateqty_1 = 0.00;

                    double rateqty1_1 = 0.00;
                    double rateqty2_1 = 0.00;
                    double Weight_1 = 0.00;
                    double discPer_1 = 0.00;
                    // Rows whose column 1 holds "0" only read column 20 and are left out of the
                    // totals.
                    if (dg[1, i].Value.ToString() == "0")
                    {
                        if (dg[20, i].Value != null && dg[20, i].Value.ToString() != "") { rateqty2_1 = Convert.ToDouble(dg[20, i].Value.ToString()); }
                    }
                    else
                    {
                        // Empty cells in columns 17, 18 and 19 are read as 0 and written back as
                        // "0".
                        if (dg[17, i].Value != null && dg[17, i].Value.ToString() != "") { qty_2 = Convert.ToDouble(dg[17, i].Value.ToString()); }
                        else { dg[17, i].Value = "0"; }
                        if (dg[18, i].Value != null && dg[18, i].Value.ToString() != "") { rateqty1_1 = Convert.ToDouble(dg[18, i].Value.ToString()); }
                        else { dg[18, i].Value = "0"; }
                        if (dg[19, i].Value != null && dg[19, i].Value.ToString() != "") { rateqty2_1 = Convert.ToDouble(dg[19, i].Value.ToString()); }
                        else { dg[19, i].Value = "0"; }

                        // Column 19 takes priority when both it and column 17 are positive: 10 in
                        // 19 with 4 in 17 gives 2.5 in 18. Otherwise 19 is derived from 18, so 3
                        // in 18 with 4 in 17 gives 12 in 19.
                        if (rateqty2_1 > 0 && qty_2 > 0)
                        {
                            rateqty1_1 = rateqty2_1 / qty_2;
                        }
                        else
                        {
                            rateqty2_1 = rateqty1_1 * qty_2;
                        }
                        if (dg[15, i].Value != null && dg[15, i].Value.ToString() != "") { qty_1 = Convert.ToDouble(dg[15, i].Value.ToString()); }
                        // Only column 18 is rounded, to 2 places. Column 19 is written as
                        // computed.
                        rateqty1_1 = Math.Round(rateqty1_1, 2);
                        dg[18, i].Value = rateqty1_1;

                        dg[19, i].Value = rateqty2_1;
                        // Column 20 is converted without a null check, so an empty cell there
                        // throws and ends the pass.
                        rateqty_1 = Convert.ToDouble(dg[20, i].Value.ToString());
                        // Column 20 may not exceed column 15. With 10 in 15 and 15 typed in 20, a
                        // warning is shown and 20 is cut back to 10 before it is used or summed.
                        if (rateqty_1 > qty_1)
                        {
                            MessageBox.Show("You can not Issued qty Greater Than Available Qty.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            dg[20, i].Value = qty_1;
                            rateqty_1 = qty_1;
                        }

                        // rateqty2 sums column 20 for the totals row.
                        rateqty2 = rateqty2 + rateqty_1;

                        // Column 21 is column 20 minus column 19, rounded to 2 places. For
                        // example, 15 minus 12 gives 3.
                        Weight_1 = rateqty_1 - rateqty2_1;
                        Weight_1 = Math.Round(Weight_1, 2);
                        dg[21, i].Value = Weight_1.ToString();
                        if (dg[23, i].Value != null && dg[23, i].Value.ToString() != "") { discPer_1 = Convert.ToDouble(dg[23, i].Value.ToString()); }
                        // Column 24 is column 19 times column 23. For example, 12 times 2 gives
                        // 24, and an empty column 23 counts as 0.
                        Amount_1 = (rateqty2_1 * discPer_1);
                        dg[24, i].Value = Amount_1;

                        qty1 = qty1 + qty_1;
                        qty2 = qty2 + qty_2;
                        rateqty = rateqty + rateqty1_1;
                        rateqty1 = rateqty1 + rateqty2_1;
                        Weight = Weight + Weight_1;
                        Amount = Amount + Amount_1;
                        discPer = discPer + discPer_1;
                    }

                }
                // The totals row receives sums over the counted rows only. Column 23 is summed as
                // well, not averaged.
                dg[15, CA].Value = qty1;
                dg[17, CA].Value = qty2;
                dg[18, CA].Value = rateqty;
                dg[19, CA].Value = rateqty1;
                dg[20, CA].Value = rateqty2;
                dg[21, CA].Value = Weight;
                dg[23, CA].Value = discPer;
                dg[24, CA].Value = Amount;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recalculation runs only while blnGridChanged is true. Edits made while it is false, for
        /// example after a save clears it, leave the totals row as it was.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged == true)
            {
                Grig_Calculat(ref dataGridView1);
            }
        }

        /// <summary>
        /// This handler applies the same gate as dataGridView1, using blnGridChanged2. Grids 3 to 6
        /// follow with their own flags.
        /// </summary>
        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged2 == true)
            {
                Grig_Calculat(ref dataGridView2);
            }
        }

        private void dataGridView3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged3 == true)
            {
                Grig_Calculat(ref dataGridView3);
            }
        }

        private void dataGridView4_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged4 == true)
            {
                Grig_Calculat(ref dataGridView4);
            }
        }

        private void dataGridView5_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged5 == true)
            {
                Grig_Calculat(ref dataGridView5);
            }
        }

        private void dataGridView6_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged6 == true)
            {
                Grig_Calculat(ref dataGridView6);
            }
        }


        /// <summary>
        /// Enter (character 13) is turned into a Tab, so Enter moves focus to the next control in
        /// tab order.
        /// </summary>
        private void frmJobworkOutNewForBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler applies the same Enter-to-Tab mapping to the worker list.
        /// </summary>
        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each cell entry first makes the whole grid read-only. It then reopens the grid only for
        /// columns 17 to 20 and 22 on rows other than the last, so the totals row written by
        /// Grig_Calculat cannot be edited. ReadOnly is grid-wide, so it is decided again on every
        /// cell entry.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 17)
                    { dataGridView1.ReadOnly = false; }
                    else if (e.ColumnIndex == 19)
                    { dataGridView1.ReadOnly = false; }
                    else if (e.ColumnIndex == 18)
                    { dataGridView1.ReadOnly = false; }
                    else if (e.ColumnIndex == 20)
                    { dataGridView1.ReadOnly = false; }
                    else if (e.ColumnIndex == 22)
                    { dataGridView1.ReadOnly = false; }
                    else
                    { dataGridView1.ReadOnly = true; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler applies the same column rule as dataGridView1_CellEnter to dataGridView2.
        /// </summary>
        private void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView2.ReadOnly = true;
                if (e.RowIndex != dataGridView2.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 17)
                    { dataGridView2.ReadOnly = false; }
                    else if (e.ColumnIndex == 19)
                    { dataGridView2.ReadOnly = false; }
                    else if (e.ColumnIndex == 18)
                    { dataGridView2.ReadOnly = false; }
                    else if (e.ColumnIndex == 20)
                    { dataGridView2.ReadOnly = false; }
                    else if (e.ColumnIndex == 22)
                    { dataGridView2.ReadOnly = false; }
                    else
                    { dataGridView2.ReadOnly = true; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler applies the same column rule to dataGridView3, with the last row kept
        /// read-only.
        /// </summary>
        private void dataGridView3_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView3.ReadOnly = true;
                if (e.RowIndex != dataGridView3.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 17)
                    { dataGridView3.ReadOnly = false; }
                    else if (e.ColumnIndex == 19)
                    { dataGridView3.ReadOnly = false; }
                    else if (e.ColumnIndex == 18)
                    { dataGridView3.ReadOnly = false; }
                    else if (e.ColumnIndex == 20)
                    { dataGridView3.ReadOnly = false; }
                    else if (e.ColumnIndex == 22)
                    { dataGridView3.ReadOnly = false; }
                    else
                    { dataGridView3.ReadOnly = true; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler applies the same column rule to dataGridView4.
        /// </summary>
        private void dataGridView4_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView4.ReadOnly = true;
                if (e.RowIndex != dataGridView4.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 17)
                    { dataGridView4.ReadOnly = false; }
                    else if (e.ColumnIndex == 19)
                    { dataGridView4.ReadOnly = false; }
                    else if (e.ColumnIndex == 18)
                    { dataGridView4.ReadOnly = false; }
                    else if (e.ColumnIndex == 20)
                    { dataGridView4.ReadOnly = false; }
                    else if (e.ColumnIndex == 22)
                    { dataGridView4.ReadOnly = false; }
                    else
                    { dataGridView4.ReadOnly = true; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler applies the same column rule to dataGridView5.
        /// </summary>
        private void dataGridView5_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView5.ReadOnly = true;
                if (e.RowIndex != dataGridView5.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 17)
                    { dataGridView5.ReadOnly = false; }
                    else if (e.ColumnIndex == 19)
                    { dataGridView5.ReadOnly = false; }
                    else if (e.ColumnIndex == 18)
                    { dataGridView5.ReadOnly = false; }
                    else if (e.ColumnIndex == 20)
                    { dataGridView5.ReadOnly = false; }
                    else if (e.ColumnIndex == 22)
                    { dataGridView5.ReadOnly = false; }
                    else
                    { dataGridView5.ReadOnly = true; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler applies the same column rule to dataGridView6.
        /// </summary>
        private void dataGridView6_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView6.ReadOnly = true;
                if (e.RowIndex != dataGridView6.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 17)
                    { dataGridView6.ReadOnly = false; }
                    else if (e.ColumnIndex == 19)
                    { dataGridView6.ReadOnly = false; }
                    else if (e.ColumnIndex == 18)
                    { dataGridView6.ReadOnly = false; }
                    else if (e.ColumnIndex == 20)
                    { dataGridView6.ReadOnly = false; }
                    else if (e.ColumnIndex == 22)
                    { dataGridView6.ReadOnly = false; }
                    else
                    { dataGridView6.ReadOnly = true; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires every time the form regains focus, but the set-up below runs only on the
        /// first activation, so entries survive when the form regains focus. The selling-type
        /// combos are kept hidden, and the suffix is forced to "P1".
        /// </summary>
        private void frmJobworkOutNewForBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The start log line above still runs on every activation, and this return skips
                // the rest.
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                cmbsales.Visible = false;
                cmbsales1.Visible = false;
                cmbsales2.Visible = false;
                cmbsales4.Visible = false;
                cmbsales5.Visible = false;
                cmbsales6.Visible = false;
                // Clear_Controls runs before the suffix and entry box are set, so those values are
                // what remain after set-up.
                Clear_Controls();
                if (SaveFlag == "New")
                {
                    alstWorker.Focus();
                }
                else
                {

                }
                txtSuffix.Text = "P1";
                grpentrybox.Visible = true;
                // PrintPreview defaults to "T" when the key is missing. A value other than "T" or
                // "F" leaves the checkbox as it was.
                string flgPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "PrintPreview", "T");
                if (flgPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (flgPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbsales4_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbsales2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbsales1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picking a selling type copies its Text2 into the prefix, fetches the next job number for
        /// that prefix and composes the invoice number from it. Setting txtInvNo.Text also raises
        /// txtInvNo_TextChanged when the text changes, which copies the number to the other boxes.
        /// A null selection throws and is reported by the catch.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                txtPrefix.Text = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                String Strprefix = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(Strprefix));
                int InvNo;
                InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(InvNo);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the seven group combos with the same item groups, skipping the group whose id
        /// equals DefaultPhotoGraphyItem.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGroup = new List<ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbManual.Items.Clear();
                cmbGroup1.Items.Clear();
                cmbGroup2.Items.Clear();
                cmbGroup4.Items.Clear();
                cmbGroup5.Items.Clear();
                cmbGroup6.Items.Clear();
                // K counts the entries actually added, so Items[K] is the entry just added even
                // after skips. For example, if group 0 is skipped, group 1 is added at index 0.
                int K;
                K = 0;
                if (lstItemGroup.Count > 0)
                {
                    for (int l = 0; l < lstItemGroup.Count; l++)
                    {
                        if (lstItemGroup[l].Id__IM_ItemId == Program.oGlobal.DefaultPhotoGraphyItem)
                        {
                        }
                        else
                        {
                            cmbGroup.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            cmbManual.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            cmbGroup1.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            cmbGroup2.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            cmbGroup4.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            cmbGroup5.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            cmbGroup6.Items.Add(new AmisysItem(lstItemGroup[l].Name__IM_ItemName.ToString(), lstItemGroup[l].Id__IM_ItemId));
                            // The group matching ItemGroupP becomes the shown text of every combo.
                            // The other combos copy cmbGroup's entry, which has the same text.
                            if (lstItemGroup[l].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                            {
                                cmbGroup.Text = cmbGroup.Items[K].ToString();
                                cmbManual.Text = cmbManual.Items[K].ToString();
                                cmbGroup1.Text = cmbGroup.Items[K].ToString();
                                cmbGroup2.Text = cmbGroup.Items[K].ToString();
                                cmbGroup4.Text = cmbGroup.Items[K].ToString();
                                cmbGroup5.Text = cmbGroup.Items[K].ToString();
                                cmbGroup6.Text = cmbGroup.Items[K].ToString();
                            }
                            K++;
                        }

                    }
                    // When ItemGroup is 0, the first entry replaces that choice in every combo
                    // except cmbManual. If every group was skipped, Items[0] throws and the catch
                    // reports it.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                        cmbGroup1.Text = cmbGroup.Items[0].ToString();
                        cmbGroup2.Text = cmbGroup.Items[0].ToString();
                        cmbGroup4.Text = cmbGroup.Items[0].ToString();
                        cmbGroup5.Text = cmbGroup.Items[0].ToString();
                        cmbGroup6.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the group-item list 260 and 200 from gbContainer's location, and points it at
        /// the group chosen in cmbGroup and at Program.MyCmp2. ItemFilter defaults to "false" when
        /// the key is missing.
        /// </summary>
        private void alstGrpItem_ShowList()
        {
            try
            {
                alstGrpItem.X_Axis = gbContainer.Location.X + 260;
                alstGrpItem.Y_Axis = gbContainer.Location.Y + 200;
                // A null selection in cmbGroup throws here, leaving objCmp and SearchFlag unset,
                // and the catch reports it.
                alstGrpItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstGrpItem.objCmp = Program.MyCmp2;
                alstGrpItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
