/*
 * Fills and recalculates the invoice line grid for a partial form class. Item rows have "I" in
 * column 10. When a cell changes, the row gets a tax-stripped rate in column 34, the shared
 * AmiGridView GST routine recomputes the grid, and the last row's columns 28 and 55 are copied
 * into txtP and txtTotal. The last 33 rows hold the charges, taxes, subtotals, round-off and bill
 * amount copied from ObjOrder. Calculate clears blnGridChanged while it writes cells, and the
 * cell-change handler and delete confirmation recalculate only while it is set. Deletion is
 * allowed only for confirmed item rows and is followed by recalculation and renumbering of column
 * 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Voucher.Defination;
using ABM6_Reports.Defination;
using ABM6_Reference;
using Weldano;
using ObbeNix;
using ClassLibrary1;

using System.Data.Odbc;
using ABM6_Reports;
using ABM6_Voucher;
using ABM6_Reference.Defination;

using System.Reflection;
using System.Reflection.Emit;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIONew : Form
    {
        /// <summary>
        /// Set on the first Activated call so AddColumns and Clear_Controls are not run again each
        /// time the form regains focus.
        /// </summary>
        private bool blnActivatedSetupDone;
        /// <summary>
        /// Bold font for txtP and txtTotal, created on first activation and reused on every later
        /// one.
        /// </summary>
        private Font fntTotalsBold;
        /// <summary>
        /// Copies the order's footer figures into the bottom 33 rows, counted back from the end so
        /// the block stays at the bottom whatever the number of item rows. Each charge or tax row
        /// gets its description in column 3, its percentage through ReversSetChargesPerc and its
        /// amount in column 35. Subtotal, round-off and bill rows get only column 35. The grid must
        /// already have at least 33 rows, or a negative row index throws; there is no catch here,
        /// so the caller gets the exception.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // From the top of the block: TotalAmt01, charges 1 to 5, TotalAmt02, taxes 1 to 5,
            // TotalAmt03, charges 6 to 10, TotalAmt04, taxes 6 to 10, TotalAmt05, charges 11 to
            // 15, TotalAmt06, round-off, bill amount. For example, with 40 rows TotalAmt01 goes to
            // row 7 and the bill amount to row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // Round-off goes in the second-last row and the bill amount in the very last row;
            // CellValueChanged reads columns 28 and 55 of that same last row into the text boxes.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Runs on every cell edit. While Calculate has blnGridChanged cleared, the events raised
        /// by its own writes to columns 15, 28 and 34 return at once instead of re-entering it.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {

                    // The row-level step runs first so column 34 is current before the grid-wide
                    // GST pass.
                    Calculate(e.RowIndex);

                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);


                    // Column 28 of the last row goes to txtP and column 55 to txtTotal. A null
                    // cell there throws, and the catch below shows it.
                    int z = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, z - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, z - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log, and nothing is
                // rethrown, so the grid event completes.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Works out the amount with tax removed for one item row and writes it to column 34. Rows
        /// whose column 10 is not "I" are left untouched, and the flag stays as it was.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Cleared before any cell write, so the CellValueChanged events raised by the
                    // writes below skip recalculation.
                    blnGridChanged = false;
                    double dblRate = 0.00, dblInclusiveRate = 0.00;

                    // Column 28 is copied into column 15. A blank or null column 28 leaves column
                    // 15 as it was.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        dblRate = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                        // A zero entry is replaced by "1" in the cell before the copy, so column
                        // 15 receives 1. dblRate itself is not used after this check.
                        if (dblRate == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                        }

                        dataGridView1[15, rowindex].Value = dataGridView1[28, rowindex].Value;
                    }

                    double dblAmt = 0.00;
                    double dblTax1Perc = 0.00;
                    double dblTax2Perc = 0.00;
                    double dblTax3Perc = 0.00;
                    double dblTax4Perc = 0.00;
                    double dblTaxPerc = 0.00;




                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblTax1Perc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblTax2Perc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblTax3Perc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        dblTax4Perc = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    // Percentages become fractions; for example, 9 becomes 0.09.
                    dblTax1Perc = dblTax1Perc / 100;
                    dblTax2Perc = dblTax2Perc / 100;
                    dblTax3Perc = dblTax3Perc / 100;
                    dblTax4Perc = dblTax4Perc / 100;

                    // The divisor is 1 plus all four fractions; with 9, 9, 0 and 0 it is 1.18.
                    // With non-negative percentages it is at least 1, so there is no division by
                    // zero.
                    dblTaxPerc = (dblTax1Perc + dblTax2Perc + dblTax3Perc + dblTax4Perc) + 1;
                    double dblCessExRate = 0.00;
                    // In MRP mode the fourth percentage is applied to the cmbMRP value, and the
                    // result is subtracted as a fixed sum. What remains is divided only by 1 plus
                    // the first three fractions.
                    if (txtCessType.Text == "MRP")
                    {
                        if (cmbMRP.Text.Length > 0)
                        {
                            // An empty box or a lone "." counts as 0, so nothing is subtracted.
                            // Any other non-numeric text throws.
                            if (cmbMRP.Text == ".")
                            {
                                dblCessExRate = 0;
                            }
                            else
                            {
                                dblCessExRate = Convert.ToDouble(cmbMRP.Text.ToString());
                            }
                        }
                        double dblCessAmt = dblCessExRate * dblTax4Perc;
                        double dblTaxOnCessExRate = dblTax1Perc + dblTax2Perc + dblTax3Perc + 1;
                        // Example: amount 130, MRP 100, fourth percentage 12, others 9, 9 and 0.
                        // The subtracted sum is 12, and (130 - 12) / 1.18 = 100.
                        dblInclusiveRate = (dblAmt - dblCessAmt) / dblTaxOnCessExRate;
                    }
                    else
                    {
                        // Example: amount 118 with 9, 9, 0 and 0 gives 118 / 1.18 = 100.
                        dblInclusiveRate = dblAmt / dblTaxPerc;
                    }


                    // Value Pass to Item Rate Inclusive of Tax Rate
                    dataGridView1[34, rowindex].Value = dblInclusiveRate.ToString();

                    // Restored only after the last write, so later user edits trigger
                    // recalculation again.
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as non-numeric text in a cell or the MRP box, leaves column 34
                // unchanged and is shown and logged. The flag must be restored here, or every
                // later edit would skip recalculation.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Vetoes deletion during edit mode and for any row not marked as an item; only item rows
        /// reach the confirmation prompt. Every veto also sets the row visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Start and End lines bracket the handler. A vetoed deletion returns early, so
                // only Start is logged.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", deletion is refused outright.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The item check reads e.Row, the row being deleted.
                int rowindex = e.Row.Index;
                string strItem = "";
                // Column 10 holds the row type; any row whose column 10 is not "I" cannot be
                // deleted by the user.
                if (dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    strItem = "T";
                }

                if (strItem == "T")
                {
                    // Logs the formatted text of the current cell, whichever column the cursor is
                    // in.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Runs while the row is still in the grid, and also when the user answered No.
                // UserDeletedRow recalculates again after the row is removed.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks for confirmation. Yes lets the deletion go ahead, after a GST pass if
        /// blnGridChanged is set. No cancels it and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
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
            }
        }
        /// <summary>
        /// Numbers item rows in column 0 with their grid row index, counting from 0 and including
        /// non-item rows. For example, item rows at 0, 1 and 3 get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // A null column 10 throws here and stops numbering at that row; rows before it
                    // keep their new numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Fires after the row has gone, so totals are recomputed without it and later item rows
        /// are renumbered. For example, deleting row 1 of items at 0, 1 and 2 turns the old row 2
        /// into 1.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires every time the form regains focus. Theme, rights and the print preview
        /// default are reapplied each time; AddColumns and Clear_Controls run only the first time.
        /// </summary>
        private void frmGInvoiceBELLEVIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc clicks btnCancel.
                this.CancelButton = btnCancel;
                if (!blnActivatedSetupDone)
                {
                    blnActivatedSetupDone = true;
                    AddColumns();
                    Clear_Controls();
                }
                Fill_PrintPreview_CheckBox();

                // Reads as "F" when the key is missing.
                string Custmoreflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // For a new invoice the customer box only gets focus, and its Enabled state is not
                // changed. For any other SaveFlag the box is locked when custmoreFlag is "T" and
                // unlocked otherwise.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (Custmoreflag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                    }

                }


                // Both total boxes are made editable and maroon on every activation, whatever
                // state they were left in.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                // Created once and reused; without this check each activation would create a new
                // Font.
                if (fntTotalsBold == null)
                {
                    fntTotalsBold = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                }
                txtP.Font = fntTotalsBold;
                txtTotal.Font = fntTotalsBold;
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Set after Fill_PrintPreview_CheckBox, so this INI value decides what the box
                // shows. The default is "T" when the key is missing.
                string P_PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (P_PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for txtRate is handed to KeyPressValidation, which gets the box by ref and
        /// the same event args.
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
            }
        }
        /// <summary>
        /// Selecting all on entry makes typed input replace the old value instead of adding to it.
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
            }
        }

        /// <summary>
        /// Same select-all on entry, so a new rate overwrites the old one.
        /// </summary>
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
            }
        }

        /// <summary>
        /// Same select-all on entry for the challan number.
        /// </summary>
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
            }
        }

        /// <summary>
        /// Turns Enter (char 13) into Tab so focus moves to the next control. e.Handled is not set,
        /// so the Enter key is still processed as well.
        /// </summary>
        private void frmGInvoiceBELLEVIONew_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only configures alstItem with position, group, company and filter; nothing here displays
        /// it. The position is offset from gbWork by 125 and 630.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y +630;


                // With no group selected, SelectedItem is null and reading Value throws. The catch
                // shows the error, and objCmp and SearchFlag are not set.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;

                // The filter flag is passed on as the raw INI string, which is "false" when the
                // key is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
