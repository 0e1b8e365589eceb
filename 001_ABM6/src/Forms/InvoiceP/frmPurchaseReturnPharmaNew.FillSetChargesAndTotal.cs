/*
 * Copies an invoice's stored totals, charges, taxes, round-off and bill amount from ObjInvoice
 * into the last 33 rows of dataGridView1, so the grid's summary block shows the saved figures.
 * Each row is found by counting back from Rows.Count, so the block always sits at the bottom of
 * the grid whatever the number of item rows above it. Charge and tax rows get a description in
 * column 3, a percentage passed to ReversSetChargesPerc, and an amount in column 40. Subtotal rows
 * and the last two rows get only an amount. Any failure is shown to the user and written to the
 * exception log.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
        /// <summary>
        /// Layout, counting back from Rows.Count (N): N-33 first total, N-32..N-28 charges 1-5,
        /// N-27 second total, N-26..N-22 taxes 1-5, N-21 third total, N-20..N-16 charges 6-10, N-15
        /// fourth total, N-14..N-10 taxes 6-10, N-9 fifth total, N-8..N-4 charges 11-15, N-3 sixth
        /// total, N-2 round-off, N-1 bill amount. Each subtotal row is followed by five charge or
        /// tax rows, and the pattern repeats six times.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // With fewer than 33 rows, the first index is negative and the grid throws, so nothing
            // is filled. A failure further down leaves the rows already written in place and skips
            // the rest, because every write sits in this one try.
            try
            {
                // Hex offsets are row distances from the end: 0x21 is 33, so with 40 rows this
                // writes to row 7, the top of the summary block. Rows.Count includes the grid's
                // uncommitted new row when one is shown, which moves the whole block up by one.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x21)].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Column 3 holds the label for a charge or tax row. Calling ToString on a null
                // value read from ObjInvoice throws, which stops the fill at this point.
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x20)].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc receives the same row index as the label and amount writes,
                // so the percentage is tied to the row just labelled.
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x20, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // The amount is written after the percentage call, so any value that call leaves
                // in column 40 of this row is replaced by the stored amount.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x20)].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1f)].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1f, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x1f)].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 30)].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 30)].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1d)].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1d, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x1d)].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1c)].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1c, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x1c)].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // 0x1b is 27, the first subtotal row after charges 1-5. Subtotal rows get only
                // column 40 and no label or percentage call.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x1b)].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // The tax rows follow the same label, percentage and amount pattern as the charge
                // rows. With 40 rows, 0x1a is 26, so this is row 14.
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x1a)].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x1a, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x1a)].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x19)].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x19, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x19)].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                // The source member is Tax03Des__IM_Tax03Desc, spelled differently from the other
                // tax description members. It is used here as it stands.
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x18)].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x18, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x18)].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x17)].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x17, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x17)].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x16)].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x16, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x16)].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // 0x15 is 21, the third subtotal, sitting between taxes 1-5 and charges 6-10.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x15)].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges 6-10 fill N-20 down to N-16, with 0x13, 0x12, 0x11 and 0x10 being 19,
                // 18, 17 and 16.
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 20)].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 20)].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x13)].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x13, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x13)].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x12)].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x12, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x12)].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x11)].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x11, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x11)].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 0x10)].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 0x10, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 0x10)].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // N-15 is the fourth subtotal, ahead of taxes 6-10.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 15)].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // Tax description members 6 to 10 begin with a lowercase "tax", unlike the
                // percentage and amount members on the following lines.
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 14)].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 14)].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 13)].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 13)].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 12)].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 12)].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 11)].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 11)].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 10)].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 10)].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // N-9 is the fifth subtotal, ahead of the last group, charges 11-15.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 9)].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // Charges 11-15 use offsets 8 down to 4, ending just above the final three rows.
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 8)].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 8)].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 7)].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 7)].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 6)].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 6)].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 5)].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 5)].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 4)].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 4)].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // N-3 is the sixth and last subtotal, written after the charge rows above it.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 3)].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off figure goes into the second-to-last row, column 40 only.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 2)].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always lands in the last row the grid reports, column 40.
                this.dataGridView1[40, (this.dataGridView1.Rows.Count - 1)].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception exception1)
            {
                Exception exception = exception1;
                // Builds the message in the form "Err ~ <form Name> ~  FillSetChargesAndTotal()  :
                // <message> Source : <source>". It keeps the spacing as written, so log entries
                // from this form share one pattern. The result is stored in LogMessage, so the
                // last error text remains on the form after this method returns.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // MessageBox.Show is modal, so the log write below only runs after the user
                // dismisses the box.
                MessageBox.Show(this.LogMessage);
                // The same text shown to the user goes to the shared exception log. The exception
                // is not rethrown, so the caller carries on with a partly filled summary block.
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
