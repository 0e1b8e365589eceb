/*
 * Copies the invoice's saved charge, tax and total figures from ObjInvoice into a fixed block of
 * 33 rows at the bottom of dataGridView1, each addressed by its offset from the grid's last row.
 * Description rows get text in column 3 and a percentage handed to ReversSetChargesPerc, and every
 * row in the block gets an amount in column 35. The block alternates a running-total row with
 * groups of five lines, in the order charges, taxes, charges, taxes, charges, and ends with
 * round-off and bill amount. Any failure is reported in a message box and written to the exception
 * log rather than thrown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : Form
    {
        /// <summary>
        /// The offsets 33 down to 1 assume the grid already has at least 33 rows, with the summary
        /// block as the last 33 and item rows above it. For example, with 40 rows the first total
        /// lands in row 7 (40 - 33) and the bill amount in row 39 (40 - 1). Rows.Count is read
        /// again on every line, so the row count has to stay the same for the whole fill or later
        /// values shift to other rows.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The first row of the block, 33 rows from the end, holds only an amount in column
                // 35 and no description or percentage.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(33)].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax line follows the same three steps on one row: description
                // into column 3, percentage through ReversSetChargesPerc, then amount into column
                // 35.
                dataGridView1[3, dataGridView1.Rows.Count - (int)(32)].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The row index passed here must match the literal offset on the lines around it,
                // or the percentage lands on a different row from its description and amount.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(32)].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(31)].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(31)].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(30)].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(30)].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(29)].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(29)].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(28)].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(28)].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // This total sits right after the first five charge rows (offsets 32 to 28) and
                // before the first five tax rows.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(27)].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // The first tax group uses offsets 26 to 22, taking Tax01 to Tax05 in order.
                dataGridView1[3, dataGridView1.Rows.Count - (int)(26)].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(26)].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(25)].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(25)].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                // The description here comes from Tax03Des__IM_Tax03Desc, while its percentage and
                // amount use the Tax03Perc and Tax03Amt members.
                dataGridView1[3, dataGridView1.Rows.Count - (int)(24)].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(24)].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(23)].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(23)].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(22)].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(22)].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // This total follows the first tax group and comes before the second charge group.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(21)].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // The second charge group, Charges06 to Charges10, uses offsets 20 to 16.
                dataGridView1[3, dataGridView1.Rows.Count - (int)(20)].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(20)].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(19)].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(19)].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(18)].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(18)].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(17)].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(17)].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(16)].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(16)].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // This total separates the second charge group from the second tax group.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(15)].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Tax06 to Tax10 use offsets 14 to 10. Their descriptions are read from members
                // with a lowercase "tax" prefix, and the percentages and amounts from "Tax"
                // members.
                dataGridView1[3, dataGridView1.Rows.Count - (int)(14)].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(14)].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(13)].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(13)].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(12)].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(12)].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(11)].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(11)].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(10)].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(10)].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();


                // This total comes after the last tax line and before the final charge group.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(9)].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // The last charge group, Charges11 to Charges15, uses offsets 8 to 4.
                dataGridView1[3, dataGridView1.Rows.Count - (int)(8)].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(8)].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(7)].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(7)].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(6)].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(6)].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(5)].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(5)].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - (int)(4)].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - (int)(4)].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last total row is the third from the end, directly above the round-off and
                // bill amount rows.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(3)].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // Round-off takes the second-to-last row and, like the totals, fills only column
                // 35.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(2)].Value = ObjInvoice.RoundOff__IM_RndOff.ToString(); 
                // The bill amount always goes into the very last row of the grid, Rows.Count - 1.
                dataGridView1[35, dataGridView1.Rows.Count - (int)(1)].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // If a grid with fewer than 33 rows produces a negative index, or any other step
                // throws, control jumps here. Rows already written keep their new values, and the
                // rows below the failing one are left as they were. The message is built from the
                // form name, the current method name, the exception message and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The user sees the same text that goes to the log, so the error is shown and
                // recorded rather than passed up to the caller.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The log entry is written after the message box is closed, because
                // MessageBox.Show blocks until the user dismisses it.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
