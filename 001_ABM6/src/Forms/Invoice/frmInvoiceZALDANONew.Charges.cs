/*
 * Copies the footer rows of the invoice grid into the ObjInvoice fields, and converts each charge
 * or tax row's rate settings to and from a single comma-separated string. SetChargesAndTotal reads
 * the last 33 rows of dataGridView1 at fixed offsets from the row count. It takes each amount from
 * column 35 and each description from column 3, and calls SetChargesPerc on every charge and tax
 * row to pack columns 31, 5, 34 and 2 into that string. ReversSetChargesPerc unpacks a string of
 * the same shape back into those four columns of one row. All three methods handle exceptions the
 * same way: they show a message box and write the same text to the shared exception log.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using ObbeNix;
using ABM_6.Forms.Order;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using IxveRix.Defination;
using ABM6_Complaint.Defination;
using ABM6_Invoice;
using ABM6_Reference.Defination;
using ABM6_Item;
using ABM6_Challan;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {
        #region Logics

        /// <summary>
        /// Relies on a fixed footer layout counted back from the last row, so the grid must have at
        /// least 33 rows. From the top down the footer holds TotalAmt01, Charges01-05, TotalAmt02,
        /// Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15,
        /// TotalAmt06, round-off and bill amount. For example, with 40 rows, Count-33 is row 7
        /// (TotalAmt01) and Count-1 is row 39 (BillAmt).
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // An empty amount cell becomes 0 only here and in the Charges01-05 and Tax01-03
                // rows. Every other amount is converted without a null check.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The description cell is read without a null check, so an empty column 3 throws
                // and control jumps straight to the catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each Perc field receives the packed rate string that SetChargesPerc builds from
                // the same row, or null if packing failed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                }
                // From this subtotal row on, most amount cells are converted directly. A null or
                // non-numeric cell raises an exception that the catch reports, and every
                // ObjInvoice field after that row keeps its previous value.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }


                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Unlike Tax01-03, the Tax04 and Tax05 amounts have no null-to-zero fallback.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Each block of five charge or tax rows is followed by one subtotal row.
                // TotalAmt01 through TotalAmt06 come from those subtotal rows, not from adding up
                // the rows above.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());


                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());


                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off amount sits in the second-to-last row, just above the final bill
                // amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The bill amount is always the grid's very last row.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message names the form and the running method, then the exception text and
                // source. The same text goes both to the user and to the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Packs one row's rate settings into "col31,col5,value,col2,operator". Column 34 is split
        /// into a number and a trailing operator, which is one of * x X % = or else "#". For
        /// example, col31 "B", col5 "10", col34 "12.5%" and col2 "100" give "B,10,12.5,100,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            string strval = null;
            double DblPer = 0;
            double DblVal = 0;
            string strBstr = null;
            string strSymbol = null;

            try
            {
                // Column 31 has no null check, so an empty cell ends in the catch and the method
                // returns null.
                strBstr = dataGridView1[31, intRow].Value.ToString();
                // A missing percentage in column 5 is packed as 0.
                if (dataGridView1[5, intRow].Value == null)
                    DblPer = 0;
                else
                    DblPer = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                // A missing column 34 leaves strSymbol empty, which leads to the zero branch
                // below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strSymbol = "";
                    DblVal = 0;
                }
                else
                {
                    strSymbol = dataGridView1[34, intRow].Value.ToString();
                }
                string strExpretion = null;
                string strRate = dataGridView1[2, intRow].Value.ToString();
                strExpretion = " ";
                DblVal = 0;
                // Only a text longer than one character can carry both a number and a trailing
                // operator.
                if (strSymbol.Length > 1)
                {
                    string symbol = null;
                    symbol = strSymbol.Substring((strSymbol.Length) - 1, 1);
                    if (symbol == "*" | symbol == "x" | symbol == "X" | symbol == "%" | symbol == "=")
                    {
                        strExpretion = symbol;
                        // The operator is stripped before parsing, so "12.5%" yields 12.5 with
                        // "%", and "3x" yields 3 with "x".
                        DblVal = double.Parse(strSymbol.Substring(0, (strSymbol.Length) - 1));
                    }
                    else
                    {
                        // With no recognised trailing operator, the whole text must parse as a
                        // number, so "25" gives 25 with "#". Text such as "5a" throws here.
                        strExpretion = "#";
                        DblVal = double.Parse(strSymbol.ToString());
                    }

                }
                else if ((strSymbol.Length == 1))
                {
                    // A single character is always parsed as a number. A lone "%" therefore
                    // throws, and the method returns null.
                    DblVal = double.Parse(strSymbol);
                    strExpretion = "#";
                }
                else
                {
                    // An empty symbol packs as value 0 with "#", meaning no operator.
                    DblVal = 0;
                    strExpretion = "#";
                }

                // The doubles are turned into text by string concatenation. Field order here must
                // match the order that ReversSetChargesPerc reads back.
                strval = strBstr + "," + DblPer + "," + DblVal + "," + strRate + "," + strExpretion;

                return strval;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return leaves the matching Perc field in ObjInvoice null, while
                // SetChargesAndTotal carries on with the next row.
                return null;
            }

        }
        /// <summary>
        /// Reverses SetChargesPerc for row intRow. Fields one to four go to columns 31, 5, 34 and
        /// 2. Column 34 then gets the operator appended unless it is "#". For example,
        /// "B,10,12.5,100,%" restores column 34 to "12.5%" and column 2 to "100".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string Tstr = "";
                Tstr = strPerc;
                // Each step takes the text before the next comma and then cuts it off. The
                // Substring length, Tstr.Length minus the field minus the comma, is exactly the
                // remainder after that comma.
                string strBstr = Tstr.Substring(0, Tstr.IndexOf(','));
                Tstr = Tstr.Substring(Tstr.IndexOf(',') + 1, Tstr.Length - strBstr.Length - 1);
                string DblPerc = Tstr.Substring(0, Tstr.IndexOf(','));
                Tstr = Tstr.Substring(Tstr.IndexOf(',') + 1, Tstr.Length - DblPerc.Length - 1);
                // The second field must parse as a double. Writing it back through ToString
                // normalises the text, so "10.50" becomes "10.5".
                double strVal = Convert.ToDouble(DblPerc);
                // Despite its name, strSymbol holds the third field, the numeric value that was
                // packed from column 34.
                string strSymbol = Tstr.Substring(0, Tstr.IndexOf(','));
                Tstr = Tstr.Substring(Tstr.IndexOf(',') + 1, Tstr.Length - strSymbol.Length - 1);
                string strRate;
                // strSymSign holds the fourth field, the text that was packed from column 2.
                string strSymSign = Tstr.Substring(0, Tstr.IndexOf(','));
                Tstr = Tstr.Substring(Tstr.IndexOf(',') + 1, Tstr.Length - strSymSign.Length - 1);

                // strRate receives everything after the fourth comma, which is the operator or
                // "#".
                strRate = Tstr;
                // All parsing finishes before this first write. A string with fewer than four
                // commas makes IndexOf return -1, Substring throws, and the row is left unchanged.
                dataGridView1[31, intRow].Value = strBstr;
                dataGridView1[5, intRow].Value = strVal.ToString();
                // This value is replaced just below by one of the two branches.
                dataGridView1[34, intRow].Value = strSymbol;
                dataGridView1[2, intRow].Value = strSymSign;
                // "#" means the number had no operator. Any other value is appended so that column
                // 34 reads as it did before packing.
                if (strRate == "#")
                {
                    dataGridView1[34, intRow].Value = strSymbol;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSymbol + strRate;
                }

            }
            catch (Exception ex)
            {
                // Reached on malformed input. Nothing is returned, so callers cannot tell from the
                // result whether the row was restored.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

    }
}
