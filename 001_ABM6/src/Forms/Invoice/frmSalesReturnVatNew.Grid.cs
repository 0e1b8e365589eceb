/*
 * Fills and maintains the grid of a sales return form and handles several of its control events.
 * FillSetChargesAndTotalNew copies the order's descriptions, percentages and amounts into a fixed
 * block of 33 rows at the bottom of dataGridView1. The last row of that block holds the bill
 * amount, which the cell-change handler later copies to txtTotal. Edits and deletions rerun
 * AmiGridView.InvoiceGridCalculate when blnGridChanged is set. A user deletion passes through
 * UserDeletingRow, then Delete_RowFrom_ItemGridView for confirmation, then UserDeletedRow for
 * recalculation and renumbering, and only rows whose column 10 reads "I" can be deleted or
 * numbered. Most handlers catch every exception, show it and log it instead of letting it reach
 * the caller.
 */
namespace ABM_6.Forms.Invoice
{
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmSalesReturnVatNew : Form
    {
        /// <summary>
        /// Writes the order's totals, charges and taxes into the last 33 rows, counted back from
        /// Rows.Count, so the block stays at the bottom however many item rows sit above it. Each
        /// charge or tax row gets its description in column 3, its percentage through
        /// ReversSetChargesPerc and its amount in column 35 (0x23); total rows only get column 35.
        /// With 40 rows, TotalAmt01 lands on row 7 and BillAmt on row 39. With fewer than 33 rows
        /// the first index is negative and the indexer throws. Having no catch, that exception, or
        /// one from ToString on a null property, goes to the caller with the block half filled.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Row Count-33 holds the first subtotal, ahead of charges 1 to 5 on rows Count-32 to
            // Count-28.
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x21].Value = this.ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x20].Value = this.ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is handed to ReversSetChargesPerc with the row index instead of being
            // written to a cell here, so how and where it appears in that row is decided by that
            // method.
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x20, this.ObjOrder.Charges01Perc__IM_Charges01Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x20].Value = this.ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1f].Value = this.ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1f, this.ObjOrder.Charges02Perc__IM_Charges02Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1f].Value = this.ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjOrder.Charges03Perc__IM_Charges03Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 30].Value = this.ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1d].Value = this.ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1d, this.ObjOrder.Charges04Perc__IM_Charges04Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1d].Value = this.ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1c].Value = this.ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1c, this.ObjOrder.Charges05Perc__IM_Charges05Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1c].Value = this.ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Row Count-27 holds the second subtotal, followed by taxes 1 to 5 on rows Count-26 to
            // Count-22.
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1b].Value = this.ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1a].Value = this.ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1a, this.ObjOrder.Tax01Perc__IM_Tax01Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1a].Value = this.ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x19].Value = this.ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x19, this.ObjOrder.Tax02Perc__IM_Tax02Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x19].Value = this.ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x18].Value = this.ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x18, this.ObjOrder.Tax03Perc__IM_Tax03Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x18].Value = this.ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x17].Value = this.ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x17, this.ObjOrder.Tax04Perc__IM_Tax04Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x17].Value = this.ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x16].Value = this.ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x16, this.ObjOrder.Tax05Perc__IM_Tax05Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x16].Value = this.ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Row Count-21 holds the third subtotal, then charges 6 to 10 on rows Count-20 to
            // Count-16.
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x15].Value = this.ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjOrder.Charges06Perc__IM_Charges06Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 20].Value = this.ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x13].Value = this.ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x13, this.ObjOrder.Charges07Perc__IM_Charges07Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x13].Value = this.ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x12].Value = this.ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x12, this.ObjOrder.Charges08Perc__IM_Charges08Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x12].Value = this.ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x11].Value = this.ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x11, this.ObjOrder.Charges09Perc__IM_Charges09Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x11].Value = this.ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x10].Value = this.ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x10, this.ObjOrder.Charges10Perc__IM_Charges10Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x10].Value = this.ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Row Count-15 holds the fourth subtotal, then taxes 6 to 10 on rows Count-14 to
            // Count-10.
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 15].Value = this.ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjOrder.Tax06Perc__IM_Tax06Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 14].Value = this.ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjOrder.Tax07Perc__IM_Tax07Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 13].Value = this.ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjOrder.Tax08Perc__IM_Tax08Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 12].Value = this.ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjOrder.Tax09Perc__IM_Tax09Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 11].Value = this.ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjOrder.Tax10Perc__IM_Tax10Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 10].Value = this.ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // Row Count-9 holds the fifth subtotal, then charges 11 to 15 on rows Count-8 to
            // Count-4.
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 9].Value = this.ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjOrder.Charges11Perc__IM_Charges11Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 8].Value = this.ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjOrder.Charges12Perc__IM_Charges12Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 7].Value = this.ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjOrder.Charges13Perc__IM_Charges13Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 6].Value = this.ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjOrder.Charges14Perc__IM_Charges14Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 5].Value = this.ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjOrder.Charges15Perc__IM_Charges15Perc);
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 4].Value = this.ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The last three rows hold the sixth subtotal, the round-off and, on the final row,
            // the bill amount that dataGridView1_CellValueChanged reads back into txtTotal.
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 3].Value = this.ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 2].Value = this.ObjOrder.RoundOff__IM_RndOff.ToString();
            this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 1].Value = this.ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recalculates the grid after a cell edit and mirrors the result into the two total boxes,
        /// but only while blnGridChanged is true; with the flag false an edit changes nothing else.
        /// Column 28 (0x1c) and column 35 of the last row go to txtP and txtTotal. The column 35
        /// cell is the one FillSetChargesAndTotalNew fills with the bill amount. A null value in
        /// either cell makes ToString throw, which the catch turns into a message box and a log
        /// entry.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    // Recalculation runs first, so the last-row cells read below already hold the
                    // new figures.
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    // rowIndex holds the row count here, so rowIndex - 1 is the last row.
                    int rowIndex = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, rowIndex - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, rowIndex - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                // Shared error pattern of this form: the message joins the form name, the current
                // method's name from reflection, the exception message and its source. It is shown
                // to the user and written to the exception log, and the exception is not rethrown,
                // so the event returns normally.
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a row the user deletes may go. While Flag is "E" every deletion is
        /// refused with a message. Otherwise only a row whose column 10 reads "I" is passed on to
        /// Delete_RowFrom_ItemGridView for confirmation; any other row is refused silently by
        /// cancelling and keeping it visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting e.Cancel keeps the row in the grid, and Visible is set back to true
                    // so it stays on screen.
                    e.Cancel = true;
                    e.Row.Visible = true;
                }
                else
                {
                    long num = this.dataGridView1.Rows.Count;
                    string str = "";
                    // The row being deleted is tested.
                    int rowIndex = e.Row.Index;
                    // If column 10 of this row is null, ToString throws before e.Cancel is set,
                    // and since the catch below does not cancel, the grid goes on to remove the
                    // row.
                    if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")
                    {
                        // str becomes "T" only for an item row, and the branch below depends on
                        // it.
                        str = "T";
                    }
                    if (str == "T")
                    {
                        // The logged name is the formatted value of the grid's current cell, not
                        // of a fixed column of the row being deleted.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                        this.Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        // The early return skips the End log line, so that line is written only
                        // for item rows.
                        return;
                    }
                    Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        /// <summary>
        /// Asks the user to confirm deleting an item row; it is called from
        /// dataGridView1_UserDeletingRow with that event's arguments. On Yes the row is left to be
        /// deleted and, when blnGridChanged is set, the grid is recalculated. This runs before the
        /// grid removes the row, so dataGridView1_UserDeletedRow recalculates again afterwards. On
        /// No the deletion is cancelled and the row kept visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            if (this.blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                            }
                            break;
                        }
                    case DialogResult.No:
                        {
                            e.Cancel = true;
                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0, so the number is the row's position,
        /// not a running count of items. If rows 0, 1 and 3 read "I" in column 10 and row 2 does
        /// not, they get 0, 1 and 3. Every row is scanned, footer included, and rows without "I"
        /// keep their column 0 value. A null column 10 value throws, and the catch stops the
        /// numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Rows.Count is read once before the loop; the loop adds and removes no rows, so
                // the bound stays valid.
                long num = this.dataGridView1.Rows.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the row has left the grid, so the indexes used for numbering are
                // final and the recalculated totals leave the row out.
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                }
                // Numbering runs after the recalculation and whether or not blnGridChanged is set,
                // so item rows are renumbered after every completed user deletion.
                this.Fill_SequenceNo();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// This runs on every activation. Columns, controls, combos and grid text boxes are set up
        /// on the first activation only, so returning to the form keeps what is entered.
        /// </summary>
        private void frmSalesReturnVatNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied on every activation, not only the first, as
                // are the focus choice and the text box styling below.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                base.CancelButton = this.btnCancel;
                // For records whose SaveFlag is not "New", the branch below moves this focus on to
                // txtLrNo.
                this.alstCustomer.Focus();
                if (!this.blnActivatedOnce)
                {
                    this.blnActivatedOnce = true;
                    this.AddColumns();
                    this.Clear_Controls();
                    this.Fill_CmbTaxType();
                    this.Fill_ComboItemGrp();
                    this.Clear_GridTextBoxes();
                    this.Fill_PrintPreview_CheckBox();
                }
                // The company INI setting custmoreFlag under SalesInvoiceNew, default "F", only
                // matters when SaveFlag is not "New": "T" then disables the customer list and any
                // other value enables it.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // For a new record the customer list keeps whatever enabled state it already has;
                // only other records have it set here.
                if (this.SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else if (str == "T")
                {
                    this.alstCustomer.Enabled = false;
                    this.txtLrNo.Focus();
                }
                else
                {
                    this.alstCustomer.Enabled = true;
                    this.txtLrNo.Focus();
                }
                // Both total boxes are made editable and styled on each activation; these are the
                // boxes dataGridView1_CellValueChanged writes to.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print preview check box is set from the company INI on every activation,
                // default "T", so a change the user makes to it is reset whenever the form is
                // activated again.
                string str3 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (str3 == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Puts the input focus on alstItem, with the form's usual report-and-log catch around it.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for txtPcs is delegated to KeyPressValidation, which receives the text box
        /// by reference together with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same delegation as txtPcs_KeyPress, for txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick a transport from keyword list number 12 and puts the choice into
        /// txtTransport. Each keyword becomes an AmisysItem of its value and group number. The
        /// frmList dialog gets X_Axis 20 pixels right of the text box's Location, Y_Axis level with
        /// it, and a 320 by 350 size, and ShowDialog blocks until it closes. If the dialog closes
        /// with SelItem null, reading its Text throws and the catch reports it, leaving
        /// txtTransport unchanged.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selItem = null;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "Transport";
                list.Text = "Transport";
                list.intKeyNo = 12L;
                List<ABM6_Item.Keyword> list2 = new List<ABM6_Item.Keyword>();
                list2 = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long)list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.txtTransport.Location.X + 20;
                list.Y_Axis = this.txtTransport.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                selItem = list.SelItem;
                this.txtTransport.Text = selItem.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same picker as btnTransport_Click, but over keyword list number 11 with the result going
        /// to txtDeliveryAt; unlike that handler it sets no dialog caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selItem = null;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "DeliveryAt";
                list.intKeyNo = 11L;
                List<ABM6_Item.Keyword> list2 = new List<ABM6_Item.Keyword>();
                list2 = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> list3 = new List<AmisysItem>();
                for (int i = 0; i < list2.Count; i++)
                {
                    list3.Add(new AmisysItem(list2[i].KeyValue__Z_KeyValue, (long)list2[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = list3;
                list.X_Axis = this.txtDeliveryAt.Location.X + 20;
                list.Y_Axis = this.txtDeliveryAt.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                selItem = list.SelItem;
                this.txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Fills the invoice number boxes for the sales type selected in cmbSales. That item's
        /// Text2 becomes the prefix, and the data layer returns the number for that prefix and
        /// txtSuffix. GetInvoiceNumber turns the number into the text shown in txtInvoiceNo, which
        /// is copied to txtBaleNo. Each step reads the box the previous one wrote, so their order
        /// matters. There is no catch, so errors reach the caller: no selection gives a
        /// NullReferenceException, a non-AmisysItem an InvalidCastException, and a non-numeric or
        /// out-of-range txtInvNo a FormatException or OverflowException.
        /// </summary>
        public void Get_InvNo()
        {
            string str = ((AmisysItem)this.cmbSales.SelectedItem).Text2.ToString();
            this.txtPrefix.Text = str;
            string strTypeNo = this.txtPrefix.Text;
            this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strTypeNo, this.txtSuffix.Text));
            int invno = Convert.ToInt32(this.txtInvNo.Text.ToString());
            this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber((long)invno);
            this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Selects the whole text on entry so typing replaces the old value; the Enter handlers
        /// below for txtRate, txtItemRemarks, txtChallanNo, txtLrNo and txtNoOfBales do the same
        /// for their own boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }
    }
}
