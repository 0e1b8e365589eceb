/*
 * Fills and recalculates the bill grid of a jobwork purchase form and handles its row and lookup
 * events. Item rows, marked "I" in column 10, get tax-exclusive rates and per-row GST amounts from
 * Calculate. FillSetChargesAndTotalNew writes the order's charges, taxes and totals into fixed
 * footer rows counted back from the grid's end. Cell edits and row deletions hand the whole grid
 * to AmiGridView.PurchaseGridCalculate_GST, gated by the shared blnGridChanged flag, which
 * Calculate clears while it writes cells. Errors in each handler are caught, shown in a message
 * box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Item;
using ABM6_Account;
using ABM6_Challan;
using System.Xml.Linq;
using System.Diagnostics;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
        /// <summary>
        /// Copies the loaded order's charges, taxes and totals into the last 33 grid rows, indexed
        /// back from Rows.Count, so the grid must already hold at least 33 rows and the footer
        /// layout must stay fixed. Column 3 takes each description, column 35 each amount, and the
        /// percent goes through ReversSetChargesPerc with the row index. The order, counting back
        /// from the end, is: total 1, charges 1–5, total 2, taxes 1–5, total 3, charges 6–10, total
        /// 4, taxes 6–10, total 5, charges 11–15, total 6, round off, bill amount.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows.Count - 33 is the first footer row and holds only a total, so no description or
            // percent is written for it.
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

            // Subtotal rows such as this one get only an amount in column 35 and sit between each
            // block of five charges or taxes.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // The first tax block takes the six rows from Rows.Count - 26 through Rows.Count - 21,
            // with its subtotal in the last of them.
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

            // For example, with 40 rows this total lands in row 25 and the second tax block fills
            // rows 26 to 30.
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

            // The last three rows are fixed as total 6, round off and bill amount, so Rows.Count -
            // 1 always receives BillAmt.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Recomputes one item row, treating column 13 as an amount that already includes GST. The
        /// tax-exclusive rate is BasicAmt / (1 + (IGST + CGST + SGST) / 100). It is multiplied by
        /// the piece count, and each GST amount is taken on that product. Example: BasicAmt 100,
        /// IGST 18, Pcs 2 gives a divisor of 1.18 and E = 84.7458, shown as 84.75, A = 169.49, IGST
        /// amount 30.51 and gross 200.00.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // Rows without "I" in column 10, such as footer rows, are left untouched, and
                // blnGridChanged is not changed for them.
                if ((dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I"))
                {
                    // blnGridChanged is cleared while cells are written so that CellValueChanged
                    // does not rerun the whole-grid calculation on each write; it is set back at
                    // the end, also when a value cannot be read.
                    blnGridChanged = false;

                    double Pcs = 0, A = 0, B = 0, C = 0, D = 0, E = 0, F = 0, TaxPerc = 0, gstPerc2 = 0 , totalGstPerc;
                    // An empty or null piece cell leaves Pcs at 0, so A and every tax amount on
                    // this row come out as 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Pcs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                        // A zero piece count is shown as 1 in the cell, and the local Pcs is set
                        // to 1 for the rest of this pass.
                        if (Pcs == 0)
                        {
                            Pcs = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                    double IGST = 0, CGST = 0, SGST = 0,BasicAmt=0;
                    double igstamt = 0, cgstamt = 0, sgstamt = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        BasicAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        IGST = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        CGST = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        SGST = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    igstamt = IGST / 100;
                    cgstamt = CGST / 100;
                    sgstamt = SGST / 100;
                    // The three rates are summed as fractions plus 1. For example, CGST 2.5 and
                    // SGST 2.5 give 1.05, so a BasicAmt of 105 yields E = 100.
                    totalGstPerc = igstamt + cgstamt + sgstamt+1;

                    E = BasicAmt / totalGstPerc;
                    // Column 34 shows E rounded to two places, but A below uses the unrounded E,
                    // so A can differ from Pcs times the shown rate by a paisa (169.49 against 2 ×
                    // 84.75 = 169.50).
                    dataGridView1[34, rowindex].Value = Math.Round(E, 2, MidpointRounding.AwayFromZero).ToString();
    
                    // A is the taxable value of the row, and all three GST amounts are computed
                    // from it rather than from BasicAmt.
                    A = Math.Round(Pcs * E, 2, MidpointRounding.AwayFromZero);
                    
                    // C re-reads the same column 46 rate that went into IGST above, so B is the
                    // IGST amount on A.
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        C = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    // The IGST amount goes to column 47. Each tax is rounded on its own before
                    // summing, so the row total is a sum of rounded parts.
                    B = (A * C) / 100;
                    B = Math.Round(B, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = B.ToString();

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        TaxPerc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    // The CGST rate from column 48 gives the CGST amount, written to column 49.
                    D = (A * TaxPerc) / 100;
                    D = Math.Round(D, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = D.ToString();
                   
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        gstPerc2 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    F = (A * gstPerc2) / 100;
                    F = Math.Round(F, 2, MidpointRounding.AwayFromZero);
                    // Like IGST and CGST, which keep their rates in 46 and 48 and get their
                    // amounts in 47 and 49, SGST keeps its rate in 50 and gets its amount in 51.
                    dataGridView1[51, rowindex].Value = F.ToString();
              
                    // Column 52 holds the total GST of the row, and column 55 the taxable value
                    // plus that GST.
                    double dctamt = B + D + F;
                    dctamt = Math.Round(dctamt, 2, MidpointRounding.AwayFromZero);

                    double GrossAmt;
                    // With Pcs 3 and E 100 at 2.5 + 2.5 percent, A = 300, D = F = 7.50, dctamt =
                    // 15 and GrossAmt = 315.
                    GrossAmt = A + dctamt;
                    GrossAmt = Math.Round(GrossAmt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[52, rowindex].Value = dctamt.ToString();
                    dataGridView1[55, rowindex].Value = GrossAmt.ToString();
                    
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every cell change triggers a full-grid GST recalculation unless blnGridChanged is false,
        /// which Calculate sets while it writes its own cells to stop re-entry.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count is passed to AmiGridView only when the text box has text. A
                    // non-numeric entry makes int.Parse throw, which the catch reports, and the
                    // recalculation is then skipped for this change.
                    if(txtNoOfBales.Text.ToString() != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // The grid is passed by ref along with the registration type text, the reverse
                    // charge check and TDSRoundOffFlag, so those controls must hold their current
                    // values before a cell changes.
                    Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

                    // The last grid row's column 28 and 55 values are copied into txtP and
                    // txtTotal. A null value in either cell throws and is caught.
                    int pg = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, pg - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, pg - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before WinForms removes a row the user deletes, so setting e.Cancel and making the
        /// row visible again keeps it in the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                // When Flag is "E", no row may be deleted, and the user is told to add the record
                // first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int row1;
                // The row is taken from e.Row, so the check applies to the row being deleted.
                row1 = e.Row.Index;

                string StockSelectFlag = "";
                // Only item rows, with "I" in column 10, may be deleted. Any other row, such as a
                // footer row, is kept by the else branch below.
                if (dataGridView1[10, row1].Value.ToString() == "I")
                {
                    StockSelectFlag = "T";
                }

                if (StockSelectFlag == "T")
                {
                    // The logged name comes from the current cell's formatted value.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Delete_RowFrom_ItemGridView asks for confirmation and may cancel the
                    // deletion through the same event arguments.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // This recalculation runs whether the user confirmed or declined. The row is still
                // in the grid at this point, and UserDeletedRow recalculates again after removal.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                 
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
        /// Confirms a pending row deletion. Yes lets the deletion go on and recalculates the grid
        /// only while blnGridChanged is set, and No cancels it and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgr = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (dlgr)
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if ((e.Cancel))
                        {
                            e.Row.Visible = true;
                            return;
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
        /// Writes each item row's grid index into column 0. Numbers follow grid position rather
        /// than a count of item rows, so items at rows 0, 1 and 3 get 0, 1 and 3. A null in column
        /// 10 throws, and the catch stops the loop at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long ilastRow = dataGridView1.Rows.Count;
                for (int i = 0; i < ilastRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has left the grid, so this recalculation and the renumbering see the
        /// final row set.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
         
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set once the first activation has built the columns, so later activations skip that
        /// setup.
        /// </summary>
        private bool blnFormInitialised = false;

        /// <summary>
        /// Activated runs every time the form gets focus, not only once, so columns are added,
        /// controls cleared and the commission modes filled only on the first activation.
        /// </summary>
        private void frmGJobworkPurchaseProcessNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied on every activation, not only the first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnFormInitialised)
                {
                    // AddColumns must run before Clear_Controls and before any grid calculation,
                    // since the handlers read fixed column indexes such as 10, 28 and 55.
                    AddColumns();
                    Clear_Controls();
                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("Rate");
                    cmbComm.Items.Add("Qty");
                    // "Rate" is the default commission mode.
                    cmbComm.Text = cmbComm.Items[0].ToString();
                    blnFormInitialised = true;
                }

                // Only an empty sales account list leads to any action: the user is asked to
                // create the sales account, again on each activation until one exists.
                if (cmbSales.Items.Count == 1)
                {

                }
                else if (cmbSales.Items.Count > 1)
                {

                }
                else if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                
                alstcustomerNew.Focus();

                // txtP and txtTotal are made editable and styled bold maroon. CellValueChanged
                // overwrites their text whenever the grid recalculates.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;


                // The stock save flag is re-read from the company INI on each activation, under
                // section "PurchasejobworkNew", key "StockSaveFlag", with "T" when the key is
                // absent.
                ProcessStockSaveFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The text box is passed by ref to KeyPressValidation, which decides with the event
        /// arguments whether the key is accepted.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only Digit KeyPress validation
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only Digit KeyPress validation
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows a modal pick list of keyword group 12 next to txtTransport and puts the chosen
        /// entry's text into it.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selitem;
                ABM_6.MDI.frmList l = new ABM_6.MDI.frmList();
                l.strKeyCode = "Transport";
                l.Text = "Transport";
                l.intKeyNo = 12;

                List<Keyword> Keyslist = new List<Keyword>();
                Keyslist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < Keyslist.Count; i++)
                {
                    // Each keyword becomes a list item built from its key value and group number.
                    myitems.Add(new AmisysItem(Keyslist[i].KeyValue__Z_KeyValue, Keyslist[i].GrpNo__Z_GrpNo));
                }
                l.Myitems = myitems;
                // The list opens 20 pixels right of the text box at the same height, in a 320 by
                // 350 window. The coordinates are the text box's Location within its parent.
                l.X_Axis = txtTransport.Location.X + 20;
                l.Y_Axis = txtTransport.Location.Y;
                l.W_Width = 320;
                l.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after a choice
                // or close.
                l.ShowDialog();
                selitem = l.SelItem;
                // If SelItem is null, reading Text throws and the catch shows the error, leaving
                // txtTransport unchanged.
                txtTransport.Text = selitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same as the transport lookup with keyword group 11 and txtDeliveryAt, except
        /// that the list window's title is not set.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selitem;
                ABM_6.MDI.frmList l = new ABM_6.MDI.frmList();
                l.strKeyCode = "DeliveryAt";
                l.intKeyNo = 11;
                List<Keyword> Keyslist = new List<Keyword>();
                Keyslist = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < Keyslist.Count; i++)
                {
                    myitems.Add(new AmisysItem(Keyslist[i].KeyValue__Z_KeyValue, Keyslist[i].GrpNo__Z_GrpNo));
                }
                l.Myitems = myitems;
                l.X_Axis = txtDeliveryAt.Location.X + 20;
                l.Y_Axis = txtDeliveryAt.Location.Y;
                l.W_Width = 320;
                l.H_Height = 350;
                l.ShowDialog();
                selitem = l.SelItem;
                // A null SelItem throws here too, and txtDeliveryAt keeps its previous text.
                txtDeliveryAt.Text = selitem.Text;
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
