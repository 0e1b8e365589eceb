/*
 * Copies the invoice grid's footer rows into ObjInvoice and converts each footer row's calculation
 * settings to and from a comma-separated string. These rows hold charges, taxes, subtotals, round
 * off and the bill amount, each at a fixed offset from the end of the grid. SetChargesAndTotal
 * reads every footer row and calls SetChargesPerc on each charge and tax row to build its settings
 * string. ReversSetChargesPerc takes such a string and writes the settings back into one grid row.
 * Both depend on the last 33 grid rows keeping a fixed order. Each method catches its own
 * exceptions, shows them in a message box and writes them to Program.oGlobal.objLog.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using System.Reflection;

using ABM6_Account.Defination;


using ABM6_Reference.Defination;

using IxveRix.Defination;


using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Reads the invoice footer from the last 33 grid rows, counting back from Rows.Count so
        /// the number of item rows above them does not matter; column 3 holds a row's description
        /// and column 35 its amount. The offsets are: -33 TotalAmt01, -32 to -28 charges 1-5, -27
        /// TotalAmt02, -26 to -22 taxes 1-5, -21 TotalAmt03, -20 to -16 charges 6-10, -15
        /// TotalAmt04, -14 to -10 taxes 6-10, -9 TotalAmt05, -8 to -4 charges 11-15, -3 TotalAmt06,
        /// -2 round off and -1 bill amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The assignments run in order, and any exception jumps to the catch, so ObjInvoice
            // keeps every value set before the failing line and later fields keep their previous
            // values; a grid with fewer than 33 rows fails on the first index.
            try
            {
                // Charges & Total

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }
                // Each charge or tax row yields three fields: its description, the settings string
                // SetChargesPerc builds from the same row, and its amount.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; }
                else
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString()); }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString()); }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString()); }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString()); }
                // The subtotal rows and every amount from Tax04 onward are converted without a
                // null check, so an empty amount cell there throws and the remaining fields are
                // left unset; Tax01 to Tax03 below still map null to 0.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString()); }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString()); }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString()); }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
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
                // Round off and bill amount are the last two rows, so the grid's final row always
                // maps to BillAmt.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception e1)
            {
                // Builds the error text from the form name and, through reflection, the current
                // method name, shows it to the user and writes it to the exception log; the method
                // then returns normally, so the caller cannot tell the read stopped early.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }
        /// <summary>
        /// Packs one footer row's calculation settings into five comma-separated fields: column 31,
        /// column 5 as a number, the numeric part of column 34, column 2, and a marker taken from
        /// the end of column 34, or "#" when there is none. For example, column 31 "A", an empty
        /// column 5, column 34 "12.5%" and column 2 "T" give "A,0,12.5,T,%". ReversSetChargesPerc
        /// splits this string on commas, so the round trip holds only while no field, including the
        /// culture-formatted numbers, contains a comma.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {

            try
            {
                string CalculationMethod;

                // Columns 31 and 2 are read with ToString directly, so a null cell in either
                // throws and the method returns null.
                CalculationMethod = dataGridView1[31, intRow].Value.ToString();
                double dblExpr;
                // An empty column 5 counts as 0.
                if (dataGridView1[5, intRow].Value == null)
                { dblExpr = 0; }
                else
                { dblExpr = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                double dbltxtPerOfFrt;
                string strtxtExpr;
                // A null column 34 is treated as an empty expression, which the branches below
                // turn into 0 with the "#" marker.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strtxtExpr = "";
                    dbltxtPerOfFrt = 0;
                }
                else
                {
                    strtxtExpr = dataGridView1[34, intRow].Value.ToString();
                }
                string strddltxtPerOfFrt;
                string strTax = dataGridView1[2, intRow].Value.ToString();

                strddltxtPerOfFrt = " ";
                dbltxtPerOfFrt = 0;
                // With two or more characters, a trailing *, x, X, % or = is split off as the
                // marker and the rest is parsed, so "12.5%" gives 12.5 and "%". Any other text is
                // parsed whole with "#", so "100" gives 100 and "#", and text that is not a number
                // throws.
                if (strtxtExpr.Length > 1)
                {
                    string chkSetting;
                    chkSetting = strtxtExpr.Substring(strtxtExpr.Length - 1, 1);
                    if (chkSetting == "*" || chkSetting == "x" || chkSetting == "X" || chkSetting == "%" || chkSetting == "=")
                    {
                        strddltxtPerOfFrt = chkSetting;
                        dbltxtPerOfFrt = Double.Parse(strtxtExpr.Substring(0, strtxtExpr.Length - 1));
                    }
                    else
                    {
                        strddltxtPerOfFrt = "#";
                        dbltxtPerOfFrt = Double.Parse(strtxtExpr.ToString());
                    }

                }
                else if (strtxtExpr.Length == 1)
                {
                    // A single character is always parsed as a number, so a lone marker such as
                    // "%" throws and reaches the catch.
                    dbltxtPerOfFrt = Double.Parse(strtxtExpr);
                    strddltxtPerOfFrt = "#";
                }
                else
                {
                    dbltxtPerOfFrt = 0;
                    strddltxtPerOfFrt = "#";
                }

                // The doubles are concatenated with the current culture's formatting, so a value
                // typed as 12.50 is written as 12.5.
                string strSetChargesPerc = CalculationMethod + "," + dblExpr + "," + dbltxtPerOfFrt + "," + strTax + "," + strddltxtPerOfFrt;
                return strSetChargesPerc;
            }
            catch (Exception e1)
            {
                // On failure the error is shown and logged and null is returned, which
                // SetChargesAndTotal stores as that row's settings.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Reverses SetChargesPerc: it splits strPerc on commas and writes the five fields back
        /// into row intRow, in columns 31, 5, 2 and 34, with the marker put back on column 34. For
        /// "A,0,12.5,T,%" it sets column 31 to "A", column 5 to "0", column 2 to "T" and column 34
        /// to "12.5%"; with marker "#", column 34 gets just "12.5".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;
                // Each step takes the text before the first comma and keeps what follows it; the
                // length passed to Substring equals the remaining characters. A string with fewer
                // than four commas makes IndexOf return -1, so Substring(0, -1) throws and the
                // catch runs before any cell is written.
                string strCalculationType = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strCalculationType.Length - 1);

                string strExpression = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strExpression.Length - 1);
                // The expression must parse as a number and is written back through ToString, so
                // "5.0" comes back as "5".
                double dblExpression = Convert.ToDouble(strExpression);

                string strPerOfFrt = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strPerOfFrt.Length - 1);

                string strSettingOfFrtPer;
                string strTax = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strTax.Length - 1);
                // Everything after the fourth comma becomes the marker, so any extra commas end up
                // inside it.
                strSettingOfFrtPer = strTemp;
                dataGridView1[31, intRow].Value = strCalculationType;
                dataGridView1[5, intRow].Value = dblExpression.ToString();
                // Column 34 is set again below with its final text.
                dataGridView1[34, intRow].Value = strPerOfFrt;
                dataGridView1[2, intRow].Value = strTax;
                // "#" means no marker; SetChargesPerc writes it whenever column 34 had no
                // recognised suffix.
                if (strSettingOfFrtPer == "#")
                {
                    dataGridView1[34, intRow].Value = strPerOfFrt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerOfFrt + "" + strSettingOfFrtPer;
                }

            }
            catch (Exception e1)
            {
                // Errors are shown and logged, and nothing is returned, so the caller cannot tell
                // the row was left unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
