/*
 * Three static routines recompute a grid in place, each for its own column layout. Each one reads
 * target totals from row 1 and walks the detail rows from row 3 up to, but not including, the last
 * row. It writes derived cells on each detail row, puts the column sums into the last row, and
 * writes each target minus its sum into row 2. None of them keeps state between calls, so each
 * call rebuilds every derived cell from what the grid holds at that moment. The Agency routine
 * also reads one INI setting that decides whether the Other1 column is added to or taken off the
 * fees.
 */
using System;

namespace Weldano
{
    /// <summary>
    /// AmiGridView class contains methods for specific DataGridView.
    /// </summary>
    public partial class AmiGridView
    {

        /// <summary>
        /// Runs the whole recalculation once for the RNA layout. The category columns are 11 to 18,
        /// the gross amount is in column 8, and the derived values go to columns 19, 20, 25 and 28.
        /// The grid needs at least three rows, because rows 1 and 2 are addressed directly. With
        /// fewer rows the first cell access throws and the catch below ends the pass.
        /// </summary>
        static void RcptPymtGridCalculateForRNAOnce(ref System.Windows.Forms.DataGridView dg)
        {
            try
            {
                // The Total values are the targets entered on row 1, and the Rev values are the
                // running sums over the detail rows. Row 2 later receives Total minus Rev for each
                // category.
                double TotalClaimed = 0;
                double TotalApproved = 0;
                double TotalDisallowed = 0;
                double TotalDiscount = 0;
                double TotalHAF = 0;
                double TotalPatientPay = 0;
                double TotalClaimOverpayment = 0;
                double TotalClaimUnderpayment = 0;
                double RevClaimed = 0;
                double RevApproved = 0;
                double RevDisallowed = 0;
                double RevDiscount = 0;
                double RevHAF = 0;
                double RevPatientPay = 0;
                double RevClaimOverpayment = 0;
                double RevClaimUnderpayment = 0;
                double RevClaimedTotal = 0;
                double RevPatientPayRev = 0;
                double DiscountRev = 0;
                double AlloAmountRev = 0;
                double PatientPayRev = 0;
                double DisAllowAmountRev = 0;

                int RowNo = 0;
                int ColNo = 0;

                // TryParse leaves the target at 0 when the text does not parse, so a cell holding
                // a non-number counts as an empty target rather than stopping the pass.
                if (dg[11, 1].Value != null && dg[11, 1].Value.ToString() != "")
                    double.TryParse(dg[11, 1].Value.ToString(), out TotalClaimed);

                if (dg[12, 1].Value != null && dg[12, 1].Value.ToString() != "")
                    double.TryParse(dg[12, 1].Value.ToString(), out TotalApproved);

                if (dg[13, 1].Value != null && dg[13, 1].Value.ToString() != "")
                    double.TryParse(dg[13, 1].Value.ToString(), out TotalDisallowed);

                if (dg[14, 1].Value != null && dg[14, 1].Value.ToString() != "")
                    double.TryParse(dg[14, 1].Value.ToString(), out TotalDiscount);

                if (dg[15, 1].Value != null && dg[15, 1].Value.ToString() != "")
                    double.TryParse(dg[15, 1].Value.ToString(), out TotalHAF);

                if (dg[16, 1].Value != null && dg[16, 1].Value.ToString() != "")
                    double.TryParse(dg[16, 1].Value.ToString(), out TotalPatientPay);

                if (dg[17, 1].Value != null && dg[17, 1].Value.ToString() != "")
                    double.TryParse(dg[17, 1].Value.ToString(), out TotalClaimOverpayment);

                if (dg[18, 1].Value != null && dg[18, 1].Value.ToString() != "")
                    double.TryParse(dg[18, 1].Value.ToString(), out TotalClaimUnderpayment);

                if (dg[28, 1].Value != null && dg[28, 1].Value.ToString() != "")
                    double.TryParse(dg[28, 1].Value.ToString(), out DisAllowAmountRev);


                // Row 0 is never read or written, rows 1 and 2 hold targets and balances, and the
                // last row is excluded here because it receives the sums. With exactly four rows,
                // only row 3 is processed.
                for (int i = 3; i < dg.Rows.Count - 1; i++)
                {
                    // All per-row values start at 0 on each pass of the loop, so a null or
                    // unparseable cell counts as 0 in every sum that follows.
                    double Claimed = 0;
                    double Approved = 0;
                    double Disallowed = 0;
                    double Discount = 0;
                    double HAF = 0;
                    double PatientPay = 0;
                    double ClaimOverpayment = 0;
                    double ClaimUnderpayment = 0;
                    double ClaimedSum = 0;
                    double GrossAmount = 0;
                    double ServicesRendered = 0;
                    double CoPay = 0;
                    DiscountRev = 0;
                    PatientPayRev = 0;
                    DisAllowAmountRev = 0;

                    // Detail cells are checked only for null and not for empty text; an empty
                    // string fails TryParse and yields 0.
                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out Claimed);
                    }
                    if (dg[12, i].Value != null)
                    {
                        double.TryParse(dg[12, i].Value.ToString(), out Approved);
                    }
                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out Disallowed);
                    }
                    if (dg[14, i].Value != null)
                    {
                        double.TryParse(dg[14, i].Value.ToString(), out Discount);
                    }
                    if (dg[15, i].Value != null)
                    {
                        double.TryParse(dg[15, i].Value.ToString(), out HAF);
                    }
                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out PatientPay);
                    }
                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out ClaimOverpayment);
                    }
                    if (dg[18, i].Value != null)
                    {
                        double.TryParse(dg[18, i].Value.ToString(), out ClaimUnderpayment);
                    }

                    if (dg[8, i].Value != null)
                    {
                        double.TryParse(dg[8, i].Value.ToString(), out GrossAmount);
                    }

                    if (dg[10, i].Value != null)
                    {
                        double.TryParse(dg[10, i].Value.ToString(), out ServicesRendered);
                    }
                    // Column 24 holds a percentage used for column 25. Column 28 feeds
                    // PatientPayRev and column 29 feeds DisAllowAmountRev, which are both added to
                    // the row's claimed total below.
                    if (dg[24, i].Value != null)
                    {
                        double.TryParse(dg[24, i].Value.ToString(), out DiscountRev);
                    }
                    if (dg[28, i].Value != null)
                    {
                        double.TryParse(dg[28, i].Value.ToString(), out PatientPayRev);
                    }
                    if (dg[26, i].Value != null)
                    {
                        double.TryParse(dg[26, i].Value.ToString(), out ServicesRendered);
                    }
                    if (dg[29, i].Value != null)
                    {
                        double.TryParse(dg[29, i].Value.ToString(), out DisAllowAmountRev);
                    }


                    // ClaimedSum adds the eight category columns 11 to 18 of this row. For
                    // example, 100 + 50 + 0 + 20 + 0 + 30 + 0 + 0 gives 200.
                    ClaimedSum = Claimed + Approved + Disallowed + Discount + HAF + PatientPay + ClaimOverpayment + ClaimUnderpayment;

                    // CurrentRow and CurrentCell are read only when a row is current.
                    if (dg.CurrentRow != null)
                    {
                        RowNo = dg.CurrentRow.Index;
                        ColNo = dg.CurrentCell.ColumnIndex;
                    }

                    // Column 19 is recomputed only when column 10 has text. Otherwise it keeps
                    // whatever it held, although the row still counts toward the totals.
                    if (dg[10, i].Value != null && dg[10, i].Value.ToString() != "")
                    {
                        if (ClaimedSum > System.Convert.ToDouble(dg[10, i].Value.ToString()))
                        {
                            dg[19, i].Value = 0;
                            if (dg.CurrentRow != null)
                                dg[ColNo, i].Value = 0;
                        }
                        else
                        {
                            // Column 19 holds the category sum plus the values from columns 29 and
                            // 28. With ClaimedSum 200, column 29 at 10 and column 28 at 15, it
                            // becomes 225.
                            dg[19, i].Value = ClaimedSum + DisAllowAmountRev + PatientPayRev;
                        }
                    }

                    // This adds the value as read, before the check below may reset column 28, so
                    // the last-row total in column 28 can include amounts that were just zeroed on
                    // their row.
                    RevPatientPayRev += PatientPayRev;

                    // Column 20 is what remains of the gross amount in column 8. With gross 300,
                    // ClaimedSum 200, column 29 at 10 and column 28 at 15, it is 75. It is
                    // negative when the parts exceed the gross.
                    CoPay = GrossAmount - ClaimedSum - DisAllowAmountRev - PatientPayRev;

                    // Column 25 treats column 24 as a percentage of the gross. A gross of 1000
                    // with column 24 at 5 gives 50.
                    AlloAmountRev = GrossAmount * DiscountRev / 100;
                    dg[20, i].Value = CoPay;
                    dg[25, i].Value = AlloAmountRev;

                    // Column 28 is reset to 0 when its value exceeds ServicesRendered as it stands
                    // after the reads above.
                    if (PatientPayRev > ServicesRendered)
                    {
                        dg[28, i].Value = 0;
                    }

                    // The category sums are built from the parsed values. They do not depend on
                    // whether column 19 was zeroed for this row.
                    RevClaimed += Claimed;
                    RevApproved += Approved;
                    RevDisallowed += Disallowed;
                    RevDiscount += Discount;
                    RevHAF += HAF;
                    RevPatientPay += PatientPay;
                    RevClaimOverpayment += ClaimOverpayment;
                    RevClaimUnderpayment += ClaimUnderpayment;

                    // This running total repeats the column 19 formula for every detail row. It
                    // includes rows whose column 19 was set to 0 or left unchanged, so the
                    // last-row column 19 can differ from the sum of the cells above it.
                    RevClaimedTotal = RevClaimedTotal + ClaimedSum + DisAllowAmountRev + PatientPayRev;

                }

                if (dg.CurrentRow != null)
                {
                    RowNo = dg.CurrentRow.Index;
                    ColNo = dg.CurrentCell.ColumnIndex;
                }

                // The last row, at index Rows.Count - 1, receives the sums. Writing it after the
                // loop means it never feeds back into its own totals.
                dg[11, dg.Rows.Count - 1].Value = RevClaimed;
                dg[12, dg.Rows.Count - 1].Value = RevApproved;
                dg[13, dg.Rows.Count - 1].Value = RevDisallowed;
                dg[14, dg.Rows.Count - 1].Value = RevDiscount;
                dg[15, dg.Rows.Count - 1].Value = RevHAF;
                dg[16, dg.Rows.Count - 1].Value = RevPatientPay;
                dg[17, dg.Rows.Count - 1].Value = RevClaimOverpayment;
                dg[18, dg.Rows.Count - 1].Value = RevClaimUnderpayment;
                dg[19, dg.Rows.Count - 1].Value = RevClaimedTotal;
                dg[28, dg.Rows.Count - 1].Value = RevPatientPayRev;

                // Only the Claimed category is guarded. When the detail rows exceed the row 1
                // target, for example a target of 500 against rows of 300 and 250, row 2 column 11
                // keeps its old value and the current cell itself is set to 0.
                if (TotalClaimed - RevClaimed < 0)
                {
                    if (dg.CurrentRow != null)
                    {
                        RowNo = dg.CurrentRow.Index;
                        ColNo = dg.CurrentCell.ColumnIndex;
                        dg[ColNo, RowNo].Value = 0;
                    }

                }
                else
                {
                    // Row 2 shows what remains of the target. A target of 500 with detail rows of
                    // 200 and 150 gives 150.
                    dg[11, 2].Value = TotalClaimed - RevClaimed;
                }
                // These balances are written whatever their sign, so row 2 can show negative
                // values for every category except Claimed.
                dg[12, 2].Value = TotalApproved - RevApproved;
                dg[13, 2].Value = TotalDisallowed - RevDisallowed;
                dg[14, 2].Value = TotalDiscount - RevDiscount;
                dg[15, 2].Value = TotalHAF - RevHAF;
                dg[16, 2].Value = TotalPatientPay - RevPatientPay;
                dg[17, 2].Value = TotalClaimOverpayment - RevClaimOverpayment;
                dg[18, 2].Value = TotalClaimUnderpayment - RevClaimUnderpayment;
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// Runs the same recalculation for the BRIBERIO layout. The category columns are 16 to 23,
        /// ServicesRendered is in column 13, and the derived values go to columns 26 and 27. The
        /// row roles are the same: 1 for targets, 2 for balances, 3 onward for detail, and the last
        /// row for sums.
        /// </summary>
        static void RcptPymtGridCalculateBRIBERIOOnce(ref System.Windows.Forms.DataGridView dg)
        {
            try
            {
                double TotalClaimed = 0;
                double TotalApproved = 0;
                double TotalDisallowed = 0;
                double TotalDiscount = 0;
                double TotalHAF = 0;
                double TotalPatientPay = 0;
                double TotalClaimOverpayment = 0;
                double TotalClaimUnderpayment = 0;
                double RevClaimed = 0;
                double RevApproved = 0;
                double RevDisallowed = 0;
                double RevDiscount = 0;
                double RevHAF = 0;
                double RevPatientPay = 0;
                double RevClaimOverpayment = 0;
                double RevClaimUnderpayment = 0;
                double RevClaimedSum = 0;

                int RowNo = 0;
                int ColNo = 0;

                // Unlike the RNA routine, the target cells are checked only for null. An empty
                // string fails TryParse and still gives a target of 0.
                if (dg[16, 1].Value != null)
                    double.TryParse(dg[16, 1].Value.ToString(), out TotalClaimed);

                if (dg[17, 1].Value != null)
                    double.TryParse(dg[17, 1].Value.ToString(), out TotalApproved);

                if (dg[18, 1].Value != null)
                    double.TryParse(dg[18, 1].Value.ToString(), out TotalDisallowed);

                if (dg[19, 1].Value != null)
                    double.TryParse(dg[19, 1].Value.ToString(), out TotalDiscount);

                if (dg[20, 1].Value != null)
                    double.TryParse(dg[20, 1].Value.ToString(), out TotalHAF);

                if (dg[21, 1].Value != null)
                    double.TryParse(dg[21, 1].Value.ToString(), out TotalPatientPay);

                if (dg[22, 1].Value != null)
                    double.TryParse(dg[22, 1].Value.ToString(), out TotalClaimOverpayment);

                if (dg[23, 1].Value != null)
                    double.TryParse(dg[23, 1].Value.ToString(), out TotalClaimUnderpayment);


                // The last row is excluded so that it can receive the sums after the loop.
                for (int i = 3; i < dg.Rows.Count - 1; i++)
                {
                    double Claimed = 0;
                    double Approved = 0;
                    double Disallowed = 0;
                    double Discount = 0;
                    double HAF = 0;
                    double PatientPay = 0;
                    double ClaimOverpayment = 0;
                    double ClaimUnderpayment = 0;
                    double ClaimedSum = 0;
                    double GrossAmount = 0;
                    double ServicesRendered = 0;
                    double CoPay = 0;

                    // Each category is parsed from its own column, and null or unparseable cells
                    // count as 0.
                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out Claimed);
                    }
                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out Approved);
                    }
                    if (dg[18, i].Value != null)
                    {
                        double.TryParse(dg[18, i].Value.ToString(), out Disallowed);
                    }
                    if (dg[19, i].Value != null)
                    {
                        double.TryParse(dg[19, i].Value.ToString(), out Discount);
                    }
                    if (dg[20, i].Value != null)
                    {
                        double.TryParse(dg[20, i].Value.ToString(), out HAF);
                    }
                    if (dg[21, i].Value != null)
                    {
                        double.TryParse(dg[21, i].Value.ToString(), out PatientPay);
                    }
                    if (dg[22, i].Value != null)
                    {
                        double.TryParse(dg[22, i].Value.ToString(), out ClaimOverpayment);
                    }
                    if (dg[23, i].Value != null)
                    {
                        double.TryParse(dg[23, i].Value.ToString(), out ClaimUnderpayment);
                    }

                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out GrossAmount);
                    }

                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out ServicesRendered);
                    }

                    // The eight categories in columns 16 to 23 are added into ClaimedSum for this
                    // row.
                    ClaimedSum = Claimed + Approved + Disallowed + Discount + HAF + PatientPay + ClaimOverpayment + ClaimUnderpayment;

                    // With no current row, RowNo and ColNo default to 0 and a reset zeroes no
                    // current-cell column.
                    if (dg.CurrentRow == null)
                    {
                        RowNo = 0;
                        ColNo = 0;
                    }
                    else
                    {
                        RowNo = dg.CurrentRow.Index;
                        ColNo = dg.CurrentCell.ColumnIndex;
                    }


                    // Column 26 is updated only when column 13 has text, and otherwise it keeps
                    // its previous value.
                    if (dg[13, i].Value != null && dg[13, i].Value.ToString() != "")
                    {
                        // When the categories exceed column 13, for example 250 against 200,
                        // column 26 becomes 0 and so does the cell in the current cell's column on
                        // this row i.
                        if (ClaimedSum > System.Convert.ToDouble(dg[13, i].Value.ToString()))
                        {
                            dg[26, i].Value = 0;
                            if (dg.CurrentRow != null)
                                dg[ColNo, i].Value = 0;
                        }
                        else
                        {
                            // Unlike the RNA layout, column 26 holds only the category sum, with
                            // no extra columns added.
                            dg[26, i].Value = ClaimedSum;
                        }
                    }

                    // Column 27 is computed for every detail row, even when column 13 is empty.
                    // With column 13 at 200 and ClaimedSum 150, it is 50, and it is negative when
                    // the categories exceed column 13.
                    CoPay = ServicesRendered - ClaimedSum;

                    dg[27, i].Value = CoPay;

                    RevClaimed += Claimed;
                    RevApproved += Approved;
                    RevDisallowed += Disallowed;
                    RevDiscount += Discount;
                    RevHAF += HAF;
                    RevPatientPay += PatientPay;
                    RevClaimOverpayment += ClaimOverpayment;
                    RevClaimUnderpayment += ClaimUnderpayment;
                    // RevClaimedSum adds ClaimedSum for every row, including rows whose column 26
                    // was zeroed, so the last-row column 26 can exceed the visible per-row values.
                    RevClaimedSum += ClaimedSum;
                }

                if (dg.CurrentRow != null)
                {
                    RowNo = dg.CurrentRow.Index;
                    ColNo = dg.CurrentCell.ColumnIndex;
                }

                // The column sums go into the last row; columns 16 to 23 hold the category sums
                // and column 26 holds the claimed total.
                dg[16, dg.Rows.Count - 1].Value = RevClaimed;
                dg[17, dg.Rows.Count - 1].Value = RevApproved;
                dg[18, dg.Rows.Count - 1].Value = RevDisallowed;
                dg[19, dg.Rows.Count - 1].Value = RevDiscount;
                dg[20, dg.Rows.Count - 1].Value = RevHAF;
                dg[21, dg.Rows.Count - 1].Value = RevPatientPay;
                dg[22, dg.Rows.Count - 1].Value = RevClaimOverpayment;
                dg[23, dg.Rows.Count - 1].Value = RevClaimUnderpayment;
                dg[26, dg.Rows.Count - 1].Value = RevClaimedSum;

                // On overrun the current cell is zeroed only when a row is current.
                if (TotalClaimed - RevClaimed < 0)
                {
                    if (dg.CurrentRow != null)
                    {
                        RowNo = dg.CurrentRow.Index;
                        ColNo = dg.CurrentCell.ColumnIndex;
                        dg[ColNo, RowNo].Value = 0;
                    }

                }
                else
                {
                    // The Claimed balance is written only when it is not negative. For example, a
                    // target of 400 with rows of 150 and 100 leaves 150 on row 2.
                    dg[16, 2].Value = TotalClaimed - RevClaimed;
                }
                // The remaining category balances are written without a sign check.
                dg[17, 2].Value = TotalApproved - RevApproved;
                dg[18, 2].Value = TotalDisallowed - RevDisallowed;
                dg[19, 2].Value = TotalDiscount - RevDiscount;
                dg[20, 2].Value = TotalHAF - RevHAF;
                dg[21, 2].Value = TotalPatientPay - RevPatientPay;
                dg[22, 2].Value = TotalClaimOverpayment - RevClaimOverpayment;
                dg[23, 2].Value = TotalClaimUnderpayment - RevClaimUnderpayment;
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Runs the recalculation for the Agency layout. The category columns are 16 to 23 plus
        /// Other1 in 24 and Other2 in 25. Columns 11 to 13 are summed into the last row, and the
        /// derived values go to columns 26 and 27. The row roles match the other two routines, and
        /// an INI setting decides how Other1 is applied.
        /// </summary>
        static void RcptPymtGridCalculateAgencyOnce(ref System.Windows.Forms.DataGridView dg)
        {
            try
            {
                // The Total values are the row 1 targets, and the Rev values are the category
                // sums. The Sum values collect columns 11, 12, 13, 26 and 27 for the last row.
                // AmtDue is reset only when column 13 is read on a detail row.
                double TotalClaimed = 0;
                double TotalApproved = 0;
                double TotalDisallowed = 0;
                double TotalDiscount = 0;
                double TotalHAF = 0;
                double TotalPatientPay = 0;
                double TotalClaimOverpayment = 0;
                double TotalClaimUnderpayment = 0;
                double TotalOther1 = 0;
                double TotalOther2 = 0;
                double RevClaimed = 0;
                double RevApproved = 0;
                double RevDisallowed = 0;
                double RevDiscount = 0;
                double RevHAF = 0;
                double RevPatientPay = 0;
                double RevClaimOverpayment = 0;
                double RevClaimUnderpayment = 0;
                double RevOther1 = 0;
                double RevOther2 = 0;
                double SumGrossAmount = 0;
                double SumActualCustomPaid = 0;
                double SumApproved = 0;
                double SumCleared = 0;
                double SumOtherFees = 0;
                double AmtDue = 0;
                int RowNo = 0;
                int ColNo = 0;
                string PaymentAgencyNewOthersOperator;

                if (dg[16, 1].Value != null)
                    double.TryParse(dg[16, 1].Value.ToString(), out TotalClaimed);

                if (dg[17, 1].Value != null)
                    double.TryParse(dg[17, 1].Value.ToString(), out TotalApproved);

                if (dg[18, 1].Value != null)
                    double.TryParse(dg[18, 1].Value.ToString(), out TotalDisallowed);

                if (dg[19, 1].Value != null)
                    double.TryParse(dg[19, 1].Value.ToString(), out TotalDiscount);

                if (dg[20, 1].Value != null)
                    double.TryParse(dg[20, 1].Value.ToString(), out TotalHAF);

                if (dg[21, 1].Value != null)
                    double.TryParse(dg[21, 1].Value.ToString(), out TotalPatientPay);

                if (dg[22, 1].Value != null)
                    double.TryParse(dg[22, 1].Value.ToString(), out TotalClaimOverpayment);

                if (dg[23, 1].Value != null)
                    double.TryParse(dg[23, 1].Value.ToString(), out TotalClaimUnderpayment);

                if (dg[24, 1].Value != null)
                    double.TryParse(dg[24, 1].Value.ToString(), out TotalOther1);

                if (dg[25, 1].Value != null)
                    double.TryParse(dg[25, 1].Value.ToString(), out TotalOther2);

                // The setting is read once per call, with "+" as the default. Only the exact value
                // "-" takes Other1 off the fees, and only the exact value "+" also adds Other1 to
                // AmtDue. Any other value adds Other1 to the fees but not to AmtDue.
                PaymentAgencyNewOthersOperator = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "PaymentAgencyNew", "OthersOperator", "+");  //+Adding, -Deducting

                // The last row is excluded so that it can receive the sums after the loop.
                for (int i = 3; i < dg.Rows.Count - 1; i++)
                {
                    double Claimed = 0;
                    double Approved1 = 0;
                    double Disallowed = 0;
                    double Discount = 0;
                    double HAF = 0;
                    double PatientPay = 0;
                    double ClaimOverpayment = 0;
                    double ClaimUnderpayment = 0;
                    double CoPay = 0;
                    double Other1 = 0;
                    double Other2 = 0;
                    double OtherFees = 0;
                    double GrossAmount = 0;
                    double ActualCustomPaid = 0;
                    double Approved = 0;
                    double Cleared = 0;

                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out Claimed);
                    }
                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out Approved1);
                    }
                    if (dg[18, i].Value != null)
                    {
                        double.TryParse(dg[18, i].Value.ToString(), out Disallowed);
                    }
                    if (dg[19, i].Value != null)
                    {
                        double.TryParse(dg[19, i].Value.ToString(), out Discount);
                    }
                    if (dg[20, i].Value != null)
                    {
                        double.TryParse(dg[20, i].Value.ToString(), out HAF);
                    }
                    if (dg[21, i].Value != null)
                    {
                        double.TryParse(dg[21, i].Value.ToString(), out PatientPay);
                    }
                    if (dg[22, i].Value != null)
                    {
                        double.TryParse(dg[22, i].Value.ToString(), out ClaimOverpayment);
                    }
                    if (dg[23, i].Value != null)
                    {
                        double.TryParse(dg[23, i].Value.ToString(), out ClaimUnderpayment);
                    }
                    if (dg[24, i].Value != null)
                    {
                        double.TryParse(dg[24, i].Value.ToString(), out Other1);
                    }
                    if (dg[25, i].Value != null)
                    {
                        double.TryParse(dg[25, i].Value.ToString(), out Other2);
                    }
                    // Columns 11 and 12 are only summed into the last row; they take no part in
                    // the per-row limits.
                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out GrossAmount);
                    }
                    if (dg[12, i].Value != null)
                    {
                        double.TryParse(dg[12, i].Value.ToString(), out ActualCustomPaid);
                    }
                    // Column 13 supplies both Approved, used as the cap on column 26 and for
                    // Cleared, and AmtDue, used as the limit the fees are checked against.
                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out Approved);
                        double.TryParse(dg[13, i].Value.ToString(), out AmtDue);
                    }

                    // OtherFees starts as the sum of the eight categories in columns 16 to 23,
                    // before Other1 and Other2 are applied.
                    OtherFees = Claimed;

                    OtherFees += Approved1;
                    OtherFees += Disallowed;
                    OtherFees += Discount;
                    OtherFees += HAF;
                    OtherFees += PatientPay;
                    OtherFees += ClaimOverpayment;
                    OtherFees += ClaimUnderpayment;
                    CoPay = OtherFees;

                    // When deducting, Other1 is taken off only if it is smaller than the fees.
                    // Otherwise column 24 of the row is cleared and Other1 counts as 0.
                    if (PaymentAgencyNewOthersOperator == "-")
                    {
                        if (OtherFees > Other1)
                        {
                            OtherFees -= Other1;

                        }
                        else
                        {
                            dg[24, i].Value = "0";
                            Other1 = 0;
                        }
                    }
                    else
                    {
                        OtherFees += Other1;
                    }
                    // With "+", a fee total of 300, Other1 of 50 and column 13 at 400, the fees
                    // become 350 and AmtDue becomes 450, so Other1 raises both sides of the check
                    // below.
                    if (PaymentAgencyNewOthersOperator == "+")
                    {
                        AmtDue += Other1;
                    }

                    // Other2 in column 25 is always added to the fees, whatever the operator
                    // setting.
                    OtherFees += Other2;

                    if (dg.CurrentRow == null)
                    {
                        RowNo = 0;
                        ColNo = 0;
                    }
                    else
                    {
                        RowNo = dg.CurrentRow.Index;
                        ColNo = dg.CurrentCell.ColumnIndex;
                    }

                    // The limit check runs only when column 13 is not null. An empty string there
                    // parses to 0 for Approved and AmtDue.
                    if (dg[13, i].Value != null)
                    {
                        // When the fees exceed AmtDue, columns 18 to 26 are cleared and their
                        // local values zeroed. Only Claimed and Approved1 then remain in
                        // OtherFees, so the row's totals and Cleared use the reduced figure.
                        if (OtherFees > AmtDue)
                        {
                            dg[18, i].Value = 0;
                            dg[19, i].Value = 0;
                            dg[20, i].Value = 0;
                            dg[21, i].Value = 0;
                            dg[22, i].Value = 0;
                            dg[23, i].Value = 0;
                            dg[24, i].Value = 0;
                            dg[25, i].Value = 0;
                            dg[26, i].Value = 0;
                            Disallowed = 0;
                            Discount = 0;
                            HAF = 0;
                            PatientPay = 0;
                            ClaimOverpayment = 0;
                            ClaimUnderpayment = 0;
                            Other1 = 0;
                            Other2 = 0;
                            // For example, with Claimed 100 and Approved1 80 after the reset,
                            // column 26 becomes 180. The cell in the current cell's column on this
                            // row i is also set to 0.
                            OtherFees = Claimed + Approved1;
                            dg[26, i].Value = OtherFees;
                            if (dg.CurrentRow != null)
                                dg[ColNo, i].Value = 0;
                        }
                        else
                        {
                            // Column 26 is capped at Approved. With fees of 350, it is 350 when
                            // Approved is 400 and 300 when Approved is 300. The second case can
                            // occur under "+", where AmtDue exceeds Approved by Other1.
                            if (Approved >= OtherFees)
                            {
                                dg[26, i].Value = OtherFees;
                            }
                            else
                            {
                                dg[26, i].Value = Approved;
                            }
                        }
                    }

                    // Column 27 is Approved minus the fees. With Approved 400 and fees 350 it is
                    // 50, and with fees of 450 it is -50.
                    if (Approved >= OtherFees)
                    {
                        Cleared = Approved - OtherFees;
                    }
                    else
                    {
                        Cleared = Approved - OtherFees;
                    }

                    dg[27, i].Value = Cleared;

                    // The sums use the values after any reset above, so a row whose categories
                    // were cleared adds only its Claimed and Approved1 to the category totals.
                    RevClaimed += Claimed;
                    RevApproved += Approved1;
                    RevDisallowed += Disallowed;
                    RevDiscount += Discount;
                    RevHAF += HAF;
                    RevPatientPay += PatientPay;
                    RevClaimOverpayment += ClaimOverpayment;
                    RevClaimUnderpayment += ClaimUnderpayment;
                    RevOther1 += Other1;
                    RevOther2 += Other2;
                    SumGrossAmount += GrossAmount;
                    SumActualCustomPaid += ActualCustomPaid;
                    SumApproved += Approved;
                    SumCleared += Cleared;
                    SumOtherFees += OtherFees;
                }

                if (dg.CurrentRow != null)
                {
                    RowNo = dg.CurrentRow.Index;
                    ColNo = dg.CurrentCell.ColumnIndex;
                }


                // Columns 11 to 13 and 26 to 27 come from the Sum values, and columns 16 to 25
                // come from the category sums. RevApproved sums column 17, while SumApproved sums
                // column 13.
                dg[11, dg.Rows.Count - 1].Value = SumGrossAmount;
                dg[12, dg.Rows.Count - 1].Value = SumActualCustomPaid;
                dg[13, dg.Rows.Count - 1].Value = SumApproved;
                dg[16, dg.Rows.Count - 1].Value = RevClaimed;
                dg[17, dg.Rows.Count - 1].Value = RevApproved;
                dg[18, dg.Rows.Count - 1].Value = RevDisallowed;
                dg[19, dg.Rows.Count - 1].Value = RevDiscount;
                dg[20, dg.Rows.Count - 1].Value = RevHAF;
                dg[21, dg.Rows.Count - 1].Value = RevPatientPay;
                dg[22, dg.Rows.Count - 1].Value = RevClaimOverpayment;
                dg[23, dg.Rows.Count - 1].Value = RevClaimUnderpayment;
                dg[24, dg.Rows.Count - 1].Value = RevOther1;
                dg[25, dg.Rows.Count - 1].Value = RevOther2;
                dg[26, dg.Rows.Count - 1].Value = SumOtherFees;
                dg[27, dg.Rows.Count - 1].Value = SumCleared;

                // As in the other layouts, only the Claimed balance is guarded. If the target is
                // overrun, row 2 column 16 keeps its old value and the current cell is set to 0.
                if (TotalClaimed - RevClaimed < 0)
                {
                    if (dg.CurrentRow != null)
                    {
                        RowNo = dg.CurrentRow.Index;
                        ColNo = dg.CurrentCell.ColumnIndex;
                        dg[ColNo, RowNo].Value = 0;
                    }

                }
                else
                {
                    // Row 2 column 16 receives the target minus the detail rows. A target of 600
                    // with rows of 250 and 200 gives 150.
                    dg[16, 2].Value = TotalClaimed - RevClaimed;
                }
                dg[17, 2].Value = TotalApproved - RevApproved;
                dg[18, 2].Value = TotalDisallowed - RevDisallowed;
                dg[19, 2].Value = TotalDiscount - RevDiscount;
                dg[20, 2].Value = TotalHAF - RevHAF;
                dg[21, 2].Value = TotalPatientPay - RevPatientPay;
                dg[22, 2].Value = TotalClaimOverpayment - RevClaimOverpayment;
                dg[23, 2].Value = TotalClaimUnderpayment - RevClaimUnderpayment;
                // The Other1 and Other2 balances follow the same rule as the other categories and
                // may be negative.
                dg[24, 2].Value = TotalOther1 - RevOther1;
                dg[25, 2].Value = TotalOther2 - RevOther2;
            }
            catch (Exception ex)
            {
            }
        }

    }

}
