/*
 * Recalculates allocation grids in place: row 1 holds amounts received per mode, rows 3 to the
 * second-last hold one item each, the last row gets column totals and row 2 gets what is left of
 * each received amount. Each method parses an item row's mode cells, sums them, derives the row's
 * allocated and balance cells from that sum and a pending cell, then writes totals and remainders.
 * The methods share no state beyond the grid passed in. They differ in column layout, in whether
 * and how an allocation above the pending amount is undone, and in how the current cell is reset
 * when the first mode's allocations exceed its received amount.
 */
using System;
using System.Windows.Forms;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Uses modes in columns 11-18, column 8 and pending column 10 read per row, allocation
        /// written to 19 and balance to 20. It may call itself once after resetting the cursor's
        /// cash cell, so the grid is fully rewritten by the inner call.
        /// </summary>
        static void RcptPymtGridCalculateOnce(ref DataGridView dg)
        {
            // Any exception, such as an out-of-range index or a missing column, is swallowed. The
            // grid is then left partly updated: every write made before the failure stays.
            try
            {
                // Received amounts come from row 1. A null cell is skipped and an unparseable one
                // also yields 0, because double.TryParse sets its out value to 0 on failure;
                // parsing follows the current culture.
                double dgvCASH = 0, dgvCHQT = 0, dgvDD = 0, dgvRTGS = 0, dgvNEFT = 0, dgvNetB = 0, dgvAdvB = 0, dgvSocB = 0;
                if (dg[11, 1].Value != null) double.TryParse(dg[11, 1].Value.ToString(), out dgvCASH);
                if (dg[12, 1].Value != null) double.TryParse(dg[12, 1].Value.ToString(), out dgvCHQT);
                if (dg[13, 1].Value != null) double.TryParse(dg[13, 1].Value.ToString(), out dgvDD);
                if (dg[14, 1].Value != null) double.TryParse(dg[14, 1].Value.ToString(), out dgvRTGS);
                if (dg[15, 1].Value != null) double.TryParse(dg[15, 1].Value.ToString(), out dgvNEFT);
                if (dg[16, 1].Value != null) double.TryParse(dg[16, 1].Value.ToString(), out dgvNetB);
                if (dg[17, 1].Value != null) double.TryParse(dg[17, 1].Value.ToString(), out dgvAdvB);
                if (dg[18, 1].Value != null) double.TryParse(dg[18, 1].Value.ToString(), out dgvSocB);
                int i;
                double dgvSCASH = 0, dgvSCHQT = 0, dgvSDD = 0, dgvSRTGS = 0, dgvSNEFT = 0, dgvSNetB = 0, dgvSAdvB = 0, dgvSSocB = 0;
                double dgvDPNBalance = 0;
                double dgvSPendingBal = 0;
                double dgvSTotalBal = 0;
                double dgvSBalance = 0;
                // The t-prefixed values are running totals over the item rows. The column 8 and
                // pending totals gather only rows whose column 10 is non-null, while the mode
                // totals gather every item row.
                double tdgvSCASH = 0, tdgvSCHQT = 0, tdgvSDD = 0, tdgvSRTGS = 0, tdgvSNEFT = 0, tdgvSNetB = 0, tdgvSAdvB = 0, tdgvSSocB = 0, tdgvSTotalBal = 0;
                double tdgvDPNBalance = 0, tdgvSPendingBal = 0;

                // Both start at 0, so if no current row is ever read, the row test in the cash
                // overrun check fails and no cell is reset.
                int dgvscrindex = 0;
                int dgvsccindex = 0;

                // Rows 0-2 and the last row are skipped. With four rows or fewer the loop does not
                // run, the totals stay 0 and row 2 gets the full received amounts.
                for (i = 3; i < dg.Rows.Count - 1; i++)
                {
                    // The reset is needed because TryParse runs only on non-null cells; without it
                    // a blank cell would carry the previous row's amount into this row's sum.
                    dgvSCASH = 0; dgvSCHQT = 0; dgvSDD = 0; dgvSRTGS = 0; dgvSNEFT = 0; dgvSNetB = 0; dgvSAdvB = 0; dgvSSocB = 0;
                    dgvDPNBalance = 0;
                    dgvSPendingBal = 0;
                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out dgvSCASH);
                        // A positive cash amount ticks the row's column 1 flag, and a non-positive
                        // one clears it, so the flag follows the current cash value.
                        if (dgvSCASH > 0)
                        {
                            dg[1, i].Value = true;
                        }
                        else
                        {
                            dg[1, i].Value = false;
                        }
                    }
                    if (dg[12, i].Value != null)
                    {
                        double.TryParse(dg[12, i].Value.ToString(), out dgvSCHQT);
                    }
                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out dgvSDD);
                    }
                    if (dg[14, i].Value != null)
                    {
                        double.TryParse(dg[14, i].Value.ToString(), out dgvSRTGS);
                    }
                    if (dg[15, i].Value != null)
                    {
                        double.TryParse(dg[15, i].Value.ToString(), out dgvSNEFT);
                    }
                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out dgvSNetB);
                    }

                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out dgvSAdvB);
                    }

                    if (dg[18, i].Value != null)
                    {
                        double.TryParse(dg[18, i].Value.ToString(), out dgvSSocB);
                    }

                    // Column 8 feeds only the last row's column 8 total; it plays no part in this
                    // row's own arithmetic.
                    if (dg[8, i].Value != null)
                    {
                        double.TryParse(dg[8, i].Value.ToString(), out dgvDPNBalance);
                    }

                    if (dg[10, i].Value != null)
                    {
                        double.TryParse(dg[10, i].Value.ToString(), out dgvSPendingBal);
                    }
                    // Example: cash 500 and cheque 300 with the other modes blank give a row sum
                    // of 800.
                    dgvSTotalBal = dgvSCASH + dgvSCHQT + dgvSDD + dgvSRTGS + dgvSNEFT + dgvSNetB + dgvSAdvB + dgvSSocB;

                    // Reads dg.CurrentRow on every pass. If there is no current row the cursor
                    // indices keep their previous values.
                    if (dg.CurrentRow != null && dg.CurrentRow.Visible)
                    {
                        dgvscrindex = dg.CurrentRow.Index;
                        dgvsccindex = dg.CurrentCell.ColumnIndex;
                    }

                    // A blank column 10 skips both the over-allocation test and the column 19
                    // write, so column 19 keeps its old value and the row's column 8 and pending
                    // stay out of the totals. Its modes still count, and its balance becomes 0
                    // minus the sum, for example -800.
                    if (dg[10, i].Value != null)
                    {
                        // The test is strictly greater, so an allocation equal to the pending
                        // amount is kept: pending 800 with 800 allocated passes, while 800.01 is
                        // wiped.
                        if (dgvSTotalBal > dgvSPendingBal)
                        {
                            // An allocation above the pending amount wipes every mode on the row,
                            // and the row then adds nothing to the column totals.
                            dgvSCASH = 0; dgvSCHQT = 0; dgvSDD = 0; dgvSRTGS = 0; dgvSNEFT = 0; dgvSNetB = 0; dgvSAdvB = 0; dgvSSocB = 0; dgvSTotalBal = 0;
                            dg[19, i].Value = 0;
                            dg[11, i].Value = 0;
                            dg[12, i].Value = 0;
                            dg[13, i].Value = 0;
                            dg[14, i].Value = 0;
                            dg[15, i].Value = 0;
                            dg[16, i].Value = 0;
                            dg[17, i].Value = 0;
                            dg[18, i].Value = 0;
                        }
                        else
                        {
                            // Column 19 gets the unrounded row sum.
                            dg[19, i].Value = dgvSTotalBal;
                        }

                        tdgvDPNBalance += dgvDPNBalance;
                        tdgvSPendingBal += dgvSPendingBal;
                    }


                    // Example: pending 1000 and allocated 800 leaves a balance of 200. An
                    // over-allocated row was wiped, so its balance is the full pending amount.
                    dgvSBalance = dgvSPendingBal - dgvSTotalBal;

                    dg[20, i].Value = dgvSBalance;
                    // These additions come after any wipe, so a wiped row adds 0 to every mode
                    // total.
                    tdgvSCASH += dgvSCASH;
                    tdgvSCHQT += dgvSCHQT;
                    tdgvSDD += dgvSDD;
                    tdgvSRTGS += dgvSRTGS;
                    tdgvSNEFT += dgvSNEFT;
                    tdgvSNetB += dgvSNetB;
                    tdgvSAdvB += dgvSAdvB;
                    tdgvSSocB += dgvSSocB;
                    tdgvSTotalBal += dgvSTotalBal;
                }
                // AwayFromZero makes 0.125 round to 0.13, where Math.Round's default to-even rule
                // gives 0.12. The column 8 and pending totals are not rounded.
                tdgvSCASH = Math.Round(tdgvSCASH, 2, MidpointRounding.AwayFromZero);
                tdgvSCHQT = Math.Round(tdgvSCHQT, 2, MidpointRounding.AwayFromZero);
                tdgvSDD = Math.Round(tdgvSDD, 2, MidpointRounding.AwayFromZero);
                tdgvSRTGS = Math.Round(tdgvSRTGS, 2, MidpointRounding.AwayFromZero);
                tdgvSNEFT = Math.Round(tdgvSNEFT, 2, MidpointRounding.AwayFromZero);
                tdgvSNetB = Math.Round(tdgvSNetB, 2, MidpointRounding.AwayFromZero);
                tdgvSAdvB = Math.Round(tdgvSAdvB, 2, MidpointRounding.AwayFromZero);
                tdgvSSocB = Math.Round(tdgvSSocB, 2, MidpointRounding.AwayFromZero);
                tdgvSTotalBal = Math.Round(tdgvSTotalBal, 2, MidpointRounding.AwayFromZero);

                // Re-read after the loop without the visibility test. This overrides the loop's
                // value and is the only read when the loop does not run.
                if (dg.CurrentRow != null)
                {
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                }
                // The last row is treated as the totals row; whatever it held in these cells is
                // overwritten.
                dg[11, dg.Rows.Count - 1].Value = tdgvSCASH;
                dg[12, dg.Rows.Count - 1].Value = tdgvSCHQT;
                dg[13, dg.Rows.Count - 1].Value = tdgvSDD;
                dg[14, dg.Rows.Count - 1].Value = tdgvSRTGS;
                dg[15, dg.Rows.Count - 1].Value = tdgvSNEFT;
                dg[16, dg.Rows.Count - 1].Value = tdgvSNetB;
                dg[17, dg.Rows.Count - 1].Value = tdgvSAdvB;
                dg[18, dg.Rows.Count - 1].Value = tdgvSSocB;
                dg[8, dg.Rows.Count - 1].Value = tdgvDPNBalance;
                dg[10, dg.Rows.Count - 1].Value = tdgvSPendingBal;
                dg[19, dg.Rows.Count - 1].Value = tdgvSTotalBal;
                // If cash allocated exceeds cash received while the cursor is on a non-zero cash
                // cell of a dues row, that cell is reset and the grid is recomputed. Otherwise
                // row 2 gets what is left of cash, negative on an overrun. Cash is the only mode
                // checked this way; every other mode's remainder may go negative.
                if (dgvCASH - tdgvSCASH < 0 && dgvscrindex > 1 && dgvscrindex < dg.Rows.Count - 1 && dgvsccindex == 11
                    && double.TryParse(Convert.ToString(dg[11, dgvscrindex].Value), out dgvSCASH) && dgvSCASH != 0)
                {
                    // Example: 1000 cash received, rows allocating 600 and 500, cursor on the 500
                    // cell. That cell becomes 0, and the inner call totals 600 and writes 400 to
                    // row 2. The inner call finds the cursor cell at 0, so its test fails on the
                    // non-zero check and it does not recurse again.
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                    if (dgvscrindex > 1)
                    {
                        dg[dgvsccindex, dgvscrindex].Value = 0;
                        RcptPymtGridCalculateOnce(ref dg);
                        // Returning skips the outer writes to row 2, so its other modes are set
                        // only by the inner call.
                        return;
                    }
                }
                else
                {
                    // Example: 1000 received and 600 allocated leaves 400 in row 2.
                    dg[11, 2].Value = dgvCASH - tdgvSCASH;
                }
                // No overrun test applies to these modes; for example 0 cheque received with 200
                // allocated writes -200.
                dg[12, 2].Value = dgvCHQT - tdgvSCHQT;
                dg[13, 2].Value = dgvDD - tdgvSDD;
                dg[14, 2].Value = dgvRTGS - tdgvSRTGS;
                dg[15, 2].Value = dgvNEFT - tdgvSNEFT;
                dg[16, 2].Value = dgvNetB - tdgvSNetB;
                dg[17, 2].Value = dgvAdvB - tdgvSAdvB;
                dg[18, 2].Value = dgvSocB - tdgvSSocB;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Same algorithm on a wider layout: modes in columns 21-28, with columns 6 and 20 read per
        /// row, allocation written to 29 and balance to 30. It follows the same steps as
        /// RcptPymtGridCalculate, without its cursor, cash-flag and wiped-row handling.
        /// </summary>
        public static void RcptPymtGridCalculate_04_feb_2022(ref DataGridView dg)
        {
            try
            {
                // Received amounts come from row 1 columns 21-28; blank or unparseable cells count
                // as 0.
                double dgvCASH = 0, dgvCHQT = 0, dgvDD = 0, dgvRTGS = 0, dgvNEFT = 0, dgvNetB = 0, dgvAdvB = 0, dgvSocB = 0;
                if (dg[21, 1].Value != null) double.TryParse(dg[21, 1].Value.ToString(), out dgvCASH);
                if (dg[22, 1].Value != null) double.TryParse(dg[22, 1].Value.ToString(), out dgvCHQT);
                if (dg[23, 1].Value != null) double.TryParse(dg[23, 1].Value.ToString(), out dgvDD);
                if (dg[24, 1].Value != null) double.TryParse(dg[24, 1].Value.ToString(), out dgvRTGS);
                if (dg[25, 1].Value != null) double.TryParse(dg[25, 1].Value.ToString(), out dgvNEFT);
                if (dg[26, 1].Value != null) double.TryParse(dg[26, 1].Value.ToString(), out dgvNetB);
                if (dg[27, 1].Value != null) double.TryParse(dg[27, 1].Value.ToString(), out dgvAdvB);
                if (dg[28, 1].Value != null) double.TryParse(dg[28, 1].Value.ToString(), out dgvSocB);
                int i;
                double dgvSCASH = 0, dgvSCHQT = 0, dgvSDD = 0, dgvSRTGS = 0, dgvSNEFT = 0, dgvSNetB = 0, dgvSAdvB = 0, dgvSSocB = 0;
                double dgvDPNBalance = 0;
                double dgvSPendingBal = 0;
                double dgvSTotalBal = 0;
                double dgvSBalance = 0;
                double tdgvSCASH = 0, tdgvSCHQT = 0, tdgvSDD = 0, tdgvSRTGS = 0, tdgvSNEFT = 0, tdgvSNetB = 0, tdgvSAdvB = 0, tdgvSSocB = 0, tdgvSTotalBal = 0;
                double tdgvDPNBalance = 0, tdgvSPendingBal = 0;

                int dgvscrindex = 0;
                int dgvsccindex = 0;

                for (i = 3; i < dg.Rows.Count - 1; i++)
                {
                    dgvSCASH = 0; dgvSCHQT = 0; dgvSDD = 0; dgvSRTGS = 0; dgvSNEFT = 0; dgvSNetB = 0; dgvSAdvB = 0; dgvSSocB = 0;
                    dgvDPNBalance = 0;
                    dgvSPendingBal = 0;
                    if (dg[21, i].Value != null)
                    {
                        double.TryParse(dg[21, i].Value.ToString(), out dgvSCASH);
                        // The flag is only ever set to true here; a blank, zero or negative amount
                        // leaves an earlier tick in place.
                        if (dgvSCASH > 0)
                        {
                            dg[1, i].Value = true;
                        }
                    }
                    if (dg[22, i].Value != null)
                    {
                        double.TryParse(dg[22, i].Value.ToString(), out dgvSCHQT);
                    }
                    if (dg[23, i].Value != null)
                    {
                        double.TryParse(dg[23, i].Value.ToString(), out dgvSDD);
                    }
                    if (dg[24, i].Value != null)
                    {
                        double.TryParse(dg[24, i].Value.ToString(), out dgvSRTGS);
                    }
                    if (dg[25, i].Value != null)
                    {
                        double.TryParse(dg[25, i].Value.ToString(), out dgvSNEFT);
                    }
                    if (dg[26, i].Value != null)
                    {
                        double.TryParse(dg[26, i].Value.ToString(), out dgvSNetB);
                    }

                    if (dg[27, i].Value != null)
                    {
                        double.TryParse(dg[27, i].Value.ToString(), out dgvSAdvB);
                    }

                    if (dg[28, i].Value != null)
                    {
                        double.TryParse(dg[28, i].Value.ToString(), out dgvSSocB);
                    }

                    // Column 6 feeds only the last row's column 6 total, and column 20 is this
                    // layout's pending amount.
                    if (dg[6, i].Value != null)
                    {
                        double.TryParse(dg[6, i].Value.ToString(), out dgvDPNBalance);
                    }

                    if (dg[20, i].Value != null)
                    {
                        double.TryParse(dg[20, i].Value.ToString(), out dgvSPendingBal);
                    }
                    dgvSTotalBal = dgvSCASH + dgvSCHQT + dgvSDD + dgvSRTGS + dgvSNEFT + dgvSNetB + dgvSAdvB + dgvSSocB;

                    // Unchecked CurrentRow access, which throws when there is no current row.
                    if (dg.CurrentRow.Visible)
                    {
                        dgvscrindex = dg.CurrentRow.Index;
                        dgvsccindex = dg.CurrentCell.ColumnIndex;
                    }

                    if (dg[20, i].Value != null)
                    {
                        if (dgvSTotalBal > Convert.ToDouble(dg[20, i].Value.ToString()))
                        {
                            // Only the cells are zeroed. The locals keep their parsed values, so
                            // the row still adds its amounts to the totals and column 30 gets
                            // pending minus the original sum, for example 1000 - 1100 = -100.
                            dg[29, i].Value = 0;
                            dg[21, i].Value = 0;
                            dg[22, i].Value = 0;
                            dg[23, i].Value = 0;
                            dg[24, i].Value = 0;
                            dg[25, i].Value = 0;
                            dg[26, i].Value = 0;
                            dg[27, i].Value = 0;
                            dg[28, i].Value = 0;
                            // The cell in whatever column the cursor is on is also zeroed on this
                            // row, even when that column is not a mode column.
                            dg[dgvsccindex, i].Value = 0;
                        }
                        else
                        {
                            dg[29, i].Value = dgvSTotalBal;
                        }

                        tdgvDPNBalance += dgvDPNBalance;
                        tdgvSPendingBal += dgvSPendingBal;
                    }


                    // A blank column 20 leaves pending at 0, so the balance is the negated sum.
                    dgvSBalance = dgvSPendingBal - dgvSTotalBal;

                    dg[30, i].Value = dgvSBalance;
                    tdgvSCASH += dgvSCASH;
                    tdgvSCHQT += dgvSCHQT;
                    tdgvSDD += dgvSDD;
                    tdgvSRTGS += dgvSRTGS;
                    tdgvSNEFT += dgvSNEFT;
                    tdgvSNetB += dgvSNetB;
                    tdgvSAdvB += dgvSAdvB;
                    tdgvSSocB += dgvSSocB;
                    tdgvSTotalBal += dgvSTotalBal;
                }
                // Rounded the same way as in RcptPymtGridCalculateOnce; the column 6 and pending
                // totals are not rounded.
                tdgvSCASH = Math.Round(tdgvSCASH, 2, MidpointRounding.AwayFromZero);
                tdgvSCHQT = Math.Round(tdgvSCHQT, 2, MidpointRounding.AwayFromZero);
                tdgvSDD = Math.Round(tdgvSDD, 2, MidpointRounding.AwayFromZero);
                tdgvSRTGS = Math.Round(tdgvSRTGS, 2, MidpointRounding.AwayFromZero);
                tdgvSNEFT = Math.Round(tdgvSNEFT, 2, MidpointRounding.AwayFromZero);
                tdgvSNetB = Math.Round(tdgvSNetB, 2, MidpointRounding.AwayFromZero);
                tdgvSAdvB = Math.Round(tdgvSAdvB, 2, MidpointRounding.AwayFromZero);
                tdgvSSocB = Math.Round(tdgvSSocB, 2, MidpointRounding.AwayFromZero);
                tdgvSTotalBal = Math.Round(tdgvSTotalBal, 2, MidpointRounding.AwayFromZero);

                if (dg.CurrentRow != null)
                {
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                }
                dg[21, dg.Rows.Count - 1].Value = tdgvSCASH;
                dg[22, dg.Rows.Count - 1].Value = tdgvSCHQT;
                dg[23, dg.Rows.Count - 1].Value = tdgvSDD;
                dg[24, dg.Rows.Count - 1].Value = tdgvSRTGS;
                dg[25, dg.Rows.Count - 1].Value = tdgvSNEFT;
                dg[26, dg.Rows.Count - 1].Value = tdgvSNetB;
                dg[27, dg.Rows.Count - 1].Value = tdgvSAdvB;
                dg[28, dg.Rows.Count - 1].Value = tdgvSSocB;
                dg[6, dg.Rows.Count - 1].Value = tdgvDPNBalance;
                dg[20, dg.Rows.Count - 1].Value = tdgvSPendingBal;
                dg[29, dg.Rows.Count - 1].Value = tdgvSTotalBal;
                // Any cash overrun resets the cursor's cell whatever its column, and nothing is
                // recomputed. On this path row 2's cash cell keeps whatever it held before.
                if (dgvCASH - tdgvSCASH < 0)
                {
                    // There is no null check here, so with no current row this throws and the
                    // catch skips the remaining row 2 writes.
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                    if (dgvscrindex > 1)
                    {
                        // After this reset the grid's cells no longer match the totals just
                        // written until the method runs again.
                        dg[dgvsccindex, dgvscrindex].Value = 0;
                    }
                }
                else
                {
                    dg[21, 2].Value = dgvCASH - tdgvSCASH;
                }
                // These remainders may go negative; for example 500 cheque received with 700
                // allocated writes -200.
                dg[22, 2].Value = dgvCHQT - tdgvSCHQT;
                dg[23, 2].Value = dgvDD - tdgvSDD;
                dg[24, 2].Value = dgvRTGS - tdgvSRTGS;
                dg[25, 2].Value = dgvNEFT - tdgvSNEFT;
                dg[26, 2].Value = dgvNetB - tdgvSNetB;
                dg[27, 2].Value = dgvAdvB - tdgvSAdvB;
                dg[28, 2].Value = dgvSocB - tdgvSSocB;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same column layout as RcptPymtGridCalculateOnce, but column 20 gets pending minus the
        /// allocation through dgvExtraInt. With AllowExtraInterest equal to "F" an over-allocated
        /// row is wiped; any other value, including null, drops column 15 from the row's allocation
        /// instead. Totals are written unrounded.
        /// </summary>
        public static void RcptPymtGridCalculate_New(ref DataGridView dg, string AllowExtraInterest)
        {
            try
            {
                double dgvCASH = 0, dgvCHQT = 0, dgvDD = 0, dgvRTGS = 0, dgvNEFT = 0, dgvNetB = 0, dgvAdvB = 0, dgvSocB = 0;
                if (dg[11, 1].Value != null) double.TryParse(dg[11, 1].Value.ToString(), out dgvCASH);
                if (dg[12, 1].Value != null) double.TryParse(dg[12, 1].Value.ToString(), out dgvCHQT);
                if (dg[13, 1].Value != null) double.TryParse(dg[13, 1].Value.ToString(), out dgvDD);
                if (dg[14, 1].Value != null) double.TryParse(dg[14, 1].Value.ToString(), out dgvRTGS);
                if (dg[15, 1].Value != null) double.TryParse(dg[15, 1].Value.ToString(), out dgvNEFT);
                if (dg[16, 1].Value != null) double.TryParse(dg[16, 1].Value.ToString(), out dgvNetB);
                if (dg[17, 1].Value != null) double.TryParse(dg[17, 1].Value.ToString(), out dgvAdvB);
                if (dg[18, 1].Value != null) double.TryParse(dg[18, 1].Value.ToString(), out dgvSocB);
                int i;
                double dgvSCASH = 0, dgvSCHQT = 0, dgvSDD = 0, dgvSRTGS = 0, dgvSNEFT = 0, dgvSNetB = 0, dgvSAdvB = 0, dgvSSocB = 0;
                double dgvDPNBalance = 0;
                double dgvSPendingBal = 0;
                double dgvSTotalBal = 0;
                // Holds the row sum without column 15 and drives the non-"F" branch.
                double totalFreightAmt = 0;

                double tdgvSCASH = 0, tdgvSCHQT = 0, tdgvSDD = 0, tdgvSRTGS = 0, tdgvSNEFT = 0, tdgvSNetB = 0, tdgvSAdvB = 0, tdgvSSocB = 0, tdgvSTotalBal = 0;
                double tdgvDPNBalance = 0, tdgvSPendingBal = 0;

                // Reset on every row and set only inside the column 10 block, so a row with a
                // blank column 10 gets 0 in column 20 rather than a negated sum.
                double dgvExtraInt = 0;
                int dgvscrindex = 0;
                int dgvsccindex = 0;

                for (i = 3; i < dg.Rows.Count - 1; i++)
                {
                    dgvSCASH = 0; dgvSCHQT = 0; dgvSDD = 0; dgvSRTGS = 0; dgvSNEFT = 0; dgvSNetB = 0; dgvSAdvB = 0; dgvSSocB = 0; dgvExtraInt = 0;
                    dgvDPNBalance = 0;
                    dgvSPendingBal = 0;
                    totalFreightAmt = 0;
                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out dgvSCASH);
                        // As in the other wide variant, the cash flag is only ever set, never
                        // cleared.
                        if (dgvSCASH > 0)
                        {
                            dg[1, i].Value = true;
                        }
                    }
                    if (dg[12, i].Value != null)
                    {
                        double.TryParse(dg[12, i].Value.ToString(), out dgvSCHQT);
                    }
                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out dgvSDD);
                    }
                    if (dg[14, i].Value != null)
                    {
                        double.TryParse(dg[14, i].Value.ToString(), out dgvSRTGS);
                    }
                    if (dg[15, i].Value != null)
                    {
                        double.TryParse(dg[15, i].Value.ToString(), out dgvSNEFT);
                    }
                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out dgvSNetB);
                    }

                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out dgvSAdvB);
                    }

                    if (dg[18, i].Value != null)
                    {
                        double.TryParse(dg[18, i].Value.ToString(), out dgvSSocB);
                    }

                    if (dg[8, i].Value != null)
                    {
                        double.TryParse(dg[8, i].Value.ToString(), out dgvDPNBalance);
                    }

                    if (dg[10, i].Value != null)
                    {
                        double.TryParse(dg[10, i].Value.ToString(), out dgvSPendingBal);
                    }
                    dgvSTotalBal = dgvSCASH + dgvSCHQT + dgvSDD + dgvSRTGS + dgvSNEFT + dgvSNetB + dgvSAdvB + dgvSSocB;

                    // Example: cash 300 and column 15 200 give a row sum of 500 and a value of 300
                    // here.
                    totalFreightAmt = dgvSTotalBal - dgvSNEFT;

                    // CurrentRow is not checked for null here, so with no current row this throws
                    // and the catch ends the method after the first row's flag may already be set.
                    if (dg.CurrentRow.Visible)
                    {
                        dgvscrindex = dg.CurrentRow.Index;
                        dgvsccindex = dg.CurrentCell.ColumnIndex;
                    }

                    if (dg[10, i].Value != null)
                    {
                        // The comparison is exact and case-sensitive, so "f" takes the other
                        // branch.
                        if (AllowExtraInterest == "F")
                        {

                            if (dgvSTotalBal > Convert.ToDouble(dg[10, i].Value.ToString()))
                            {
                                // As in the older variants, every mode on the row is zeroed, and
                                // the row then adds nothing to the column totals.
                                dgvSCASH = 0; dgvSCHQT = 0; dgvSDD = 0; dgvSRTGS = 0; dgvSNEFT = 0; dgvSNetB = 0; dgvSAdvB = 0; dgvSSocB = 0; dgvSTotalBal = 0;
                                dg[19, i].Value = 0;
                                dg[11, i].Value = 0;
                                dg[12, i].Value = 0;
                                dg[13, i].Value = 0;
                                dg[14, i].Value = 0;
                                dg[15, i].Value = 0;
                                dg[16, i].Value = 0;
                                dg[17, i].Value = 0;
                                dg[18, i].Value = 0;

                                // The cell in the cursor's column is zeroed on this row as well,
                                // whichever column that is.
                                dg[dgvsccindex, i].Value = 0;
                            }
                            else
                            {
                                dg[19, i].Value = dgvSTotalBal;
                            }
                            // Example: pending 1000 and allocated 800 gives 200. A rejected row
                            // gives its full pending amount.
                            dgvExtraInt = dgvSPendingBal - dgvSTotalBal;
                            // Only rows with a positive allocation add their column 8 and pending
                            // amounts to the totals. A wiped row has a sum of 0 here, so the last
                            // row's pending total covers only rows being paid.
                            if (dgvSTotalBal > 0)
                            {
                                tdgvDPNBalance += dgvDPNBalance;
                            }
                            if (dgvSTotalBal > 0)
                            {
                                tdgvSPendingBal += dgvSPendingBal;
                            }

                        }
                        else
                        {
                            // Example: cash 300, column 15 200, pending 400 gives 300 ≤ 400, so
                            // column 19 is 300 and column 20 is 100. With cash 500 instead, column
                            // 19 becomes 0 and the cursor's cell is zeroed, but the modes stay and
                            // count in the totals, and column 20 gets -100.
                            if (totalFreightAmt > Convert.ToDouble(dg[10, i].Value.ToString()))
                            {
                                dg[19, i].Value = 0;
                                dg[dgvsccindex, i].Value = 0;
                            }
                            else
                            {
                                dg[19, i].Value = totalFreightAmt;
                            }
                            dgvExtraInt = dgvSPendingBal - totalFreightAmt;
                            // The test uses the full sum, so a row that pays only through column
                            // 15 still adds its pending and column 8 amounts.
                            if (dgvSTotalBal > 0)
                            {
                                tdgvDPNBalance += dgvDPNBalance;
                            }
                            if (dgvSTotalBal > 0)
                            {
                                tdgvSPendingBal += dgvSPendingBal;
                            }
                        }
                    }


                    dg[20, i].Value = dgvExtraInt;
                    tdgvSCASH += dgvSCASH;
                    tdgvSCHQT += dgvSCHQT;
                    tdgvSDD += dgvSDD;
                    tdgvSRTGS += dgvSRTGS;
                    tdgvSNEFT += dgvSNEFT;
                    tdgvSNetB += dgvSNetB;
                    tdgvSAdvB += dgvSAdvB;
                    tdgvSSocB += dgvSSocB;
                    tdgvSTotalBal += dgvSTotalBal;
                }

                if (dg.CurrentRow != null)
                {
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                }
                // The totals are written unrounded, unlike the older variants.
                dg[11, dg.Rows.Count - 1].Value = tdgvSCASH;
                dg[12, dg.Rows.Count - 1].Value = tdgvSCHQT;
                dg[13, dg.Rows.Count - 1].Value = tdgvSDD;
                dg[14, dg.Rows.Count - 1].Value = tdgvSRTGS;
                dg[15, dg.Rows.Count - 1].Value = tdgvSNEFT;
                dg[16, dg.Rows.Count - 1].Value = tdgvSNetB;
                dg[17, dg.Rows.Count - 1].Value = tdgvSAdvB;
                dg[18, dg.Rows.Count - 1].Value = tdgvSSocB;
                dg[8, dg.Rows.Count - 1].Value = tdgvDPNBalance;
                dg[10, dg.Rows.Count - 1].Value = tdgvSPendingBal;
                // Column 19 total leaves out column 15 when "F" is not passed, as the rows do.
                dg[19, dg.Rows.Count - 1].Value = AllowExtraInterest == "F" ? tdgvSTotalBal : tdgvSTotalBal - tdgvSNEFT;
                // Only the difference is rounded: 100 received against 100.004 allocated rounds to
                // 0, so it is not treated as an overrun and row 2 gets the unrounded -0.004.
                if (Math.Round(dgvCASH - tdgvSCASH, 2, MidpointRounding.AwayFromZero) < 0)
                {
                    // With no current row this throws and the catch skips the row 2 writes.
                    // Otherwise the cursor's cell is reset with no recompute, and row 2's cash
                    // keeps its previous value.
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                    if (dgvscrindex > 1)
                    {
                        dg[dgvsccindex, dgvscrindex].Value = 0;
                    }
                }
                else
                {
                    dg[11, 2].Value = dgvCASH - tdgvSCASH;
                }
                dg[12, 2].Value = dgvCHQT - tdgvSCHQT;
                dg[13, 2].Value = dgvDD - tdgvSDD;
                dg[14, 2].Value = dgvRTGS - tdgvSRTGS;
                dg[15, 2].Value = dgvNEFT - tdgvSNEFT;
                dg[16, 2].Value = dgvNetB - tdgvSNetB;
                dg[17, 2].Value = dgvAdvB - tdgvSAdvB;
                dg[18, 2].Value = dgvSocB - tdgvSSocB;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses columns addressed by name: BankAmt and Acc2Acc to Acc5Acc are summed into Total,
        /// and Pending minus that sum goes to NetAmt. Received amounts are in row 1 and remainders
        /// go to row 2, as in the other methods. A grid lacking any named column makes the indexer
        /// throw, and the catch ends the method.
        /// </summary>
        static void RcptPymtGridCalculateCALRIVIOOnce(ref DataGridView dg)
        {
            try
            {
                // Row 1 amounts; blank or unparseable cells count as 0.
                double dgvSBankAmt = 0, dgvSAcc2Acc = 0, dgvSAcc3Acc = 0, dgvSAcc4Acc = 0, dgvSAcc5Acc = 0;
                if (dg["BankAmt", 1].Value != null) double.TryParse(dg["BankAmt", 1].Value.ToString(), out dgvSBankAmt);
                if (dg["Acc2Acc", 1].Value != null) double.TryParse(dg["Acc2Acc", 1].Value.ToString(), out dgvSAcc2Acc);
                if (dg["Acc3Acc", 1].Value != null) double.TryParse(dg["Acc3Acc", 1].Value.ToString(), out dgvSAcc3Acc);
                if (dg["Acc4Acc", 1].Value != null) double.TryParse(dg["Acc4Acc", 1].Value.ToString(), out dgvSAcc4Acc);
                if (dg["Acc5Acc", 1].Value != null) double.TryParse(dg["Acc5Acc", 1].Value.ToString(), out dgvSAcc5Acc);

                int i;
                // dgvSCASH holds the row's BankAmt value despite its name.
                double dgvSCASH = 0, dgvSCACC2ACC = 0, dgvSCACC3ACC = 0, dgvSCACC4ACC = 0, dgvSCACC5ACC = 0;

                double dgvPendingamt = 0;
                double dgvSTotalBal = 0;
                double dgvSNetBal = 0;
                // tdgvSCHQT accumulates the Acc2Acc column. Pending and NetAmt are not totalled.
                double tdgvSCASH = 0, tdgvSCHQT = 0, tdgvSCACC3ACC = 0, tdgvSACC4ACC = 0, tdgvSACC5ACC = 0, tdgvSTotalBal = 0;

                int dgvscrindex = 0;
                int dgvsccindex = 0;

                for (i = 3; i < dg.Rows.Count - 1; i++)
                {
                    dgvSCASH = 0; dgvSCACC2ACC = 0; dgvSCACC3ACC = 0; dgvSCACC4ACC = 0; dgvSCACC5ACC = 0;
                    dgvPendingamt = 0;
                    // Resetting the sum and NetAmt each row means a row with a blank Pending gets
                    // NetAmt 0 rather than the previous row's value.
                    dgvSTotalBal = 0;
                    dgvSNetBal = 0;
                    if (dg["BankAmt", i].Value != null)
                    {
                        double.TryParse(dg["BankAmt", i].Value.ToString(), out dgvSCASH);
                        // Like RcptPymtGridCalculate, a non-positive bank amount clears the column
                        // 1 flag, so the flag follows the current value. A blank BankAmt cell
                        // leaves the flag untouched.
                        if (dgvSCASH > 0)
                        {
                            dg[1, i].Value = true;
                        }
                        else
                        {
                            dg[1, i].Value = false;
                        }
                    }
                    if (dg["Acc2Acc", i].Value != null)
                    {
                        double.TryParse(dg["Acc2Acc", i].Value.ToString(), out dgvSCACC2ACC);
                    }
                    if (dg["Acc3Acc", i].Value != null)
                    {
                        double.TryParse(dg["Acc3Acc", i].Value.ToString(), out dgvSCACC3ACC);
                    }
                    if (dg["Acc4Acc", i].Value != null)
                    {
                        double.TryParse(dg["Acc4Acc", i].Value.ToString(), out dgvSCACC4ACC);
                    }
                    if (dg["Acc5Acc", i].Value != null)
                    {
                        double.TryParse(dg["Acc5Acc", i].Value.ToString(), out dgvSCACC5ACC);
                    }



                    if (dg["Pending", i].Value != null)
                    {
                        double.TryParse(dg["Pending", i].Value.ToString(), out dgvPendingamt);
                    }

                    dgvSTotalBal = dgvSCASH + dgvSCACC2ACC + dgvSCACC3ACC + dgvSCACC4ACC + dgvSCACC5ACC;


                    if (dg.CurrentRow != null && dg.CurrentRow.Visible)
                    {
                        dgvscrindex = dg.CurrentRow.Index;
                        dgvsccindex = dg.CurrentCell.ColumnIndex;
                    }

                    if (dg["Pending", i].Value != null)
                    {
                        if (dgvSTotalBal > Convert.ToDouble(dg["Pending", i].Value.ToString()))
                        {
                        }
                        // Total is written whatever its relation to Pending, so no row is wiped
                        // here. Example: Pending 500 with BankAmt 200 and Acc2Acc 100 gives Total
                        // 300 and NetAmt 200.
                        dg["Total", i].Value = dgvSTotalBal;
                        dgvSNetBal = dgvPendingamt - dgvSTotalBal;
                    }




                    dg["NetAmt", i].Value = dgvSNetBal;
                    // These totals are written to the last row unrounded.
                    tdgvSCASH += dgvSCASH;
                    tdgvSCHQT += dgvSCACC2ACC;
                    tdgvSCACC3ACC += dgvSCACC3ACC;
                    tdgvSACC4ACC += dgvSCACC4ACC;
                    tdgvSACC5ACC += dgvSCACC5ACC;
                    tdgvSTotalBal += dgvSTotalBal;
                }


                if (dg.CurrentRow != null)
                {
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                }
                dg["BankAmt", dg.Rows.Count - 1].Value = tdgvSCASH;
                dg["Acc2Acc", dg.Rows.Count - 1].Value = tdgvSCHQT;
                dg["Acc3Acc", dg.Rows.Count - 1].Value = tdgvSCACC3ACC;
                dg["Acc4Acc", dg.Rows.Count - 1].Value = tdgvSACC4ACC;
                dg["Acc5Acc", dg.Rows.Count - 1].Value = tdgvSACC5ACC;
                dg["Total", dg.Rows.Count - 1].Value = tdgvSTotalBal;


                // With no current row an overrun falls to the else branch, and row 2 gets the
                // negative remainder.
                if (dgvSBankAmt - tdgvSCASH < 0 && dg.CurrentRow != null)
                {
                    dgvscrindex = dg.CurrentRow.Index;
                    dgvsccindex = dg.CurrentCell.ColumnIndex;
                    // Column 0 and rows 0-1 are excluded, so any other cell under the cursor is
                    // zeroed with no recompute. Row 2's BankAmt then keeps its previous value.
                    if (dgvscrindex > 1 && dgvsccindex >= 1)
                    {
                        dg[dgvsccindex, dgvscrindex].Value = 0;


                    }
                }
                else
                {
                    // Example: 1000 received and 750 allocated across rows leaves 250.
                    dg["BankAmt", 2].Value = dgvSBankAmt - tdgvSCASH;
                }
                // The Acc columns have no overrun test, so their remainders may go negative.
                dg["Acc2Acc", 2].Value = dgvSAcc2Acc - tdgvSCHQT;
                dg["Acc3Acc", 2].Value = dgvSAcc3Acc - tdgvSCACC3ACC;
                dg["Acc4Acc", 2].Value = dgvSAcc4Acc - tdgvSACC4ACC;
                dg["Acc5Acc", 2].Value = dgvSAcc5Acc - tdgvSACC5ACC;

            }
            catch (Exception)
            {
            }
        }
    }
}
