/*
 * Runs the events of an invoice entry grid, dataGridView1, in which column 10 marks each row's
 * type ("I" for item rows) and the last 33 rows form a fixed footer of charges, taxes, subtotals,
 * round-off and bill amount. When a cell is edited, the row's column 34 is worked back from column
 * 13 and four percentage columns, then InvoiceGridCalculate_GST recalculates the whole grid, and
 * the last row's columns 28 and 55 are copied into txtP and txtTotal. The shared flag
 * blnGridChanged turns that recalculation off while code writes into the grid, so those writes do
 * not start it again. A row deletion must pass a guard (no edit in progress, item row only) and a
 * Yes/No prompt, and once the row is removed the grid is recalculated and its item rows are
 * renumbered. Activation reapplies theme, rights, focus and INI-driven settings, and each handler
 * catches any exception, shows its message, and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1New : Form
    {
        /// <summary>
        /// False until the first Activated event sets it, so AddColumns and Clear_Controls run at
        /// most once for each instance of the form.
        /// </summary>
        private bool blnActivatedSetupDone;
        /// <summary>
        /// Created on the first activation and reused on later ones, so the handler does not
        /// allocate a new Font each time the form is reactivated.
        /// </summary>
        private Font fntTotalsBold;
        /// <summary>
        /// Copies ObjOrder's footer values into the last 33 grid rows, indexed from the end as
        /// Rows.Count - k so the item rows above can be any number; with 40 rows the footer spans
        /// rows 7 to 39. Charge and tax rows take a description in column 3, a percentage applied
        /// through ReversSetChargesPerc, and an amount in column 35; subtotal rows take only column
        /// 35. The grid must already have at least 33 rows, and there is no catch here, so any
        /// exception passes to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // First footer row (Rows.Count - 33): TotalAmt01 only, with no description or
            // percentage.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // Charges 1 to 5 fill rows Rows.Count - 32 to - 28. The percentage goes through
            // ReversSetChargesPerc with the row index rather than being written straight into a
            // cell.
            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // TotalAmt02 sits between charge block 1 to 5 and tax block 1 to 5, at Rows.Count -
            // 27.
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            // Taxes 1 to 5 fill rows Rows.Count - 26 to - 22, using the same description,
            // percentage and amount pattern as the charges.
            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // TotalAmt03 at Rows.Count - 21 separates tax block 1 to 5 from charge block 6 to 10.
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            // Charges 6 to 10 fill rows Rows.Count - 20 to - 16.
            dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // TotalAmt04 at Rows.Count - 15, followed by taxes 6 to 10 in rows - 14 to - 10.
            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // TotalAmt05 at Rows.Count - 9, followed by charges 11 to 15 in rows - 8 to - 4.
            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The last three rows are TotalAmt06, round-off and bill amount, with only column 35
            // set; with 40 rows they are rows 37, 38 and 39.
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// DataGridView raises this event for values set by code as well as by the user, so the
        /// blnGridChanged check is what keeps Calculate's own writes from running this again.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // Updates the edited row's column 34 first, so the grid-wide calculation that
                    // follows reads the new value.
                    this.Calculate(e.RowIndex);
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    // The last row is the bill amount row in the footer layout. Its columns 28 and
                    // 55 feed txtP and txtTotal, and if either cell is null, ToString throws and
                    // the catch reports it.
                    int TotalRows = dataGridView1.Rows.Count;
                    this.txtP.Text = dataGridView1[28, TotalRows - 1].Value.ToString();
                    this.txtTotal.Text = dataGridView1[55, TotalRows - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        public void Calculate(int rowindex)
        {
            try
            {
                // The null check comes first because ToString on a null Value would throw before
                // the comparison.
                if ((dataGridView1[10, rowindex].Value != null) && (dataGridView1[10, rowindex].Value.ToString() == "I"))
                {
                    // Clearing the flag stops the writes to columns 28 and 34 below from
                    // re-entering CellValueChanged and calling Calculate again. It is set back to
                    // true after column 34 has been written, or when the calculation fails.
                    this.blnGridChanged = false;
                    double PrdAmt = 0.0;
                    double PrdRate = 0.0;
                    // A column 28 value that parses to zero ("0" or "0.00") is replaced with the
                    // text "1", while a null or empty cell is left as it is. Because the flag is
                    // already off, this write does not re-enter CellValueChanged.
                    if ((dataGridView1[28, rowindex].Value != null) && (dataGridView1[28, rowindex].Value.ToString() != ""))
                    {
                        PrdRate = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (PrdRate == 0.0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                    double BasicAmt = 0.0;
                    double Inchgperc = 0.0;
                    double CGST9Perc = 0.0;
                    double SGST9Perc = 0.0;
                    double Tax03Perc = 0.0;
                    double CalInchgPerc = 0.0;
                    double CalCGST9 = 0.0;
                    double CalSGST9 = 0.0;
                    double CalTax03 = 0.0;
                    double TotPerc = 0.0;
                    // Each of the five input columns is read with the same rule: null or empty
                    // gives 0, and anything else must parse as a number.
                    if ((dataGridView1[13, rowindex].Value != null) && (dataGridView1[13, rowindex].Value.ToString() != ""))
                    {
                        BasicAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if ((dataGridView1[46, rowindex].Value != null) && (dataGridView1[46, rowindex].Value.ToString() != ""))
                    {
                        Inchgperc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if ((dataGridView1[48, rowindex].Value != null) && (dataGridView1[48, rowindex].Value.ToString() != ""))
                    {
                        CGST9Perc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if ((dataGridView1[50, rowindex].Value != null) && (dataGridView1[50, rowindex].Value.ToString() != ""))
                    {
                        SGST9Perc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    if ((dataGridView1[53, rowindex].Value != null) && (dataGridView1[53, rowindex].Value.ToString() != ""))
                    {
                        Tax03Perc = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }
                    // Percentages are stored as whole numbers and turned into fractions here, so 9
                    // becomes 0.09.
                    CalInchgPerc = (Inchgperc / 100);
                    CalCGST9 = (CGST9Perc / 100);
                    CalSGST9 = (SGST9Perc / 100);
                    CalTax03 = (Tax03Perc / 100);
                    // The sum is 1 or more whenever all four percentages are non-negative. Only a
                    // total of exactly -100 makes it 0, and double division then gives Infinity or
                    // NaN instead of throwing.
                    TotPerc = ((((CalInchgPerc + CalCGST9) + CalSGST9) + CalTax03) + 1);
                    PrdAmt = (BasicAmt / TotPerc);
                    // Stored unrounded as a current-culture string, so 1000 / 1.17 is written as
                    // 854.700854700855 and not as 854.70.
                    dataGridView1[34, rowindex].Value = PrdAmt.ToString();
                    // Restored only after column 34 is written, so that write does not run the
                    // recalculation again.
                    this.blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                // Turned back on here as well, so a failed calculation does not leave every later
                // edit ignored.
                this.blnGridChanged = true;
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Raised before the grid removes the row, so the row is still present throughout this
        /// handler. A deletion is cancelled when Flag is "E" or the row is not an item row, and
        /// setting Row.Visible back to true keeps the cancelled row shown. The actual recalculation
        /// after removal happens in dataGridView1_UserDeletedRow.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" no row can be deleted, including item rows.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row type is taken from e.Row, the row being deleted. A null column
                // 10 throws here and goes to the catch.
                int currRowIndex = e.Row.Index;
                string strIType = "";
                // Only item rows get "T", so footer and subtotal rows always fall to the
                // cancelling branch below.
                if (dataGridView1[10, currRowIndex].Value.ToString() == "I")
                {
                    strIType = "T";
                }
                if (strIType == "T")
                {
                    // Logs the formatted value of the grid's current cell, which is whatever cell
                    // has focus and not a fixed name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    this.Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Runs after the prompt whether the user answered Yes or No, while the row is
                // still in the grid.
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Yes leaves e.Cancel unset, so the grid goes on to remove the row, and recalculates first
        /// only when blnGridChanged is true. No cancels the deletion and keeps the row visible. A
        /// YesNo message box returns only one of these two results.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        return;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        return;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own grid index into column 0, so the numbers follow row
        /// positions: after one of five item rows at the top is deleted, the rest get 0, 1, 2, 3. A
        /// null column 10 in any row throws, ends the loop, and leaves later rows as they were.
        /// Each write raises CellValueChanged, which recalculates when blnGridChanged is true.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rCnt = dataGridView1.Rows.Count;
                for (int I = 0; I < rCnt; I++)
                {
                    if (dataGridView1[10, I].Value.ToString() == "I")
                    {
                        dataGridView1[0, I].Value = I;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Raised after the row has been removed. The grid is recalculated before item rows are
        /// renumbered.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                this.Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Activated fires every time the form regains activation, including when a modal dialog
        /// such as the delivery list closes. Everything below reruns then, except AddColumns and
        /// Clear_Controls, which run only on the first activation.
        /// </summary>
        private void frmGInvoiceBELLEVIO1New_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are reapplied on every activation, not only when the form
                // first opens.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                if (!blnActivatedSetupDone)
                {
                    // Set before the setup calls, so if AddColumns or Clear_Controls throws, the
                    // setup is not tried again on the next activation.
                    blnActivatedSetupDone = true;
                    this.AddColumns();
                    this.Clear_Controls();
                }
                // Whatever this leaves in chkPrintPreview.Checked is overwritten further down from
                // the PrintPriview INI key.
                this.Fill_PrintPreview_CheckBox();
                // Reads custmoreFlag from the SalesInvoiceNew section of the company INI,
                // defaulting to "F". Only the exact text "T" disables the customer list.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // In "New" mode the customer list gets focus and its Enabled state is left
                // unchanged. In any other mode focus goes to txtLrNo. Because this runs on every
                // activation, focus is moved again each time the form is reactivated.
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        this.alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }
                // Both totals boxes stay editable and are shown in maroon, even though
                // CellValueChanged overwrites their text after each grid edit.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                if (fntTotalsBold == null)
                {
                    fntTotalsBold = new Font("Calibri", 10f, FontStyle.Bold);
                }
                this.txtP.Font = fntTotalsBold;
                this.txtTotal.Font = fntTotalsBold;
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                // Only the exact value "T", which is also the default when the key is missing,
                // checks the print preview box.
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPreview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Key filtering for txtRate is handed to KeyPressValidation, which receives the text box
        /// by ref along with the event args.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            {
                try
                {
                    this.KeyPressValidation(ref txtRate, e);
                }
                catch (Exception ex)
                {
                    this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                    MessageBox.Show(this.LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                }
            }
        }
        /// <summary>
        /// Lists keyword group 11 in a modal frmList placed near txtDeliveryAt and copies the
        /// chosen item's Text into the box. If SelItem is null after the dialog closes, reading
        /// item.Text throws and the catch reports it, leaving txtDeliveryAt unchanged.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;
                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "DeliveryAt";
                list.intKeyNo = 11L;
                List<Keyword> keys = new List<Keyword>();
                keys = Program.ObjKeywordDL.FillList(11L);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keys.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo.
                    items.Add(new Weldano.AmisysItem(keys[i].KeyValue__Z_KeyValue, keys[i].GrpNo__Z_GrpNo));
                }
                list.Myitems = items;
                // Location is relative to txtDeliveryAt's parent container, so the list position
                // is 20 to the right of that point with the same Y, in the parent's coordinates.
                list.X_Axis = this.txtDeliveryAt.Location.X + 20;
                list.Y_Axis = this.txtDeliveryAt.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                list.ShowDialog();
                item = list.SelItem;
                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry lets typing replace the old value. txtRate, txtChallanNo and
        /// txtLrNo do the same below.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Enter (character 13) sends a Tab so focus moves to the next control. A form receives its
        /// child controls' key presses only when KeyPreview is set, and e.Handled is not set here,
        /// so the focused control still receives the Enter key.
        /// </summary>
        private void frmGInvoiceBELLEVIO1New_KeyPress(object sender, KeyPressEventArgs e)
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
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Sets alstItem's position from gbWork's location, its group from cmbGroup's selected
        /// item, its company object, and its search flag from the Common/ItemFilter INI key
        /// (default "false"). With nothing selected in cmbGroup, reading Value fails after the
        /// position is already set, and the catch reports the error, leaving GrpNo and the later
        /// properties unchanged.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125; ;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630; ;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                this.LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
