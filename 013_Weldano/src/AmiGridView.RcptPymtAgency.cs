/*
 * Recalculates an agency payment grid in a single pass over its rows, with one method per
 * calculation variant. Each method reads starting amounts from row 1, columns 16 to 25, and walks
 * the detail rows from row 3 up to the row before the last. For each row it adds up the entered
 * columns and caps the result against column 13. It writes per-row results into columns 26 and 27,
 * column totals into the last row, and each starting amount minus its column total into row 2. The
 * only state the three methods share is the grid itself, its current cell and the operator
 * settings read from CmpIniPath.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using ClassLibrary1;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Uses three operator settings, so columns 23, 24 and 25 can each be added or subtracted.
        /// A row whose sum exceeds its limit has all of columns 16 to 27 cleared, and column 26
        /// then gets only columns 16 and 17. The grid needs at least three rows, because rows 1 and
        /// 2 are indexed directly, and its last row is treated as the totals row.
        /// </summary>
        static void RcptPymtGridCalculateAgency_TorverexOnce(ref DataGridView dg)
        {
            // Any exception inside this block ends the calculation without notice. Cells written
            // before the failure keep their new values, so the grid can be left partly
            // recalculated.
            try
            {
                int j;
              
                // The dblPrevious locals hold row 1, columns 16 to 25, in declaration order. They
                // are the starting amounts from which row 2's remainders are later subtracted.
                double dblPreviousAgencyFee=0;
                double dblPreviousDueDateInt = 0;
                double dblPreviousOthers = 0;
                double dblPreviousDueForPaymentAgency = 0;
                double dblPreviousPrevPymtFee = 0;
                double dblPreviousPrevPymtDueDate = 0;
                double dblPreviousPrevPymtOthers = 0;
                double dblPreviousAgencyTotalSetup = 0;
                double dblPreviousPaidToAgency = 0;
                double dblPreviousTotalInterest = 0;
                
                // These locals hold one detail row and are reset at the top of each pass. Their
                // names do not follow the columns: column 16 goes to dblLatestPaidToAgency, 17 to
                // DueDate, 18 to Others, 19 to AgencyFee, 20 to DueDateInt, 21 to Others, 22 to
                // PrevPymtFee, 23 to PrevPymtDueDate, 24 to PrevPymtOthers and 25 to
                // dblDiffLatest. Columns 11, 12 and 13 go to PrevPymtSum, PrevPymtPaid and
                // PrevPymtBalance.
                double dblLatestPaidToAgency=0;
                double dblLatestPaidToAgencyDueDate=0;
                double dblLatestPaidToAgencyOthers = 0;
                double dblLatestPaidToAgencySum = 0;
                double dblLatestAgencyFee = 0;
                double dblLatestDueDateInt = 0;
                double dblLatestOthers = 0;
                // This is not reset with the other per-row locals. It is re-read from column 13 on
                // every row where that cell has a value, and it is only compared on such rows.
                double dblLatestAgencyLimit = 0;
                double dblLatestPrevPymtFee=0;
                double dblLatestPrevPymtDueDate = 0; 
                double dblLatestPrevPymtOthers = 0;
                double dblLatestPrevPymtSum = 0;
                double dblLatestPrevPymtPaid = 0;
                double dblLatestPrevPymtBalance = 0;
                double dblPrevAgencySum = 0;
                double dblDiffLatest = 0;

                // The totals are keyed by column, not by name: dblTotalPaidToAgency, DueDate and
                // Others hold the sums of columns 22, 23 and 24. dblTotalPaidToAgencySum holds the
                // sum of column 27.
                double dblTotalPaidToAgency = 0;
                double dblTotalPaidToAgencyDueDate = 0;
                double dblTotalPaidToAgencyOthers = 0;
                double dblTotalPaidToAgencySum = 0;

                // These three hold the sums of columns 16, 17 and 18.
                double dblTotalLatestAgencyFee = 0;
                double dblTotalLatestDueDateInt = 0;
                double dblTotalLatestOthers = 0;

                // These hold the sums of columns 19, 20, 21, 11, 12, 13 and 25, in declaration
                // order.
                double dblTotalLatestPrevPymtFee = 0;
                double dblTotalLatestPrevPymtDueDate = 0;
                double dblTotalLatestPrevPymtOthers = 0;
                double dblTotalLatestPrevPymtSum = 0;
                double dblTotalLatestPrevPymtPaid = 0;
                double dblTotalLatestPrevPymtBalance = 0;
                double dblTotalDiffLatest = 0;
                // Sum of each row's computed total, written to column 26 of the totals row.
                double dblTotalLatestPaidToAgency = 0;
                
                string strOperatorOther, strOperatorInt, strOperatorAcc10;

                int iCurrentRowIndex = 0;
                int iCurrentColIndex = 0;

                // A null cell leaves the starting amount at 0. Text that does not parse also gives
                // 0, because TryParse writes 0 to its out argument on failure.
                if (dg[16, 1].Value != null) double.TryParse(dg[16, 1].Value.ToString(), out dblPreviousAgencyFee);
                if (dg[17, 1].Value != null) double.TryParse(dg[17, 1].Value.ToString(), out dblPreviousDueDateInt);
                if (dg[18, 1].Value != null) double.TryParse(dg[18, 1].Value.ToString(), out dblPreviousOthers);
                if (dg[19, 1].Value != null) double.TryParse(dg[19, 1].Value.ToString(), out dblPreviousDueForPaymentAgency);
                if (dg[20, 1].Value != null) double.TryParse(dg[20, 1].Value.ToString(), out dblPreviousPrevPymtFee);
                if (dg[21, 1].Value != null) double.TryParse(dg[21, 1].Value.ToString(), out dblPreviousPrevPymtDueDate);
                if (dg[22, 1].Value != null) double.TryParse(dg[22, 1].Value.ToString(), out dblPreviousPrevPymtOthers);
                if (dg[23, 1].Value != null) double.TryParse(dg[23, 1].Value.ToString(), out dblPreviousAgencyTotalSetup);
                if (dg[24, 1].Value != null) double.TryParse(dg[24, 1].Value.ToString(), out dblPreviousPaidToAgency);
                if (dg[25, 1].Value != null) double.TryParse(dg[25, 1].Value.ToString(), out dblPreviousTotalInterest);

                // Only the exact string "-" switches a term to subtraction when the sum is built.
                // The limit below adds a term only on the exact string "+". A value that is
                // neither therefore adds to the sum but not to the limit.
                strOperatorOther = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "OthersOperator", "+");
                strOperatorInt = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "InterestOperator", "+");
                strOperatorAcc10 = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "Acc10Operator", "+");
                
                // Rows 0 to 2 and the last row are skipped, and the last row receives the totals.
                // With 10 rows, j runs from 3 to 8 and row 9 holds the totals. With four rows or
                // fewer the loop does not run and every total written is 0.
                for (j = 3; j < dg.Rows.Count - 1; j++)
                {
                    // Resetting here means a null cell counts as zero. Without it, the value from
                    // the previous row would carry over.
                    dblLatestPaidToAgency=0;
                    dblLatestPaidToAgencyDueDate = 0;
                    dblLatestPaidToAgencyOthers = 0;
                    dblLatestPaidToAgencySum = 0;
                    dblLatestAgencyFee=0;
                    dblLatestDueDateInt=0;
                    dblLatestOthers=0;
                    dblLatestPrevPymtFee = 0;
                    dblLatestPrevPymtDueDate = 0;
                    dblLatestPrevPymtOthers = 0;
                    dblLatestPrevPymtSum = 0;
                    dblLatestPrevPymtPaid = 0;
                    dblLatestPrevPymtBalance = 0;
                    dblPrevAgencySum = 0;
                    dblDiffLatest = 0;

                    if (dg[16, j].Value != null)
                    {
                        double.TryParse(dg[16, j].Value.ToString(), out dblLatestPaidToAgency);
                    }
                    if (dg[17, j].Value != null)
                    {
                        double.TryParse(dg[17, j].Value.ToString(), out dblLatestPaidToAgencyDueDate);
                    }
                    if (dg[18, j].Value != null)
                    {
                        double.TryParse(dg[18, j].Value.ToString(), out dblLatestPaidToAgencyOthers);
                    }
                    if (dg[19, j].Value != null)
                    {
                        double.TryParse(dg[19, j].Value.ToString(), out dblLatestAgencyFee);
                    }
                    if (dg[20, j].Value != null)
                    {
                        double.TryParse(dg[20, j].Value.ToString(), out dblLatestDueDateInt);
                    }
                    if (dg[21, j].Value != null)
                    {
                        double.TryParse(dg[21, j].Value.ToString(), out dblLatestOthers);
                    }
                    if (dg[22, j].Value != null)
                    {
                        double.TryParse(dg[22, j].Value.ToString(), out dblLatestPrevPymtFee);
                    }
                    if (dg[23, j].Value != null)
                    {
                        double.TryParse(dg[23, j].Value.ToString(), out dblLatestPrevPymtDueDate);
                    }
                    if (dg[24, j].Value != null)
                    {
                        double.TryParse(dg[24, j].Value.ToString(), out dblLatestPrevPymtOthers);
                    }
                    if (dg[25, j].Value != null)
                    {
                        double.TryParse(dg[25, j].Value.ToString(), out dblDiffLatest);
                    }
                    if (dg[11, j].Value != null)
                    {
                        double.TryParse(dg[11, j].Value.ToString(), out dblLatestPrevPymtSum);
                    }
                    if (dg[12, j].Value != null)
                    {
                        double.TryParse(dg[12, j].Value.ToString(), out dblLatestPrevPymtPaid);
                    }
                    // Column 13 seeds both the balance and the limit. The limit keeps this raw
                    // value when InterestOperator is not "+".
                    if (dg[13, j].Value != null)
                    {
                        double.TryParse(dg[13, j].Value.ToString(), out dblLatestPrevPymtBalance);
                        double.TryParse(dg[13, j].Value.ToString(), out dblLatestAgencyLimit);
                    }

                    // Columns 16 through 22 are always added. Only columns 23, 24 and 25 depend on
                    // the operator settings.
                    dblLatestPaidToAgencySum = dblLatestPaidToAgency;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPaidToAgencyDueDate;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPaidToAgencyOthers;

                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestAgencyFee;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestDueDateInt;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestOthers;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtFee;

                    // Column 23 is added or subtracted according to InterestOperator.
                    if (strOperatorInt == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblLatestPrevPymtDueDate;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtDueDate;
                    }


                    // Column 24 is added or subtracted according to OthersOperator.
                    if (strOperatorOther == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblLatestPrevPymtOthers;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtOthers;
                    }

                    // Column 25 is added or subtracted according to Acc10Operator.
                    if (strOperatorAcc10 == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblDiffLatest;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblDiffLatest;
                    }


                    // Example with every operator "+", column 13 at 100, column 23 at 10, column
                    // 24 at 5 and column 25 at 0: the limit is 100 + 10 + 5 + 0 = 115. With
                    // InterestOperator "-", the limit starts from the raw column 13 value of 100,
                    // and the sum subtracts column 23 instead.
                    if (strOperatorInt == "+")
                    {
                        dblLatestAgencyLimit = dblLatestPrevPymtBalance + dblLatestPrevPymtDueDate;
                    }
                    if (strOperatorOther == "+")
                    {               
                        dblLatestAgencyLimit = dblLatestAgencyLimit + dblLatestPrevPymtOthers;
                    }
                    if (strOperatorAcc10 == "+")
                    {
                        dblLatestAgencyLimit = dblLatestAgencyLimit + dblDiffLatest;
                    }
                    // The grid's current cell is the one the user is editing. When there is none,
                    // no cell is zeroed.
                    if (dg.CurrentRow == null)
                    {
                        iCurrentRowIndex = 0;
                        iCurrentColIndex = 0;
                    }
                    else
                    {
                        // The current cell's column is reused below for row j, whatever row the
                        // current cell is actually in.
                        iCurrentRowIndex = dg.CurrentRow.Index;
                        iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    }

                    // The cap applies only when column 13 has a value. Otherwise column 26 of the
                    // row is left as it was, and only column 27 is recomputed.
                    if (dg[13, j].Value != null)
                    {
                        if (dblLatestPaidToAgencySum > dblLatestAgencyLimit)
                        {
                            // Clears every entry and result column of the row, from 16 through 27.
                            dg[16, j].Value = 0;
                            dg[17, j].Value = 0;
                            dg[18, j].Value = 0;
                            dg[19, j].Value = 0;
                            dg[20, j].Value = 0;
                            dg[21, j].Value = 0;
                            dg[22, j].Value = 0;
                            dg[23, j].Value = 0;
                            dg[24, j].Value = 0;
                            dg[25, j].Value = 0;
                            dg[26, j].Value = 0;
                            dg[27, j].Value = 0;

                            // Columns 18 to 25 are set to zero in the locals so the totals below
                            // leave them out. The locals for columns 16 and 17 keep their parsed
                            // values, so the totals still count them even though the cells now
                            // show 0.
                            dblLatestPaidToAgencyOthers = 0;
                            dblLatestAgencyFee = 0;
                            dblLatestDueDateInt = 0;
                            dblLatestOthers = 0;
                            dblLatestPrevPymtFee = 0;
                            dblLatestPrevPymtDueDate = 0;
                            dblLatestPrevPymtOthers = 0;
                            dblDiffLatest = 0;

                            // Example: with column 16 at 50, column 17 at 30, the other terms
                            // adding 40 and a limit of 100, the sum of 120 exceeds the limit.
                            // Column 26 becomes 50 + 30 = 80, and with a balance of 100 column 27
                            // later becomes 20.
                            dblLatestPaidToAgencySum = dblLatestPaidToAgency + dblLatestPaidToAgencyDueDate;
                            dg[26, j].Value = dblLatestPaidToAgencySum;

                            // Clears the cell of row j that lies in the current cell's column. If
                            // that column is between 16 and 27 the cell is already 0; otherwise
                            // this clears a different column of the row.
                            if (dg.CurrentRow != null) dg[iCurrentColIndex, j].Value = 0;
                        }
                        else
                        {
                            // Within the limit, column 26 gets the smaller of the balance and the
                            // sum. Example: a sum of 120, a limit of 130 and a balance of 100 give
                            // 100.
                            if (dblLatestPrevPymtBalance >= dblLatestPaidToAgencySum)
                            {
                                dg[26, j].Value = dblLatestPaidToAgencySum;
                            }
                            else
                            {
                                dg[26, j].Value = dblLatestPrevPymtBalance;
                            }
                        }
                    }

                    // Both branches compute the balance minus the sum, so the result does not
                    // depend on the comparison.
                    if (dblLatestPrevPymtBalance >= dblLatestPaidToAgencySum)
                    {
                        dblPrevAgencySum = dblLatestPrevPymtBalance - dblLatestPaidToAgencySum;
                    }
                    else
                    {
                        dblPrevAgencySum = dblLatestPrevPymtBalance - dblLatestPaidToAgencySum;
                    }
                    // A negative remainder is set to zero both in the cell and in the amount added
                    // to the column 27 total.
                    if (dblPrevAgencySum >= 0)
                    {
                        dg[27, j].Value = dblPrevAgencySum;
                    }
                    else
                    {
                        dblPrevAgencySum = 0;
                        dg[27, j].Value = 0;
                    }

                    // Each total gathers the column named in its declaration comment. In the
                    // over-limit case columns 18 to 25 add 0 here.
                    dblTotalLatestAgencyFee = dblTotalLatestAgencyFee + dblLatestPaidToAgency;
                    dblTotalLatestDueDateInt = dblTotalLatestDueDateInt + dblLatestPaidToAgencyDueDate;
                    dblTotalLatestOthers = dblTotalLatestOthers + dblLatestPaidToAgencyOthers;
                    dblTotalLatestPrevPymtFee = dblTotalLatestPrevPymtFee + dblLatestAgencyFee;
                    dblTotalLatestPrevPymtDueDate = dblTotalLatestPrevPymtDueDate + dblLatestDueDateInt;
                    dblTotalLatestPrevPymtOthers = dblTotalLatestPrevPymtOthers + dblLatestOthers;
                    dblTotalPaidToAgency = dblTotalPaidToAgency + dblLatestPrevPymtFee;
                    dblTotalPaidToAgencyDueDate = dblTotalPaidToAgencyDueDate + dblLatestPrevPymtDueDate;
                    dblTotalPaidToAgencyOthers = dblTotalPaidToAgencyOthers + dblLatestPrevPymtOthers;
                    dblTotalDiffLatest = dblTotalDiffLatest + dblDiffLatest;
                    dblTotalLatestPrevPymtSum = dblTotalLatestPrevPymtSum + dblLatestPrevPymtSum;
                    dblTotalLatestPrevPymtPaid = dblTotalLatestPrevPymtPaid + dblLatestPrevPymtPaid;
                    dblTotalLatestPrevPymtBalance = dblTotalLatestPrevPymtBalance + dblLatestPrevPymtBalance;
                    dblTotalPaidToAgencySum = dblTotalPaidToAgencySum + dblPrevAgencySum;
                    // This adds the row sum, which can be larger than the value written to column
                    // 26 when the balance was used instead. Example: a sum of 120 and a balance of
                    // 100 write 100 to column 26, but 120 is added here.
                    dblTotalLatestPaidToAgency = dblTotalLatestPaidToAgency + dblLatestPaidToAgencySum;
                }

                if (dg.CurrentRow == null)
                {
                    iCurrentRowIndex = 0;
                    iCurrentColIndex = 0;
                }
                else
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                }


                // Fills the totals row for columns 11 to 13 and 16 to 27 from the accumulated
                // sums.
                dg[11, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtSum;
                dg[12, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtPaid;
                dg[13, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtBalance;
                dg[16, dg.Rows.Count - 1].Value = dblTotalLatestAgencyFee;
                dg[17, dg.Rows.Count - 1].Value = dblTotalLatestDueDateInt;
                dg[18, dg.Rows.Count - 1].Value = dblTotalLatestOthers;
                dg[19, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtFee;
                dg[20, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtDueDate;
                dg[21, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtOthers;
                dg[22, dg.Rows.Count - 1].Value = dblTotalPaidToAgency;
                dg[23, dg.Rows.Count - 1].Value = dblTotalPaidToAgencyDueDate;
                dg[24, dg.Rows.Count - 1].Value = dblTotalPaidToAgencyOthers;
                dg[25, dg.Rows.Count - 1].Value = dblTotalDiffLatest;
                dg[26, dg.Rows.Count - 1].Value = dblTotalLatestPaidToAgency;
                dg[27, dg.Rows.Count - 1].Value = dblTotalPaidToAgencySum;


                // If the column-16 entries exceed the starting amount, the edited cell is zeroed
                // instead of writing a negative remainder. Row 2, column 16 then keeps its
                // previous value. With no current row, row 2 gets the remainder.
                if (dblPreviousAgencyFee - dblTotalLatestAgencyFee < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    // Reached when the remainder is zero or positive, or when no cell is current.
                    // In the second case a negative remainder is written as it stands.
                    dg[16, 2].Value = dblPreviousAgencyFee - dblTotalLatestAgencyFee;
                }

                // The remaining columns have no guard and can go negative. Example: row 1, column
                // 17 at 40 with a column 17 total of 55 writes -15 to row 2, column 17.
                dg[17, 2].Value = dblPreviousDueDateInt - dblTotalLatestDueDateInt;
                dg[18, 2].Value = dblPreviousOthers - dblTotalLatestOthers;
                dg[19, 2].Value = dblPreviousDueForPaymentAgency - dblTotalLatestPrevPymtFee;
                dg[20, 2].Value = dblPreviousPrevPymtFee - dblTotalLatestPrevPymtDueDate;
                dg[21, 2].Value = dblPreviousPrevPymtDueDate - dblTotalLatestPrevPymtOthers;
                dg[22, 2].Value = dblPreviousPrevPymtOthers - dblTotalPaidToAgency;
                dg[23, 2].Value = dblPreviousAgencyTotalSetup - dblTotalPaidToAgencyDueDate;
                dg[24, 2].Value = dblPreviousPaidToAgency - dblTotalPaidToAgencyOthers;
                dg[25, 2].Value = dblPreviousTotalInterest - dblTotalDiffLatest;

            }
            catch (Exception ex)
            { }
        }



        /// <summary>
        /// Caps each row's sum directly against column 13 and always adds column 25. When a row
        /// exceeds its limit, only the edited cell is removed from the sum and cleared, and the row
        /// is re-read so the totals match the grid. Row 2 columns 16 to 23 are guarded against
        /// negative remainders; columns 24 and 25 are not. The method needs at least three rows and
        /// treats the last row as the totals row.
        /// </summary>
        static void RcptPymtGridCalculateAgency_NewOnce(ref DataGridView dg)
        {
            try
            {
                int j;

                double dblPreviousAgencyFee = 0;
                double dblPreviousDueDateInt = 0;
                double dblPreviousOthers = 0;
                double dblPreviousDueForPaymentAgency = 0;
                double dblPreviousPrevPymtFee = 0;
                double dblPreviousPrevPymtDueDate = 0;
                double dblPreviousPrevPymtOthers = 0;
                double dblPreviousAgencyTotalSetup = 0;
                double dblPreviousPaidToAgency = 0;
                double dblPreviousTotalInterest = 0;

                double dblLatestPaidToAgency = 0;
                double dblLatestPaidToAgencyDueDate = 0;
                double dblLatestPaidToAgencyOthers = 0;
                double dblLatestPaidToAgencySum = 0;
                double dblLatestAgencyFee = 0;
                double dblLatestDueDateInt = 0;
                double dblLatestOthers = 0;
                double dblLatestPrevPymtFee = 0;
                double dblLatestPrevPymtDueDate = 0;
                double dblLatestPrevPymtOthers = 0;
                double dblLatestPrevPymtSum = 0;
                double dblLatestPrevPymtPaid = 0;
                double dblLatestPrevPymtBalance = 0;
                double dblPrevAgencySum = 0;
                double dblDiffLatest = 0;

                double dblTotalPaidToAgency = 0;
                double dblTotalPaidToAgencyDueDate = 0;
                double dblTotalPaidToAgencyOthers = 0;

                double dblTotalLatestAgencyFee = 0;
                double dblTotalLatestDueDateInt = 0;
                double dblTotalLatestOthers = 0;

                double dblTotalLatestPrevPymtFee = 0;
                double dblTotalLatestPrevPymtDueDate = 0;
                double dblTotalLatestPrevPymtOthers = 0;
                double dblTotalDiffLatest = 0;
                
                double dblTotalLatestPaidToAgency = 0;

                // These are declared without a value and set to 0 just before the loop, at the
                // point where they start accumulating.
                double dblTotalLatestPrevPymtSum;
                double dblTotalLatestPrevPymtPaid;
                double dblTotalLatestPrevPymtBalance;

                // Only two operator settings are read here. Column 25 is always added.
                string strOperatorOther, strOperatorInt;

                int iCurrentRowIndex = 0;
                int iCurrentColIndex = 0;
                // Receives the value of the edited cell in row j when that row goes over its
                // limit.
                double total;

                if (dg[16, 1].Value != null) double.TryParse(dg[16, 1].Value.ToString(), out dblPreviousAgencyFee);
                if (dg[17, 1].Value != null) double.TryParse(dg[17, 1].Value.ToString(), out dblPreviousDueDateInt);
                if (dg[18, 1].Value != null) double.TryParse(dg[18, 1].Value.ToString(), out dblPreviousOthers);
                if (dg[19, 1].Value != null) double.TryParse(dg[19, 1].Value.ToString(), out dblPreviousDueForPaymentAgency);
                if (dg[20, 1].Value != null) double.TryParse(dg[20, 1].Value.ToString(), out dblPreviousPrevPymtFee);
                if (dg[21, 1].Value != null) double.TryParse(dg[21, 1].Value.ToString(), out dblPreviousPrevPymtDueDate);
                if (dg[22, 1].Value != null) double.TryParse(dg[22, 1].Value.ToString(), out dblPreviousPrevPymtOthers);
                if (dg[23, 1].Value != null) double.TryParse(dg[23, 1].Value.ToString(), out dblPreviousAgencyTotalSetup);
                if (dg[24, 1].Value != null) double.TryParse(dg[24, 1].Value.ToString(), out dblPreviousPaidToAgency);
                if (dg[25, 1].Value != null) double.TryParse(dg[25, 1].Value.ToString(), out dblPreviousTotalInterest);

                strOperatorOther = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "OthersOperator", "+");
                strOperatorInt = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "InterestOperator", "+");
                dblTotalLatestPrevPymtSum = 0;
                dblTotalLatestPrevPymtPaid = 0;
                dblTotalLatestPrevPymtBalance = 0;
                
                // Walks the same detail rows as the other methods, from row 3 up to the row before
                // the totals row.
                for (j = 3; j < dg.Rows.Count - 1; j++)
                {
                    dblLatestPaidToAgency = 0;
                    dblLatestPaidToAgencyDueDate = 0;
                    dblLatestPaidToAgencyOthers = 0;
                    dblLatestPaidToAgencySum = 0;
                    dblLatestAgencyFee = 0;
                    dblLatestDueDateInt = 0;
                    dblLatestOthers = 0;
                    dblLatestPrevPymtFee = 0;
                    dblLatestPrevPymtDueDate = 0;
                    dblLatestPrevPymtOthers = 0;
                    dblLatestPrevPymtSum = 0;
                    dblLatestPrevPymtPaid = 0;
                    dblLatestPrevPymtBalance = 0;
                    dblPrevAgencySum = 0;
                    dblDiffLatest = 0;

                    if (dg[16, j].Value != null)
                    {
                        double.TryParse(dg[16, j].Value.ToString(), out dblLatestPaidToAgency);
                    }
                    if (dg[17, j].Value != null)
                    {
                        double.TryParse(dg[17, j].Value.ToString(), out dblLatestPaidToAgencyDueDate);
                    }
                    if (dg[18, j].Value != null)
                    {
                        double.TryParse(dg[18, j].Value.ToString(), out dblLatestPaidToAgencyOthers);
                    }
                    if (dg[19, j].Value != null)
                    {
                        double.TryParse(dg[19, j].Value.ToString(), out dblLatestAgencyFee);
                    }
                    if (dg[20, j].Value != null)
                    {
                        double.TryParse(dg[20, j].Value.ToString(), out dblLatestDueDateInt);
                    }
                    if (dg[21, j].Value != null)
                    {
                        double.TryParse(dg[21, j].Value.ToString(), out dblLatestOthers);
                    }
                    if (dg[22, j].Value != null)
                    {
                        double.TryParse(dg[22, j].Value.ToString(), out dblLatestPrevPymtFee);
                    }
                    if (dg[23, j].Value != null)
                    {
                        double.TryParse(dg[23, j].Value.ToString(), out dblLatestPrevPymtDueDate);
                    }
                    if (dg[24, j].Value != null)
                    {
                        double.TryParse(dg[24, j].Value.ToString(), out dblLatestPrevPymtOthers);
                    }
                    if (dg[25, j].Value != null)
                    {
                        double.TryParse(dg[25, j].Value.ToString(), out dblDiffLatest);
                    }
                    if (dg[11, j].Value != null)
                    {
                        double.TryParse(dg[11, j].Value.ToString(), out dblLatestPrevPymtSum);
                    }
                    if (dg[12, j].Value != null)
                    {
                        double.TryParse(dg[12, j].Value.ToString(), out dblLatestPrevPymtPaid);
                    }
                    // Column 13 is read only into the balance. The cap below reads the cell again
                    // on its own.
                    if (dg[13, j].Value != null)
                    {
                        double.TryParse(dg[13, j].Value.ToString(), out dblLatestPrevPymtBalance);
                    }

                    dblLatestPaidToAgencySum = dblLatestPaidToAgency;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPaidToAgencyDueDate;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPaidToAgencyOthers;

                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestAgencyFee;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestDueDateInt;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestOthers;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtFee;

                    // Columns 11 to 13 are accumulated before the cap, so clearing a cell below
                    // cannot change these totals.
                    dblTotalLatestPrevPymtSum = dblTotalLatestPrevPymtSum + dblLatestPrevPymtSum;
                    dblTotalLatestPrevPymtPaid = dblTotalLatestPrevPymtPaid + dblLatestPrevPymtPaid;
                    dblTotalLatestPrevPymtBalance = dblTotalLatestPrevPymtBalance + dblLatestPrevPymtBalance;

                    if (strOperatorInt == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblLatestPrevPymtDueDate;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtDueDate;
                    }


                    if (strOperatorOther == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblLatestPrevPymtOthers;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtOthers;
                    }

                    // Column 25 is added with no operator check.
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblDiffLatest;

                    if (dg.CurrentRow == null)
                    {
                        iCurrentRowIndex = 0;
                        iCurrentColIndex = 0;
                    }
                    else
                    {
                        iCurrentRowIndex = dg.CurrentRow.Index;
                        iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    }

                    if (dg[13, j].Value != null)
                    {
                        if (dblLatestPaidToAgencySum > System.Convert.ToDouble(dg[13, j].Value.ToString()))
                        {
                            // Over the limit, column 26 is set to 0, and the value of the edited
                            // cell in row j is subtracted from the sum before that cell is
                            // cleared. Example: column 13 at 100, columns 16, 17 and 18 at 60, 40
                            // and 20, and the current cell in column 18. The sum of 120 drops to
                            // 100 and column 18 of row j becomes 0.
                            dg[26, j].Value = 0;
                            total = 0;
                            // The current cell's column is paired with row j, so the value read
                            // may come from a row other than the current one.
                            if (dg.CurrentRow != null && dg[iCurrentColIndex, j].Value != null)
                                double.TryParse(dg[iCurrentColIndex, j].Value.ToString(), out total);

                            dblLatestPaidToAgencySum -= total;
                            if (dg.CurrentRow != null) dg[iCurrentColIndex, j].Value = 0;

                            // Re-reading columns 16 to 25 lets the locals pick up the cleared
                            // cell, so the totals exclude it. If the current column lies outside
                            // 16 to 25, the re-read returns the same values as before.
                            if (dg[16, j].Value != null)
                            {
                                double.TryParse(dg[16, j].Value.ToString(), out dblLatestPaidToAgency);
                            }
                            if (dg[17, j].Value != null)
                            {
                                double.TryParse(dg[17, j].Value.ToString(), out dblLatestPaidToAgencyDueDate);
                            }
                            if (dg[18, j].Value != null)
                            {
                                double.TryParse(dg[18, j].Value.ToString(), out dblLatestPaidToAgencyOthers);
                            }
                            if (dg[19, j].Value != null)
                            {
                                double.TryParse(dg[19, j].Value.ToString(), out dblLatestAgencyFee);
                            }
                            if (dg[20, j].Value != null)
                            {
                                double.TryParse(dg[20, j].Value.ToString(), out dblLatestDueDateInt);
                            }
                            if (dg[21, j].Value != null)
                            {
                                double.TryParse(dg[21, j].Value.ToString(), out dblLatestOthers);
                            }
                            if (dg[22, j].Value != null)
                            {
                                double.TryParse(dg[22, j].Value.ToString(), out dblLatestPrevPymtFee);
                            }
                            if (dg[23, j].Value != null)
                            {
                                double.TryParse(dg[23, j].Value.ToString(), out dblLatestPrevPymtDueDate);
                            }
                            if (dg[24, j].Value != null)
                            {
                                double.TryParse(dg[24, j].Value.ToString(), out dblLatestPrevPymtOthers);
                            }
                            if (dg[25, j].Value != null)
                            {
                                double.TryParse(dg[25, j].Value.ToString(), out dblDiffLatest);
                            }


                            // Clears the current column in the totals row. The totals writes below
                            // overwrite this when that column is 11 to 13 or 16 to 26.
                            if (dg.CurrentRow != null) dg[iCurrentColIndex, dg.Rows.Count - 1].Value = 0;
                        }
                        else
                        {
                            // Within the limit, column 26 gets the full sum, with no comparison
                            // against the balance.
                            dg[26, j].Value = dblLatestPaidToAgencySum;
                        }
                    }

                    
                    // Uses the reduced sum in the over-limit case. In the example above, a balance
                    // of 100 minus the reduced sum of 100 gives 0.
                    dblPrevAgencySum = dblLatestPrevPymtBalance - dblLatestPaidToAgencySum;

                    if (dblPrevAgencySum > 0)
                    {
                        dg[27, j].Value = dblPrevAgencySum;
                    }
                    else
                    {
                        dg[27, j].Value = 0;
                    }

                    // Each total gathers the same columns as in the first method. No column 27
                    // total is kept, so the totals row's column 27 is not written here.
                    dblTotalLatestAgencyFee = dblTotalLatestAgencyFee + dblLatestPaidToAgency;
                    dblTotalLatestDueDateInt = dblTotalLatestDueDateInt + dblLatestPaidToAgencyDueDate;
                    dblTotalLatestOthers = dblTotalLatestOthers + dblLatestPaidToAgencyOthers;
                    dblTotalLatestPrevPymtFee = dblTotalLatestPrevPymtFee + dblLatestAgencyFee;
                    dblTotalLatestPrevPymtDueDate = dblTotalLatestPrevPymtDueDate + dblLatestDueDateInt;
                    dblTotalLatestPrevPymtOthers = dblTotalLatestPrevPymtOthers + dblLatestOthers;
                    dblTotalPaidToAgency = dblTotalPaidToAgency + dblLatestPrevPymtFee;
                    dblTotalPaidToAgencyDueDate = dblTotalPaidToAgencyDueDate + dblLatestPrevPymtDueDate;
                    dblTotalPaidToAgencyOthers = dblTotalPaidToAgencyOthers + dblLatestPrevPymtOthers;
                    dblTotalDiffLatest = dblTotalDiffLatest + dblDiffLatest;
                    // Adds the row sum even on rows where column 26 was set to 0.
                    dblTotalLatestPaidToAgency = dblTotalLatestPaidToAgency + dblLatestPaidToAgencySum;
                }

                if (dg.CurrentRow == null)
                {
                    iCurrentRowIndex = 0;
                    iCurrentColIndex = 0;
                }
                else
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                }


                // Fills the totals row for columns 11 to 13 and 16 to 26.
                dg[11, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtSum;
                dg[12, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtPaid;
                dg[13, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtBalance;
                dg[16, dg.Rows.Count - 1].Value = dblTotalLatestAgencyFee;
                dg[17, dg.Rows.Count - 1].Value = dblTotalLatestDueDateInt;
                dg[18, dg.Rows.Count - 1].Value = dblTotalLatestOthers;
                dg[19, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtFee;
                dg[20, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtDueDate;
                dg[21, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtOthers;
                dg[22, dg.Rows.Count - 1].Value = dblTotalPaidToAgency;
                dg[23, dg.Rows.Count - 1].Value = dblTotalPaidToAgencyDueDate;
                dg[24, dg.Rows.Count - 1].Value = dblTotalPaidToAgencyOthers;
                dg[25, dg.Rows.Count - 1].Value = dblTotalDiffLatest;
                dg[26, dg.Rows.Count - 1].Value = dblTotalLatestPaidToAgency;


                // Each guarded column follows the same rule. A negative remainder zeroes the
                // edited cell and leaves row 2's value unchanged. With no current row, row 2 gets
                // the remainder.
                if (dblPreviousAgencyFee - dblTotalLatestAgencyFee < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[16, 2].Value = dblPreviousAgencyFee - dblTotalLatestAgencyFee;
                }

                if (dblPreviousDueDateInt - dblTotalLatestDueDateInt < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[17, 2].Value = dblPreviousDueDateInt - dblTotalLatestDueDateInt;
                }

                if (dblPreviousOthers - dblTotalLatestOthers < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[18, 2].Value = dblPreviousOthers - dblTotalLatestOthers;
                }

                if (dblPreviousDueForPaymentAgency - dblTotalLatestPrevPymtFee < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[19, 2].Value = dblPreviousDueForPaymentAgency - dblTotalLatestPrevPymtFee;
                }
                if (dblPreviousPrevPymtFee - dblTotalLatestPrevPymtDueDate < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[20, 2].Value = dblPreviousPrevPymtFee - dblTotalLatestPrevPymtDueDate;
                }
                if (dblPreviousPrevPymtDueDate - dblTotalLatestPrevPymtOthers < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[21, 2].Value = dblPreviousPrevPymtDueDate - dblTotalLatestPrevPymtOthers;
                }
                if (dblPreviousPrevPymtOthers - dblTotalPaidToAgency < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[22, 2].Value = dblPreviousPrevPymtOthers - dblTotalPaidToAgency;
                }

                if (dblPreviousAgencyTotalSetup - dblTotalPaidToAgencyDueDate < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[23, 2].Value = dblPreviousAgencyTotalSetup - dblTotalPaidToAgencyDueDate;
                }

                // Columns 24 and 25 have no guard, so their remainders can go negative.
                dg[24, 2].Value = dblPreviousPaidToAgency - dblTotalPaidToAgencyOthers;
                dg[25, 2].Value = dblPreviousTotalInterest - dblTotalDiffLatest;

            }
            catch (Exception ex)
            { }
        }


        /// <summary>
        /// Checks columns 16 and 17 of each row against row 1's starting amounts and sets column 1
        /// of the row from their sum. It caps the row sum against column 13 and writes column 27
        /// without clamping it. The totals follow the columns their names describe. Only row 2,
        /// column 16 is guarded against a negative remainder. The method needs at least three rows
        /// and treats the last row as the totals row.
        /// </summary>
        static void RcptPymtGridCalculateAgency_WELNEFENOnce(ref DataGridView dg)
        {
            try
            {
                int j;
              
                // The starting amounts are still row 1, columns 16 to 25, in declaration order,
                // even though the names differ from the other methods.
                double dblPreviousAgencyFee=0;
                double dblPreviousDueDateInt = 0;
                double dblPreviousOthers = 0;
                double dblPreviousPaidToAgency = 0;
                double dblPreviousTotalInterest = 0;
                double dblPreviousPaidToAgencyOrig = 0;
                double dblPreviousPaidOthers = 0;
                double dblPreviousAgencyTotalSetup = 0;
                double dblPreviousAgencyPaid = 0;
                double dblPreviousAgencyInterest = 0;
                double dblLatestPaidToAgency=0;
                double dblLatestPaidToAgencyDueDate=0;
                double dblLatestPaidToAgencyOthers = 0;
                double dblLatestPaidToAgencySum = 0;
                double dblLatestAgencyFee = 0;
                double dblLatestDueDateInt = 0;
                double dblLatestOthers = 0;
                double dblLatestPrevPymtFee=0;
                double dblLatestPrevPymtDueDate = 0; 
                double dblLatestPrevPymtOthers = 0;
                double dblLatestPrevPymtSum = 0;
                double dblLatestPrevPymtPaid = 0;
                double dblLatestPrevPymtBalance = 0;
                // A second copy of column 13, used only to compute column 27.
                double dblLatestPrevPymtRemain = 0;
                double dblPrevAgencySum = 0;
                double dblDiffLatest = 0;

                double dblTotalLatestPaidToAgency = 0;
                double dblTotalLatestPaidToAgencyDueDate = 0;
                double dblTotalLatestPaidToAgencyOthers = 0;
                double dblTotalLatestAgencySum = 0;

                double dblTotalLatestAgencyFee = 0;
                double dblTotalLatestDueDateInt = 0;
                double dblTotalLatestOthers = 0;

                double dblTotalLatestPrevPymtFee = 0;
                double dblTotalLatestPrevPymtDueDate = 0;
                double dblTotalLatestPrevPymtOthers = 0;
                double dblTotalLatestPrevPymtSum = 0;
                double dblTotalLatestPrevPymtPaid = 0;
                double dblTotalLatestPrevPymtBalance = 0;
                double dblTotalDiffLatest = 0;
                // Holds column 16 plus column 17 for the current row and decides the value of
                // column 1.
                double dblSum;
                
                string strOperatorOther,strOperatorInt;

                int iCurrentRowIndex = 0;
                int iCurrentColIndex = 0;

                if (dg[16, 1].Value != null) double.TryParse(dg[16, 1].Value.ToString(), out dblPreviousAgencyFee);
                if (dg[17, 1].Value != null) double.TryParse(dg[17, 1].Value.ToString(), out dblPreviousDueDateInt);
                if (dg[18, 1].Value != null) double.TryParse(dg[18, 1].Value.ToString(), out dblPreviousOthers);
                if (dg[19, 1].Value != null) double.TryParse(dg[19, 1].Value.ToString(), out dblPreviousPaidToAgency);
                if (dg[20, 1].Value != null) double.TryParse(dg[20, 1].Value.ToString(), out dblPreviousTotalInterest);
                if (dg[21, 1].Value != null) double.TryParse(dg[21, 1].Value.ToString(), out dblPreviousPaidToAgencyOrig);
                if (dg[22, 1].Value != null) double.TryParse(dg[22, 1].Value.ToString(), out dblPreviousPaidOthers);
                if (dg[23, 1].Value != null) double.TryParse(dg[23, 1].Value.ToString(), out dblPreviousAgencyTotalSetup);
                if (dg[24, 1].Value != null) double.TryParse(dg[24, 1].Value.ToString(), out dblPreviousAgencyPaid);
                if (dg[25, 1].Value != null) double.TryParse(dg[25, 1].Value.ToString(), out dblPreviousAgencyInterest);
                              
                strOperatorOther = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "OthersOperator", "+");
                strOperatorInt = INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "InterestOperator", "+");
                
                // Walks rows 3 up to the row before the totals row.
                for (j = 3; j < dg.Rows.Count - 1; j++)
                {
                    dblLatestPaidToAgency=0;
                    dblLatestPaidToAgencyDueDate = 0;
                    dblLatestPaidToAgencyOthers = 0;
                    dblLatestPaidToAgencySum = 0;
                    dblLatestAgencyFee=0;
                    dblLatestDueDateInt=0;
                    dblLatestOthers=0;
                    dblLatestPrevPymtFee = 0;
                    dblLatestPrevPymtDueDate = 0;
                    dblLatestPrevPymtOthers = 0;
                    dblLatestPrevPymtSum = 0;
                    dblLatestPrevPymtPaid = 0;
                    dblLatestPrevPymtBalance = 0;
                    dblLatestPrevPymtRemain = 0;
                    dblPrevAgencySum = 0;
                    dblDiffLatest = 0;

                    // Columns 11 to 13 are read before the entry columns. Column 11 is read again
                    // further down with the same result.
                    if (dg[11, j].Value != null)
                    {
                        double.TryParse(dg[11, j].Value.ToString(), out dblLatestPrevPymtSum);
                    }
                    if (dg[12, j].Value != null)
                    {
                        double.TryParse(dg[12, j].Value.ToString(), out dblLatestPrevPymtPaid);
                    }
                    if (dg[13, j].Value != null)
                    {
                        double.TryParse(dg[13, j].Value.ToString(), out dblLatestPrevPymtBalance);
                    }
                    // Reset on every row so that only this row's columns 16 and 17 count.
                    dblSum = 0;
                    // Only non-null cells add to dblSum.
                    if (dg[16, j].Value != null)
                    {
                        double.TryParse(dg[16, j].Value.ToString(), out dblLatestPaidToAgency);
                        dblSum += dblLatestPaidToAgency;
                    }
                    if (dg[17, j].Value != null)
                    {
                        double.TryParse(dg[17, j].Value.ToString(), out dblLatestPaidToAgencyDueDate);
                        dblSum += dblLatestPaidToAgencyDueDate;
                    }
                    // This compares a single row's column 16 with row 1's amount, not with the
                    // running total. Example: row 1 at 50, row j at 60 and the current cell at
                    // column 16 of row j. The cell is cleared, the re-read gives 0 and dblSum
                    // becomes column 17 alone. With the current cell elsewhere, the re-read
                    // returns the same value.
                    if (dblPreviousAgencyFee - dblLatestPaidToAgency < 0 && dg.CurrentRow != null)
                    {
                        iCurrentRowIndex = dg.CurrentRow.Index;
                        iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                        dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                        double.TryParse(dg[16, j].Value.ToString(), out dblLatestPaidToAgency);
                        dblSum = dblLatestPaidToAgencyDueDate + dblLatestPaidToAgency;
                    }
                    // Applies the same check to column 17 against row 1, column 17.
                    if (dblPreviousDueDateInt - dblLatestPaidToAgencyDueDate < 0 && dg.CurrentRow != null)
                    {
                        iCurrentRowIndex = dg.CurrentRow.Index;
                        iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                        dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                        double.TryParse(dg[17, j].Value.ToString(), out dblLatestPaidToAgencyDueDate);
                        dblSum = dblLatestPaidToAgencyDueDate + dblLatestPaidToAgency;
                    }
                    // Column 1 becomes true when columns 16 and 17 together are positive. A zero
                    // or negative sum sets it to false.
                    if (dblSum > 0)
                    {
                        dg[ 1 ,j].Value = true;
                    }
                    else
                    {
                        dg[1, j ].Value = false;
                    }
                    // Reads the remaining entry columns 18 to 25 into the per-row locals.
                    if (dg[18, j].Value != null)
                    {
                        double.TryParse(dg[18, j].Value.ToString(), out dblLatestPaidToAgencyOthers);
                    }
                    if (dg[19, j].Value != null)
                    {
                        double.TryParse(dg[19, j].Value.ToString(), out dblLatestAgencyFee);
                    }
                    if (dg[20, j].Value != null)
                    {
                        double.TryParse(dg[20, j].Value.ToString(), out dblLatestDueDateInt);
                    }
                    if (dg[21, j].Value != null)
                    {
                        double.TryParse(dg[21, j].Value.ToString(), out dblLatestOthers);
                    }
                    if (dg[22, j].Value != null)
                    {
                        double.TryParse(dg[22, j].Value.ToString(), out dblLatestPrevPymtFee);
                    }
                    if (dg[23, j].Value != null)
                    {
                        double.TryParse(dg[23, j].Value.ToString(), out dblLatestPrevPymtDueDate);
                    }
                    if (dg[24, j].Value != null)
                    {
                        double.TryParse(dg[24, j].Value.ToString(), out dblLatestPrevPymtOthers);
                    }
                    if (dg[25, j].Value != null)
                    {
                        double.TryParse(dg[25, j].Value.ToString(), out dblDiffLatest);
                    }
                    if (dg[11, j].Value != null)
                    {
                        double.TryParse(dg[11, j].Value.ToString(), out dblLatestPrevPymtSum);
                    }
                    // A null column 13 leaves the remainder base at 0.
                    if (dg[13, j].Value != null)
                    {
                        double.TryParse(dg[13, j].Value.ToString(), out dblLatestPrevPymtRemain);
                    }
                    // Columns 16 through 22 are added unconditionally. Columns 23 and 24 follow
                    // the two operators.
                    dblLatestPaidToAgencySum = dblLatestPaidToAgency;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPaidToAgencyDueDate;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPaidToAgencyOthers;

                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestAgencyFee;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestDueDateInt;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestOthers;
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtFee;
                    
                    if (strOperatorInt == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblLatestPrevPymtDueDate;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtDueDate;
                    }


                    if (strOperatorOther == "-")
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum - dblLatestPrevPymtOthers;
                    }
                    else
                    {
                        dblLatestPaidToAgencySum = dblLatestPaidToAgencySum + dblLatestPrevPymtOthers;
                    }

                    // Column 25 is added with no operator check.
                    dblLatestPaidToAgencySum = dblLatestPaidToAgencySum +dblDiffLatest;

                    if (dg.CurrentRow == null)
                    {
                        iCurrentRowIndex = 0;
                        iCurrentColIndex = 0;
                    }
                    else
                    {
                        iCurrentRowIndex = dg.CurrentRow.Index;
                        iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    }

                    // As in the previous method, text that is not a number in column 13 throws
                    // here and ends the method.
                    if (dg[13, j].Value != null)
                    {
                        if (dblLatestPaidToAgencySum > System.Convert.ToDouble( dg[13, j].Value.ToString()))
                        {
                            // Only column 26 and the edited column of row j are cleared. The sum
                            // and the locals keep their values, so column 27 and the totals still
                            // include the cleared cell.
                            dg[26, j].Value = 0;
                            if (dg.CurrentRow != null) dg[iCurrentColIndex, j].Value  = 0;
                        }
                        else
                        {
                            dg[26, j].Value = dblLatestPaidToAgencySum;
                        }
                    }
                    // The result is not clamped. Example: a column 13 value of 100 and a sum of
                    // 130 write -30. An empty column 13 writes the negative of the sum.
                    dblPrevAgencySum = dblLatestPrevPymtRemain - dblLatestPaidToAgencySum;
                    dg[27, j].Value = dblPrevAgencySum;
                                      
                    // Each total gathers the column that its local was read from, columns 16 to 25
                    // and 11 to 13.
                    dblTotalLatestPaidToAgency = dblTotalLatestPaidToAgency + dblLatestPaidToAgency;
                    dblTotalLatestPaidToAgencyDueDate = dblTotalLatestPaidToAgencyDueDate + dblLatestPaidToAgencyDueDate;
                    dblTotalLatestPaidToAgencyOthers = dblTotalLatestPaidToAgencyOthers + dblLatestPaidToAgencyOthers;
                    dblTotalLatestAgencyFee = dblTotalLatestAgencyFee + dblLatestAgencyFee;
                    dblTotalLatestDueDateInt = dblTotalLatestDueDateInt + dblLatestDueDateInt;
                    dblTotalLatestOthers = dblTotalLatestOthers + dblLatestOthers;
                    dblTotalLatestPrevPymtFee = dblTotalLatestPrevPymtFee + dblLatestPrevPymtFee;
                    dblTotalLatestPrevPymtDueDate = dblTotalLatestPrevPymtDueDate + dblLatestPrevPymtDueDate;
                    dblTotalLatestPrevPymtOthers = dblTotalLatestPrevPymtOthers + dblLatestPrevPymtOthers;
                    dblTotalDiffLatest = dblTotalDiffLatest + dblDiffLatest;
                    dblTotalLatestPrevPymtSum = dblTotalLatestPrevPymtSum + dblLatestPrevPymtSum;
                    dblTotalLatestPrevPymtBalance = dblTotalLatestPrevPymtBalance + dblLatestPrevPymtBalance;
                    dblTotalLatestPrevPymtPaid = dblTotalLatestPrevPymtPaid + dblLatestPrevPymtPaid;
                    // The column 26 total adds each row sum, including rows where column 26 was
                    // set to 0.
                    dblTotalLatestAgencySum = dblTotalLatestAgencySum + dblLatestPaidToAgencySum;
                }

                if (dg.CurrentRow == null)
                {
                    iCurrentRowIndex = 0;
                    iCurrentColIndex = 0;
                }
                else
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                }


                // Fills the totals row for columns 11 to 13 and 16 to 26. Column 27 is not
                // written.
                dg[11, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtSum;
                dg[12, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtPaid;
                dg[13, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtBalance;
                dg[16, dg.Rows.Count - 1].Value = dblTotalLatestPaidToAgency;
                dg[17, dg.Rows.Count - 1].Value = dblTotalLatestPaidToAgencyDueDate;
                dg[18, dg.Rows.Count - 1].Value = dblTotalLatestPaidToAgencyOthers;
                dg[19, dg.Rows.Count - 1].Value = dblTotalLatestAgencyFee;
                dg[20, dg.Rows.Count - 1].Value = dblTotalLatestDueDateInt;
                dg[21, dg.Rows.Count - 1].Value = dblTotalLatestOthers;
                dg[22, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtFee;
                dg[23, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtDueDate;
                dg[24, dg.Rows.Count - 1].Value = dblTotalLatestPrevPymtOthers;
                dg[25, dg.Rows.Count - 1].Value = dblTotalDiffLatest;
                dg[26, dg.Rows.Count - 1].Value = dblTotalLatestAgencySum;

                // A negative column-16 remainder zeroes the edited cell and leaves row 2, column
                // 16 unchanged. With no current row, row 2 gets the remainder.
                if (dblPreviousAgencyFee - dblTotalLatestPaidToAgency < 0 && dg.CurrentRow != null)
                {
                    iCurrentRowIndex = dg.CurrentRow.Index;
                    iCurrentColIndex = dg.CurrentCell.ColumnIndex;
                    dg[iCurrentColIndex, iCurrentRowIndex].Value = 0;
                }
                else
                {
                    dg[16, 2].Value = dblPreviousAgencyFee - dblTotalLatestPaidToAgency;
                }

                // Columns 17 to 25 of row 2 get their remainders without a guard, so they can go
                // negative.
                dg[17, 2].Value = dblPreviousDueDateInt - dblTotalLatestPaidToAgencyDueDate;
                dg[18, 2].Value = dblPreviousOthers - dblTotalLatestPaidToAgencyOthers;
                dg[19, 2].Value = dblPreviousPaidToAgency - dblTotalLatestAgencyFee;
                dg[20, 2].Value = dblPreviousTotalInterest - dblTotalLatestDueDateInt;
                dg[21, 2].Value = dblPreviousPaidToAgencyOrig - dblTotalLatestOthers;
                dg[22, 2].Value = dblPreviousPaidOthers - dblTotalLatestPrevPymtFee;
                dg[23, 2].Value = dblPreviousAgencyTotalSetup - dblTotalLatestPrevPymtDueDate;
                dg[24, 2].Value = dblPreviousAgencyPaid - dblTotalLatestPrevPymtOthers;
                dg[25, 2].Value = dblPreviousAgencyInterest - dblTotalDiffLatest;
            }
            catch (Exception ex)
            { }
        }
    }
}
