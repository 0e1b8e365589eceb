/*
 * Fills the fixed block of summary rows at the bottom of dataGridView1 from ObjOrder, and
 * recalculates the grid through Weldano.AmiGridView.InvoiceGridCalculate when cells change or rows
 * are deleted. After a cell edit it also copies columns 28 and 35 of the last row into txtP and
 * txtTotal. A user's row deletion passes through UserDeletingRow, which allows only rows marked
 * "I" in column 10, and then Delete_RowFrom_ItemGridView, which asks for confirmation. After
 * removal, UserDeletedRow renumbers the remaining "I" rows and recalculates. The blnGridChanged
 * flag gates every recalculation here, while SaveFlag, Flag, DirectFlag and EditDirectFlag select
 * the behaviour. The Activated handler does one-time setup of columns, combo lists and INI-driven
 * defaults; other handlers fill text boxes from keyword pick lists and handle selection on entry
 * and Enter-key navigation.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account.Defination;
using System.Drawing.Printing;
using ABM6_Reports;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew : Form
    {
        #region Functions

        /// <summary>
        /// Writes the order's charge, tax and total fields into the last 33 grid rows, counted back
        /// from Rows.Count, so the layout is fixed relative to the end of the grid. Column 3 takes
        /// a description, column 35 an amount, and ReversSetChargesPerc gets the same row index
        /// with the percentage. Running totals TotalAmt01 to TotalAmt05 each head a block of five
        /// (charges 1–5, taxes 1–5, charges 6–10, taxes 6–10, charges 11–15); TotalAmt06, round-off
        /// and bill amount close it. With fewer than 33 rows an index goes negative and the indexer
        /// throws; there is no catch here, so the caller receives it.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Example: with 40 rows this is row 40 - 33 = 7, so rows 0 to 6 lie above the summary
            // block and the bill amount lands in row 39. Total rows get only an amount in column
            // 35, no description or percentage.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage goes through ReversSetChargesPerc with the same row index as the
            // description and amount, so all three values of one charge stay on one row.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Tax rows follow the same three-step pattern as charge rows: description in column 3,
            // percentage through ReversSetChargesPerc, amount in column 35.
            dataGridView1[03, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[03, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // Round-off takes the second-last row and the bill amount the last row;
            // CellValueChanged later reads column 35 of that same last row back into txtTotal.
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        #endregion

        #region Events
        #region Form Events

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the whole grid after any cell edit while blnGridChanged is true, then
        /// mirrors the last row into the text boxes. In edit mode (SaveFlag "Edit") the calculation
        /// gets EditDirectFlag, otherwise DirectFlag, so one grid can be computed under either
        /// setting.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // The last row is the bill-amount row laid out by FillSetChargesAndTotalNew;
                    // its column 28 goes to txtP and column 35 to txtTotal. A null Value in either
                    // cell throws on ToString and lands in the catch below.
                    int RowCount = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The same catch block appears in each non-empty method below. It builds a message
                // from the form name, the method name taken by reflection, and the exception's
                // message and source, then shows it in a message box, writes it to the exception
                // log and echoes it to debug output. The handler then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row the user deleted; setting e.Cancel keeps the row.
        /// Deletion is refused with a warning while Flag is "E". Otherwise it is allowed only for
        /// rows whose column 10 holds "I", and every other row, such as the summary rows, is kept
        /// silently. Allowed rows go on to Delete_RowFrom_ItemGridView for confirmation.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // The cancelled row is also set visible again, so it stays shown in the grid.
                    e.Row.Visible = true;
                    return;
                }
                else
                {
                    // The row tested is the row being deleted.
                    int currentRowIndex = e.Row.Index;
                    String DescriptionItemName = "";
                    // DescriptionItemName is only an intermediate flag: "I" in column 10 maps to
                    // "T", and anything else leaves it empty so the row is kept. If that cell's
                    // Value is null, ToString throws, the catch reports it and e.Cancel stays
                    // false, so the grid goes on with the deletion.
                    if (dataGridView1[10, currentRowIndex].Value.ToString() == "I")
                    {
                        DescriptionItemName = "T";
                    }
                    if (DescriptionItemName == "T")
                    {
                        // The logged name is the formatted value of dataGridView1.CurrentCell, the
                        // cell holding focus, not a value read from e.Row.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                        Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                }
                // The end log line is reached only when the row was passed on for confirmation;
                // both cancel branches return before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Asks the user to confirm and answers through the same cancel arguments the grid passed
        /// to UserDeletingRow. On Yes the row is left to be deleted and, when blnGridChanged is
        /// true, the grid is recalculated at once. That happens before the grid removes the row,
        /// and UserDeletedRow recalculates again afterwards. On No the deletion is cancelled and
        /// the row kept visible. A dialog closed any other way matches neither case and leaves
        /// e.Cancel untouched.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            if (blnGridChanged)
                            {
                                // Recalculation here always passes "F", whatever SaveFlag is,
                                // unlike CellValueChanged, which picks EditDirectFlag or
                                // DirectFlag.
                                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                        }
                        break;

                    case DialogResult.No:

                        e.Cancel = true;
                        // e.Cancel was set on the line above, so this test always passes and the
                        // row is made visible again.
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Writes each "I" row's own grid index into column 0 and leaves other rows as they are.
        /// The numbers are positions, not a running count, so they start at 0 and skip non-"I" rows
        /// in between: items at rows 0, 1 and 3 read 0, 1 and 3. After a deletion the rows below
        /// move up and are renumbered: items at 0, 1 and 2 become 0 and 1 once row 1 is removed. A
        /// null column-10 value throws at that row, and the rows after it keep their old numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Rows.Count is read once; the loop only changes cell values, so the count stays
                // fixed throughout.
                long rowCount = dataGridView1.Rows.Count;

                for (int j = 0; j < rowCount; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        // The value stored is the int index itself, not a string as
                        // FillSetChargesAndTotalNew writes.
                        dataGridView1[00, j].Value = j;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row, so renumbering sees the final row set. The
        /// recalculation follows so the totals reflect the removal, again with "F" and only when
        /// blnGridChanged is true.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Set during the first Activated call so that handler's one-time setup is not repeated;
        /// nothing here resets it, so columns and combo lists are built once per form instance.
        /// </summary>
        private bool blnActivatedInitDone = false;

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show. Columns,
        /// controls and combo lists are set up on the first activation only, so a later
        /// activation keeps the entered or loaded values.
        /// </summary>
        private void frmInvoiceRSHNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Theme, user rights and the cancel button are applied on every activation,
                // outside the one-time block, so they are reapplied each time the form regains
                // focus.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnActivatedInitDone)
                {
                    AddColumns();
                    Clear_Controls();
                    // The flag is set before the combo lists and INI reads below. If one of those
                    // throws, the catch reports it and the remaining setup is not attempted again
                    // on later activations.
                    blnActivatedInitDone = true;

                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Items.Add("Cash Sale");
                    // "Credit Sale" is item 0 and becomes the default selection.
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    cmbPCSMtrs.Items.Clear();
                    cmbPCSMtrs.Items.Add("PCS");
                    cmbPCSMtrs.Items.Add("MTRS");

                    // Only an exact "P" from the DefaultUnit setting selects PCS; any other value,
                    // including lowercase "p", selects MTRS.
                    String strPCSMtrs = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                    if (strPCSMtrs == "P")
                    {
                        cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                    }
                    else
                    {
                        cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                    }

                    // Sales, item-group and print-preview lists are filled after the unit combo is
                    // set and before the initial focus is chosen.
                    fill_comboSales();
                    Fill_ComboItemGrp();
                    Fill_PrintPreview_CheckBox();

                    // custmoreFlag matters only outside New mode: "T" disables the customer list
                    // so it cannot be changed, and either way focus goes to txtLrNo. In New mode
                    // focus goes to the customer list instead.
                    string strcustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                    if (SaveFlag == "New")
                    {
                        alstcustomerNew.Focus();
                    }
                    else
                    {
                        if (strcustmoreFlag == "T")
                        {
                            alstcustomerNew.Enabled = false;
                            txtLrNo.Focus();
                        }
                        else
                        {
                            alstcustomerNew.Enabled = true;
                            txtLrNo.Focus();
                        }
                    }
                    // txtTotal and txtP are made editable and styled maroon bold Calibri 10.
                    // CellValueChanged overwrites both from the grid's last row on each
                    // recalculation, so a typed value lasts only until the next grid change.
                    txtTotal.Enabled = true;
                    txtTotal.ReadOnly = false;
                    txtTotal.ForeColor = Color.Maroon;

                    txtP.Enabled = true;
                    txtP.ReadOnly = false;
                    txtP.ForeColor = Color.Maroon;

                    txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                    txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                    txtTotal.TextAlign = HorizontalAlignment.Right;

                    // The print-preview box starts checked only when the PrintPriview setting
                    // reads exactly "T".
                    String strPrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                    if (strPrintPriview == "T")
                    {
                        chkPrintPreview.Checked = true;
                    }
                    else
                    {
                        chkPrintPreview.Checked = false;
                    }
                    // "Rate" is item 0 and becomes the default.
                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("Rate");
                    cmbComm.Items.Add("Qty");
                    cmbComm.Text = cmbComm.Items[0].ToString();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // This check runs on every activation, after the one-time block. When DirectFlag
                // is anything but "T", the save button and customer list end up disabled, even
                // where the code above enabled the list.
                if (DirectFlag != "T")
                {
                    btnSave.Enabled = false;
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        #endregion
        #region Button Events

        #endregion

        #region TextBox Events

        /// <summary>
        /// Key filtering for txtPcs is handed to KeyPressValidation, which receives the text box by
        /// ref together with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Same filtering as txtPcs, applied to txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Fills txtTransport from a modal pick list. Keyword group 12 from Program.ObjKeywordDL
        /// becomes a list of AmisysItem entries built from KeyValue and GrpNo, which is shown in
        /// frmList. The chosen item's Text is copied back into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;

                ABM_6.MDI.frmList FG = new ABM_6.MDI.frmList();
                FG.strKeyCode = "Transport";
                FG.Text = "Transport";
                // intKeyNo carries the same 12 that is passed to FillList below, so the form and
                // its item list refer to one keyword group.
                FG.intKeyNo = 12;

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> objItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    objItem.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                FG.Myitems = objItem;

                // The position comes from txtTransport.Location, which is relative to the text
                // box's parent container, with X shifted 20 pixels; the size is fixed at 320 by
                // 350.
                FG.X_Axis = txtTransport.Location.X + 20;
                FG.Y_Axis = txtTransport.Location.Y;
                FG.W_Width = 320;
                FG.H_Height = 350;
                FG.ShowDialog();
                // SelItem is taken after ShowDialog returns and before the form is disposed.
                SelItem = FG.SelItem;
                FG.Dispose();
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Same flow as btnTransport_Click, but with keyword group 11 and txtDeliveryAt, and no
        /// window title set on the list form.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;

                ABM_6.MDI.frmList FG = new ABM_6.MDI.frmList();
                FG.strKeyCode = "DeliveryAt";
                FG.intKeyNo = 11;

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> objItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    objItem.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }

                FG.Myitems = objItem;
                FG.X_Axis = txtDeliveryAt.Location.X + 20;
                FG.Y_Axis = txtDeliveryAt.Location.Y;
                FG.W_Width = 320;
                FG.H_Height = 350;
                FG.ShowDialog();
                SelItem = FG.SelItem;
                FG.Dispose();
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all text on entry lets typing replace the old value instead of appending to
        /// it; txtRate, txtItemRemarks, txtChallanNo and txtLrNo use the same pattern below.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }

        /// <summary>
        /// Turns Enter (character 13) into a Tab so Enter moves focus to the next control. A form's
        /// KeyPress sees keys typed into child controls only when KeyPreview is true.
        /// </summary>
        private void frmInvoiceRSHNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                System.Diagnostics.Debug.WriteLine(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + "   " + ex.Message + " " + ex.Source);
            }
        }
        #endregion

        #endregion
    }
}
