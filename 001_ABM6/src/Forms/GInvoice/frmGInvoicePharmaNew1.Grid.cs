/*
 * Keeps an invoice item grid in step with the stored order and with user edits. Calculate splits a
 * tax-inclusive rate on one item row into a base rate, three tax amounts and a line total. The
 * CellValueChanged handler reruns the whole-grid calculation in AmiGridView and copies the last
 * row into txtP and txtTotal. FillSetChargesAndTotalNew writes the order's charges, taxes and
 * totals into the grid's bottom 33 rows. The blnGridChanged flag is shared state: while it is
 * false, cell writes skip the handler's recalculation. Deleting a row runs UserDeletingRow (check
 * and confirm, with the row still present) and then UserDeletedRow (recalculate and renumber once
 * the row is gone).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Utilites;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM6_Challan;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.Odbc;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
        /// <summary>
        /// Copies ObjOrder's charge, tax and total fields into fixed rows counted up from the end
        /// of the grid, so the grid must have at least 33 rows or the first negative index throws.
        /// Each cell write raises CellValueChanged, which reruns the full grid calculation whenever
        /// blnGridChanged is true at that moment.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {
            // Rows are addressed from the bottom. With 40 rows, TotalAmt01 goes to row 7 (40 -
            // 33), and BillAmt goes to row 39, the last row. Column 3 holds a description and
            // column 35 holds an amount.
            this.dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString(); //First set TotalAmt01__IM_TotalAmt01
            this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // For each charge or tax row, the description is written first, then the percentage
            // through ReversSetChargesPerc, and the stored amount last, so the amount lands in
            // column 35 after the percentage call has run.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc); ;
            this.dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // A subtotal row follows each block of five charge or tax rows: TotalAmt02 here, then
            // 03, 04, 05 and 06 at rows Count-21, -15, -9 and -3.
            this.dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            // First tax block, Tax01 to Tax05, in rows Count-26 to Count-22.
            this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Second charge block, Charges06 to Charges10, in rows Count-20 to Count-16.
            this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Second tax block, Tax06 to Tax10, in rows Count-14 to Count-10.
            this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            // Third charge block, Charges11 to Charges15, in rows Count-8 to Count-4.
            this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // The last two rows hold the round-off and the final bill amount, both in column 35.
            this.dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }
        /// <summary>
        /// Recomputes one item row in place: base rate (col 34), SGST, CGST and IGST amounts (cols
        /// 47, 49, 51), total tax (col 52) and line total (col 55). It uses the quantity (col 28),
        /// the tax-inclusive rate (col 13) and the three tax percentages (cols 46, 48, 50). Blank
        /// or null inputs count as 0.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // Only rows marked "I" in column 10 are calculated. A null marker, or any other
                // marker, leaves the row untouched.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // The flag is cleared while this method writes cells, so those writes do not
                    // trigger the handler's whole-grid recalculation. It is set again at the end.
                    blnGridChanged = false;

                    double pcs = 0;
                    double bsRate = 0;
                    double bsAmt = 0;
                    double cstRate = 0;
                    double vateperc = 0;
                    double CSTTaxAmt = 0;
                    double VateTaxAmt = 0;
                    double TaxAmt = 0;
                    double BillAmt = 0;
                    double taxcstperc = 0;
                    double TaxPer = 0;

                    // If column 28 is blank, pcs stays 0 and every amount below comes out 0. The
                    // substitution of 1 applies only to a cell that holds a zero.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        pcs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // A zero quantity is shown as "1" in the cell, and pcs is set to 1 for
                        // the rest of this calculation.
                        if (pcs == 0)
                        {
                            pcs = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                    double SGSTPerc = 0;
                    double CGSTPerc = 0;
                    double IGSTPerc = 0;
                    double SGSTPercA = 0;
                    double CGSTPercA = 0;
                    double IGSTPercA = 0;
                    double TaxRate = 0;

                    // The rate in column 13 is treated as already including all three taxes. It is
                    // divided by (1 + total tax fraction) below to get the base rate.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        TaxRate = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        SGSTPerc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        CGSTPerc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        IGSTPerc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    SGSTPercA = (SGSTPerc) / 100;
                    CGSTPercA = (CGSTPerc) / 100;
                    IGSTPercA = (IGSTPerc) / 100;
                    // Example: SGST 6 and CGST 6 with IGST 0 give TaxPer = 0.06 + 0.06 + 0 + 1 =
                    // 1.12. A rate of 100 then gives bsRate = 100 / 1.12 = 89.2857...
                    TaxPer = SGSTPercA + CGSTPercA + IGSTPercA + 1;
                    bsRate = TaxRate / TaxPer;
                    // Only the displayed base rate is rounded. With AwayFromZero, a midpoint such
                    // as 0.125 becomes 0.13 rather than the banker's 0.12.
                    dataGridView1[34, rowindex].Value = Math.Round(bsRate, 2, MidpointRounding.AwayFromZero).ToString();
                    // The base amount uses the unrounded rate. For 7 pieces at 100 this gives 7 ×
                    // 89.2857... = 625.00, whereas the shown 89.29 × 7 would give 625.03.
                    bsAmt = pcs * bsRate;
                    bsAmt = Math.Round(bsAmt, 2, MidpointRounding.AwayFromZero);
                    // Column 46 is read again as the percentage for the first tax amount, so
                    // vateperc equals SGSTPerc. Columns 48 and 50 are read the same way below.
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        vateperc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Continuing the example, 625 × 6 / 100 = 37.50 goes to column 47. The CGST
                    // amount in column 49 is also 37.50, and the IGST amount in column 51 is 0.
                    VateTaxAmt = (bsAmt * vateperc / 100);
                    VateTaxAmt = Math.Round(VateTaxAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = VateTaxAmt.ToString();
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        cstRate = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    CSTTaxAmt = (bsAmt * cstRate / 100);
                    CSTTaxAmt = Math.Round(CSTTaxAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = CSTTaxAmt.ToString();
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        taxcstperc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    TaxAmt = (bsAmt * taxcstperc / 100);
                    TaxAmt = Math.Round(TaxAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = TaxAmt.ToString();
                    // The total tax is the sum of the three already rounded amounts. It is rounded
                    // again to keep two decimals: 37.50 + 37.50 + 0 = 75.00.
                    double TotalTaxAmt = CSTTaxAmt + VateTaxAmt + TaxAmt;
                    TotalTaxAmt = Math.Round(TotalTaxAmt, 2, MidpointRounding.AwayFromZero);
                    // Line total = base amount + total tax, so 625.00 + 75.00 = 700.00, matching 7
                    // pieces at the inclusive rate of 100.
                    BillAmt = bsAmt + TotalTaxAmt;
                    BillAmt = Math.Round(BillAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = TotalTaxAmt.ToString();
                    dataGridView1[55, rowindex].Value = BillAmt.ToString();
                    blnGridChanged = true;
                }
            }

            catch (Exception)
            {

            }
        }
        /// <summary>
        /// After any cell edit, while blnGridChanged is true, this recalculates the whole grid and
        /// copies the last row's column 28 and column 55 values into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count is pushed into AmiGridView before each recalculation. Text
                    // that is not an integer makes int.Parse throw, and the catch shows and logs
                    // the error.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // Calls the shared grid calculation with empty strings for both extra
                    // arguments. The grid is passed by ref.
                    AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                    int rowindex = dataGridView1.Rows.Count;
                    // The last row (Count - 1) is read as the source of the summary boxes. An
                    // empty grid or a null value there throws, and the catch below reports it.
                    txtP.Text = dataGridView1[28, rowindex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowindex - 1].Value.ToString();
                }


            }
            catch (Exception ex)
            {
                // The error text has the form "Err ~ form ~ method()  :   message Source :
                // source". It is shown in a message box and then written to the exception log. The
                // other handlers in this class report errors the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fires before the grid removes a row. Setting e.Cancel keeps the row, and e.Row.Visible =
        /// true makes sure it stays shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", no row can be deleted. The user gets a message and the row is
                // kept.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record."
                                   , "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row is the one being deleted, e.Row.
                int rowindex = e.Row.Index;
                string str = "";
                // A null in column 10 is treated as a non-item row, so no delete happens.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    str = "T";
                }
                // Only item rows go on to the confirmation step. Total, charge and other non-item
                // rows cannot be deleted this way.
                if (str == "T")
                {
                    // The log records the formatted value of the grid's current cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // This shows the Yes/No confirmation. Answering No sets e.Cancel on the same
                    // event args, which keeps the row.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs whatever the user answered. Because the Deleting event
                // comes before removal, the row is still counted here. UserDeletedRow recalculates
                // again once it is gone.
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm the deletion. Yes recalculates the grid only when
        /// blnGridChanged is true, and the row is still present at that point. No cancels the
        /// deletion and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel on the shared event args is what stops the grid from
                        // removing the row once the Deleting handler returns.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0. Non-item rows take up indexes, so item
        /// rows at positions 0, 1 and 3 get 0, 1 and 3, not 0, 1, 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long row_num = dataGridView1.Rows.Count;
                for (int i = 0; i < row_num; i++)
                {
                    // A null in column 10 throws here. The catch then shows and logs the error,
                    // and rows after that one are not renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fires after the row has left the grid. It recalculates the remaining rows first and then
        /// renumbers the item rows, so the sequence numbers match the new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                Fill_SequenceNo();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The flag is set at the top of the first activation, before any setup step. An exception
        /// part way through setup still prevents a second run on a later activation.
        /// </summary>
        private bool blnActivatedOnce = false;
        /// <summary>
        /// This runs on the first activation only. Columns are added and the controls are
        /// cleared once; later activations return at once.
        /// </summary>
        private void frmGInvoicePharmaNew1_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivatedOnce)
                {
                    return;
                }
                blnActivatedOnce = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied before the columns are added and the controls
                // cleared.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Makes Esc trigger btnCancel on this form.
                this.CancelButton = btnCancel;
                this.AddColumns();
                this.Clear_Controls();
                // With no sales account listed, the user is warned but setup continues.
                if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                Fill_PrintPreview_CheckBox();
                // The INI flag defaults to "F" when the key is absent. Only the exact value "T"
                // disables the customer list when the form is not opened as New.
                string separateCustomerButton = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice puts focus on the customer list. Other modes leave focus alone and
                // only enable or disable that list.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();

                }
                else
                {
                    if (separateCustomerButton == "T")
                    {
                        alstcustomerNew.Enabled = false;
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                    }
                }
                // The quantity and total boxes are made editable and shown in bold maroon Calibri
                // 10, with the total right-aligned. The CellValueChanged handler overwrites both
                // on each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Print preview defaults to on when the key is absent, and any value other than
                // "T" turns it off. This is set after Fill_PrintPreview_CheckBox, so it decides
                // the final checked state.
                string filename = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (filename == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref to KeyPressValidation, which handles the key for
                // txtPcs. The rate box below is handled the same way.
                this.KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Opens a modal pick list of keyword group 12, placed 20 units right of txtTransport, and
        /// copies the chosen item's text into that box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frmList4 = new ABM_6.MDI.frmList();
                frmList4.strKeyCode = "Transport";
                frmList4.Text = "Transport";
                frmList4.intKeyNo = 12;

                List<ABM6_Item.Keyword> obj = new List<ABM6_Item.Keyword>();
                // The keywords are loaded from the data layer. Each becomes an AmisysItem built
                // from its value and group number, in list order.
                obj = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < obj.Count; i++)
                {
                    items.Add(new AmisysItem(obj[i].KeyValue__Z_KeyValue, obj[i].GrpNo__Z_GrpNo));
                }

                frmList4.Myitems = items;

                frmList4.X_Axis = txtTransport.Location.X + 20;
                frmList4.Y_Axis = txtTransport.Location.Y;
                frmList4.W_Width = 320;
                frmList4.H_Height = 350;
                // ShowDialog blocks until the list closes. The selection is read before Dispose.
                // If SelItem is null, the .Text access throws and the catch reports it.
                frmList4.ShowDialog();
                SelItem = frmList4.SelItem;
                frmList4.Dispose();
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport button, but uses keyword group 11 and fills txtDeliveryAt. The
        /// list form's caption is not set here.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frmList3 = new ABM_6.MDI.frmList();
                frmList3.strKeyCode = "DeliveryAt";
                frmList3.intKeyNo = 11;


                List<ABM6_Item.Keyword> obj = new List<ABM6_Item.Keyword>();
                obj = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < obj.Count; i++)
                {
                    items.Add(new AmisysItem(obj[i].KeyValue__Z_KeyValue, obj[i].GrpNo__Z_GrpNo));
                }

                frmList3.Myitems = items;

                frmList3.X_Axis = txtDeliveryAt.Location.X + 20;
                frmList3.Y_Axis = txtDeliveryAt.Location.Y;
                frmList3.W_Width = 320;
                frmList3.H_Height = 350;
                frmList3.ShowDialog();
                SelItem = frmList3.SelItem;
                frmList3.Dispose();
                txtDeliveryAt.Text = SelItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
