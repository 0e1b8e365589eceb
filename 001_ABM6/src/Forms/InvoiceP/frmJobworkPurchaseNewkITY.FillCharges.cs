/*
 * Loads a saved invoice back into the form's grid, dataGridView1, and handles a few small grid and
 * focus chores. FillSetChargesAndTotal fills a fixed block of 33 rows at the bottom of the grid.
 * It reads each row's amount, description and percentage string from ObjInvoice, and passes each
 * percentage string to ReversSetChargesPerc, which splits it into four cells of that row.
 * Fill_SequenceNo writes a sequence value into item rows, and Focus_Function moves keyboard focus
 * to alstItem. Each method catches its own exceptions, builds LogMessage from the form name,
 * method name, message and source, shows it, then writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Weldano;
using ObbeNix;
using MySql.Data.MySqlClient;
using ABM6_Voucher;
using ABM6_Reference;
using IxveRix;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Reports;
using LorraTor;
using ABM6_Item;
using ABM6_Complaint;
using ABM6_Quote.Defination;
using ABM6_Attendence.Defination;
using ExpandableGridView;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewkITY:Form
    {
        public void Fill_SequenceNo()
        {
            try
            {
                // sequence code for item table
                long newRows = dataGridView1.Rows.Count;
                // Rows.Count is read once before the loop, so the loop covers every row present at
                // the start.
                for (int i = 0; i < newRows; i++)
                {
                    // The match is exact and case-sensitive. A row whose type cell is null throws
                    // at ToString. That ends the loop in the catch, and rows after it keep their
                    // old sequence values.
                    if (dataGridView1[(int)clmType.Index, i].Value.ToString() == "I")
                    {
                        dataGridView1[(int)clmSequence.Index, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same format is used in every catch in this file.
                LogMessage = "Err ~ " + this.Name + " ~  " +
               System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
               ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the box.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Focus can fail, for example if the control is not yet shown. Any exception is reported
        /// through the same message-and-log path rather than thrown.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                // Only the focus call sits inside the try.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
               System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
               ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into the row intRow of
        /// the grid. Each step takes the text before the first comma, then keeps only the text
        /// after that comma. Example: "a,12.50,b,c,#" gives clmLedgerPerc "a", clmPerCnt "12.5",
        /// clmSPer "b" and clmAcctype "c". A last field of "x" instead of "#" gives clmSPer "bx".
        /// All parsing happens before the first cell write, so a malformed string throws into the
        /// catch and leaves the row untouched.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strXMLData = "";
                strXMLData = strPerc;
                // With no comma present, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. A string with fewer than four commas therefore
                // fails at one of these steps.
                string strPlusMinus = strXMLData.Substring(0, strXMLData.IndexOf(','));
                // The length argument equals everything after the removed field and its comma. The
                // call keeps the rest of the string, so any commas past the fourth stay inside the
                // last field.
                strXMLData = strXMLData.Substring(strXMLData.IndexOf(',') + 1,
                    strXMLData.Length - strPlusMinus.Length - 1);
                string strPerCnt = strXMLData.Substring(0, strXMLData.IndexOf(','));
                strXMLData = strXMLData.Substring(strXMLData.IndexOf(',') + 1,
                    strXMLData.Length - strPerCnt.Length - 1);
                double dblpers = Convert.ToDouble(strPerCnt);
                string strExAcs = strXMLData.Substring(0, strXMLData.IndexOf(','));
                strXMLData = strXMLData.Substring(strXMLData.IndexOf(',') + 1,
                    strXMLData.Length - strExAcs.Length - 1);
                string strperPlus;
                // The fourth field is cut off like the others, and whatever remains after its
                // comma becomes the fifth field.
                string strPerfix = strXMLData.Substring(0, strXMLData.IndexOf(','));
                strXMLData = strXMLData.Substring(strXMLData.IndexOf(',') + 1,
                    strXMLData.Length - strPerfix.Length - 1);
                strperPlus = strXMLData;
                // Cells are written only once all five fields have been parsed.
                dataGridView1[(int)clmLedgerPerc.Index, intRow].Value = strPlusMinus;
                // The number is written back through double.ToString, so its text is normalised:
                // "12.50" is stored as "12.5" and "018" as "18".
                dataGridView1[(int)clmPerCnt.Index, intRow].Value = dblpers.ToString();
                // clmSPer is set here and then overwritten by the branch below. Its final value
                // depends only on the fifth field.
                dataGridView1[(int)clmSPer.Index, intRow].Value = strExAcs;
                dataGridView1[(int)clmAcctype.Index, intRow].Value = strPerfix;
                // A fifth field of exactly "#" keeps the third field alone in clmSPer. Any other
                // fifth field, including an empty one, is appended to it.
                if (strperPlus == "#")
                {
                    dataGridView1[(int)clmSPer.Index, intRow].Value = strExAcs;
                }
                else
                {
                    // Example: third field "b" with fifth field "x" gives "bx". An empty fifth
                    // field also takes this branch and leaves just "b".
                    dataGridView1[(int)clmSPer.Index, intRow].Value = strExAcs + strperPlus;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
               System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
               ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Row positions are counted back from the end of the grid, so the grid must already hold
        /// the 33 summary rows as its last rows. The order is: -33 first total; -32 to -28 charges
        /// 1–5; -27 total; -26 to -22 taxes 1–5; -21 total; -20 to -16 charges 6–10; -15 total; -14
        /// to -10 taxes 6–10; -9 total; -8 to -4 charges 11–15; -3 total; -2 round off; -1 bill
        /// amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows, this index is negative and the first write throws, so
                // nothing is filled.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row gets three things in turn: the description in clmbilcode,
                // the percentage cells via ReversSetChargesPerc, and the amount in clmitemamt.
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors. A bad percentage string shows a
                // message for that row, and this method still goes on to write the amount and the
                // later rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // A null value read here, or in any other ToString call in this method, stops the
                // fill in the catch below. Rows written before it keep their new values, and later
                // rows keep their old ones.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Total rows get only an amount; their description and percentage cells are left
                // as they are.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString(); // Total
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // This total sits between taxes 1–5 and the second group of charges.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString(); // Total
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // This total closes charges 6–10, before the second group of taxes.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString(); // Total
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // This total closes taxes 6–10, before the last group of charges.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString(); // Total
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[(int)clmbilcode.Index, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // This last subtotal comes after charges 11–15 and before the round-off row.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString(); // Total
                // The round-off amount goes in the second-to-last row, and the bill amount in the
                // last row below it.
                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                dataGridView1[(int)clmitemamt.Index, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Any exception that reaches here ends the fill part-way, with the rows written up
                // to that point left in place.
                LogMessage = "Err ~ " + this.Name + " ~  " +
               System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
               ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
