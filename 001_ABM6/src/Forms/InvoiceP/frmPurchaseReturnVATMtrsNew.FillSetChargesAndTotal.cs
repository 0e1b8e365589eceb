/*
 * Copies a stored invoice's summary figures back into the last 33 rows of dataGridView1. The rows
 * come in bands of five charges or five taxes, each band followed by a running-total row, and the
 * block ends with a round-off row and the bill amount. FillSetChargesAndTotal writes each band
 * row's description to column 3 and its amount to column 35, and passes the row's packed
 * comma-separated string to ReversSetChargesPerc. That method splits the string into ID,
 * percentage, charge amount, description and a trailing part, and writes them to columns 31, 5, 34
 * and 2. Neither method rethrows: exceptions are shown in a message box and written to the
 * exception log.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Expects at least four commas in strPerc, read as ID,percent,amount,description,rest. For
        /// example, "7,12.50,100,Freight,#" gives ID "7", percent 12.5, amount "100", description
        /// "Freight" and rest "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                // rem always holds the part of the string not yet consumed; each field is cut from
                // its front up to the next comma.
                string rem = ""; string varID; double varPerc; string varOn;

                rem = strPerc;
                // With no comma left, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException, which lands in the catch below. The same happens at
                // each later field, so fewer than four commas always fails.
                varID = rem.Substring(0, rem.IndexOf(','));
                // The field length equals the comma's index, so rem.Length - field.Length - 1 is
                // exactly the text after that comma. With "7,12.50,100,Freight,#", 20 - 1 - 1 = 18
                // characters remain: "12.50,100,Freight,#".
                rem = rem.Substring(rem.IndexOf(',') + 1, rem.Length - varID.Length - 1);
                string sPercnet = rem.Substring(0, rem.IndexOf(','));
                rem = rem.Substring(rem.IndexOf(',') + 1, rem.Length - sPercnet.Length - 1);
                varPerc = Convert.ToDouble(sPercnet);
                string sVarSetChrgAmt = rem.Substring(0, rem.IndexOf(','));
                rem = rem.Substring(rem.IndexOf(',') + 1, rem.Length - sVarSetChrgAmt.Length - 1);
                string varDesc = rem.Substring(0, rem.IndexOf(','));
                rem = rem.Substring(rem.IndexOf(',') + 1, rem.Length - varDesc.Length - 1);
                // varOn keeps everything after the fourth comma, including any further commas.
                // Because of this, a description can't contain a comma, but the trailing part can.
                varOn = rem;


                // All parsing finishes before the first grid write, so a malformed string leaves
                // all four cells of the row unchanged.
                dataGridView1[31, intRow].Value = varID;
                // The percent is parsed and re-formatted rather than copied as text, so "12.50" is
                // shown as "12.5".
                dataGridView1[5, intRow].Value = varPerc.ToString();
                dataGridView1[34, intRow].Value = sVarSetChrgAmt;
                dataGridView1[2, intRow].Value = varDesc;
                // Column 34 ends up as the bare amount when the trailing part is "#". Otherwise
                // the trailing text is appended to the amount string, so amount "100" and rest "A"
                // give "100A".
                if (varOn == "#")
                {
                    dataGridView1[34, intRow].Value = sVarSetChrgAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = sVarSetChrgAmt + varOn;
                }
            }
            catch (Exception ex)
            {
                // LogMessage is built from the form name, this method's name, the exception
                // message and its source. It is shown to the user and then appended to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requires at least 33 rows, since every target row is counted back from Rows.Count. With
        /// 50 rows, the fill starts at row 17 and ends at row 49. Each index is recomputed from
        /// Rows.Count, so the offsets only line up while the row count does not change during the
        /// fill.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Row Count-33 takes only a total, in column 35, ahead of the first five charges.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own exceptions, so a malformed packed string
                // only shows a message and the fill goes on to the next row. The description also
                // appears twice: column 3 from the Desc property and column 2 from the packed
                // string.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Row Count-27 closes charges 01-05 with TotalAmt02; the five-row-plus-total
                // pattern repeats with a six-row stride.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Taxes 01-05 occupy rows Count-26 to Count-22 and follow the same description,
                // packed string and amount steps as the charge rows.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // TotalAmt03 follows taxes 01-05, and charges 06-10 then fill rows Count-20 to
                // Count-16.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // TotalAmt04 sits between charges 06-10 and taxes 06-10, which fill rows Count-14
                // to Count-10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // TotalAmt05 follows taxes 06-10, and charges 11-15 then fill rows Count-8 to
                // Count-4.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // TotalAmt06 is the last running total. Only the round-off and bill rows come
                // after it, and they have amounts only.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always goes in the final row of the grid.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // An exception here, such as too few rows or a null property before .ToString(),
                // stops the sequence. Rows already written keep their new values, and later rows
                // keep whatever they held before.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
