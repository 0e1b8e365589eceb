/*
 * Fills the summary rows at the bottom of the purchase grid from the values held in ObjInvoice:
 * subtotals, charges, taxes, round-off and bill amount. FillSetChargesAndTotal finds each row by
 * counting back from the last grid row. For each charge or tax row it writes a description into
 * column 3 and an amount into column 35. It also passes that row's packed percentage string to
 * ReversSetChargesPerc, which splits the string and writes its parts into columns 31, 5, 34 and 2.
 * Each method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using ExpandableGridView;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        /// <summary>
        /// Splits strPerc, a string of five comma-separated parts, and writes them into row intRow.
        /// The parts are structure, percentage, applicable, HSN and a final flag. Worked example:
        /// "X,12.5,Y,Z,#" gives "X" in column 31, "12.5" in column 5, "Z" in column 2, and "Y" in
        /// column 34. A final part other than "#", such as "V", is appended to the applicable part,
        /// so column 34 gets "YV". The string needs at least four commas, and any commas after the
        /// fourth stay in the final part.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            // With fewer than four commas, IndexOf returns -1 and Substring(0, -1) throws. A null
            // strPerc also throws. Both are caught below, so the caller carries on with its next
            // row.
            try
            {
                String strTempPercentage = "";
                String strStructureOfPercentage = "",
                    strPercentage = "", strApplicable = "", strHSN = "";
                Double dlb_Percentage = 0;
                strTempPercentage = strPerc;
                // Everything before the first comma is the structure part.
                strStructureOfPercentage = strTempPercentage.Substring(0, strTempPercentage.IndexOf(','));
                // The remainder's length is the full length minus the prefix minus one comma,
                // which is exactly the rest of the string. For "X,12.5,Y,Z,#" (12 chars) this is
                // Substring(2, 10), giving "12.5,Y,Z,#". Each later step repeats the same
                // peel-off.
                strTempPercentage = strTempPercentage.Substring(strTempPercentage.IndexOf(',') + 1, strTempPercentage.Length - strStructureOfPercentage.Length - 1);
                strPercentage = strTempPercentage.Substring(0, strTempPercentage.IndexOf(','));
                strTempPercentage = strTempPercentage.Substring(strTempPercentage.IndexOf(',') + 1, strTempPercentage.Length - strPercentage.Length - 1);
                dlb_Percentage = Convert.ToDouble(strPercentage);
                strApplicable = strTempPercentage.Substring(0, strTempPercentage.IndexOf(','));
                strTempPercentage = strTempPercentage.Substring(strTempPercentage.IndexOf(',') + 1, strTempPercentage.Length - strApplicable.Length - 1);
                strHSN = strTempPercentage.Substring(0, strTempPercentage.IndexOf(','));
                strTempPercentage = strTempPercentage.Substring(strTempPercentage.IndexOf(',') + 1, strTempPercentage.Length - strHSN.Length - 1);
                String strIsVateable = strTempPercentage;

                // Grid writes start only after every part has been parsed.
                dataGridView1[00 + 31, intRow].Value = strStructureOfPercentage;
                // The value goes back through double, so the grid shows it in normalised form. For
                // example, "18.00" is written as "18".
                dataGridView1[00 + 5, intRow].Value = dlb_Percentage.ToString();
                // Column 34 is set here and then overwritten in both branches below, so its final
                // value depends only on the last part.
                dataGridView1[00 + 34, intRow].Value = strApplicable;
                dataGridView1[00 + 2, intRow].Value = strHSN;
                // "#" in the last part means nothing is appended to the applicable part.
                if(strIsVateable=="#")
                {
                    dataGridView1[00 + 34, intRow].Value = strApplicable;
                }
                else
                {
                    dataGridView1[00 + 34, intRow].Value = strApplicable + strIsVateable;
                }
            }
            catch (Exception ex)
            {
                // The message carries the form name, the current method name, the exception text
                // and its source. The same text goes to the message box and to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the 33 rows at the end of the grid, so the grid must have at least 33 rows or the
        /// first index goes negative. From Count-33 down to Count-1 the pattern repeats: a subtotal
        /// row, then five charge or tax rows. The groups are charges 1-5, taxes 1-5, charges 6-10,
        /// taxes 6-10 and charges 11-15. Total 6, round-off and bill amount fill the last three
        /// rows. With 40 rows, the first subtotal lands in row 7 and the bill amount in row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Subtotal rows get only an amount in column 35, with no description or
                // percentage.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 33)].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 32)].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // For each row the description is written first, then the percentage parts, then
                // the amount. ReversSetChargesPerc swallows its own errors, so a malformed
                // percentage string shows a message but the amount and the later rows are still
                // filled. A null property dereferenced here, by contrast, jumps to the catch below
                // and leaves every later row unfilled.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 32)].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 31)].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 31)].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 30)].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 30)].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 29)].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 29)].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 28)].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 28)].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Second subtotal, placed between charges 1-5 and taxes 1-5.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 27)].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Taxes 1-5 occupy rows Count-26 to Count-22 and use the same three-step fill as
                // the charge rows.
                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 26)].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 26)].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 25)].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 25)].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 24)].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 24)].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 23)].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 23)].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 22)].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 22)].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Third subtotal, after taxes 1-5 and before charges 6-10.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 21)].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6-10 occupy rows Count-20 to Count-16.
                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 20)].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 20)].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 19)].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 19)].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 18)].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 18)].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 17)].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 17)].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 16)].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 16)].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Fourth subtotal, after charges 6-10.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 15)].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6-10 occupy rows Count-14 to Count-10.
                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 14)].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 14)].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 13)].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 13)].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 12)].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 12)].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 11)].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 11)].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 10)].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 10)].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Fifth subtotal, after taxes 6-10.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 9)].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11-15 occupy rows Count-8 to Count-4, the last block of charge rows.
                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 8)].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 8)].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 7)].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 7)].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 6)].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 6)].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 5)].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 5)].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[00 + 3, (dataGridView1.Rows.Count - 4)].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 4)].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // Sixth and final subtotal, written into the third-to-last row.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 3)].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off amount goes in the second-to-last row.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 2)].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The bill amount always goes in the very last grid row.
                dataGridView1[00 + 35, (dataGridView1.Rows.Count - 1)].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // A failure here stops filling at the failing cell, but cells written before it
                // keep their new values. The message is then shown and logged in the same format
                // as the helper above.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
