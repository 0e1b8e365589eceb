/*
 * Copies the block of summary rows at the bottom of the invoice grid into ObjInvoice, and packs or
 * unpacks the settings of one charge row as a comma-separated string. SetChargesAndTotal reads a
 * fixed set of 33 rows counted back from the last row. For each row it takes the description from
 * column 3 and the amount from column 35. It calls SetChargesPerc to build the packed string from
 * columns 31, 5, 34 and 2. ReversSetChargesPerc splits such a string and writes its pieces back
 * into the same four columns of a chosen row. Each method reports any exception in a message box
 * and in the exception log, and stops at the failing step.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Row offsets from the end are fixed: -33 TotalAmt01, -32..-28 Charges01-05, -27
        /// TotalAmt02, -26..-22 Tax01-05, -21 TotalAmt03, -20..-16 Charges06-10, -15 TotalAmt04,
        /// -14..-10 Tax06-10, -9 TotalAmt05, -8..-4 Charges11-15, -3 TotalAmt06, -2 RoundOff, -1
        /// BillAmt. For example, with 40 rows Charges01 is row 8 and BillAmt is row 39. With fewer
        /// than 33 rows the first index is negative, and the catch below reports the exception.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // A null amount cell is stored as 0 rather than converted. This guard exists only
                // for TotalAmt01, Charges01-05 and Tax01-03.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells are read with ToString and no null guard, so an empty
                // description cell throws and leaves every later field unassigned.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the packed text from SetChargesPerc, not a number. If
                // that method fails, it receives null.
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
                // From this subtotal on, most amounts have no null check. An empty cell throws,
                // and the fields after it keep whatever values ObjInvoice already held.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // The first tax block follows the first five charges and their subtotal, in the
                // same description, packed string, amount pattern.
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
                // Tax04 and all rows after it convert column 35 directly, with no fallback to 0.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Subtotal row after the first five taxes, one row above Charges06.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                // Second charge block, rows -20 to -16.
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
                // Subtotal row separating Charges06-10 from the second tax block.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Second tax block, rows -14 to -10. Unlike Tax01-03, none of these amounts is
                // null-guarded.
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
                // Subtotal row after Tax06-10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                // Third charge block, rows -8 to -4.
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
                // Last subtotal, followed by the round-off row and then the bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The bill amount is always taken from the very last grid row.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~  method()  :   message Source :
                // source". The same format is used in every catch in these methods.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until dismissed. Only after that is the message written
                // to the exception log.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns "formula,resultCalculation,calculatedValue,description,operator" for one row.
        /// The fields come from column 31, column 5 (null becomes 0), column 34 split into a number
        /// and an optional trailing operator, and column 2. For example, column 5 = 100 and column
        /// 34 = "12.5%" yield "&lt;formula&gt;,100,12.5,&lt;description&gt;,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read with no null guard, so an empty formula cell makes the method
                // return null through the catch.
                string strFormula = dataGridView1[31, intRow].Value.ToString();
                double dblResultCalculation = 0;
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblResultCalculation = 0;
                }
                else
                {
                    dblResultCalculation = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblCalculatedValue;
                string strValue;
                // An empty column 34 is treated as an empty string, which falls through to the
                // zero case below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strValue = "";
                    dblCalculatedValue = 0;
                }
                else
                {
                    strValue = dataGridView1[34, intRow].Value.ToString();
                }
                string strOptr;
                string strChargDescData = dataGridView1[2, intRow].Value.ToString();
                strOptr = " ";
                dblCalculatedValue = 0;
                string strMathExpression;
                // Longer values are checked for a one-character operator suffix at the end.
                if (strValue.Length > 1)
                {
                    strMathExpression = strValue.Substring(strValue.Length - 1, 1);
                    // Only *, x, X, % and = count as suffixes. The text before the suffix is
                    // parsed, so "3x" gives operator "x" and value 3.
                    if (strMathExpression == "*" | strMathExpression == "x" | strMathExpression == "X" | strMathExpression == "%" | strMathExpression == "=")
                    {
                        strOptr = strMathExpression;
                        dblCalculatedValue = Double.Parse(strValue.Substring(0, strValue.Length - 1));
                    }
                    else
                    {
                        // With no recognised suffix, "#" marks "no operator" and the whole text is
                        // parsed. For example, "250" gives "#" and 250, while text that is not a
                        // number throws and returns null.
                        strOptr = "#";
                        dblCalculatedValue = Double.Parse(strValue.ToString());
                    }
                }
                else if (strValue.Length == 1)
                {
                    // A one-character value is parsed as a number. A lone operator such as "%"
                    // therefore throws rather than being split.
                    dblCalculatedValue = Double.Parse(strValue);
                    strOptr = "#";
                }
                else
                {
                    // An empty value becomes 0 with the "#" marker, so the packed string always
                    // has five fields.
                    dblCalculatedValue = 0;
                    strOptr = "#";
                }
                // The field order here must match the order in which ReversSetChargesPerc splits
                // the string. The numbers are formatted by plain string concatenation.
                string temp = strFormula + "," + dblResultCalculation + "," + dblCalculatedValue + "," + strChargDescData + "," + strOptr;

                return temp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the failure result, and SetChargesAndTotal stores it directly into the
                // Perc field.
                return null;
            }
        }
        /// <summary>
        /// Reverses SetChargesPerc for row intRow. It splits strPerc into its five fields and
        /// writes them back to columns 31, 5, 34 and 2. For column 34 it re-attaches the operator
        /// unless the operator is "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strInnerSt = "";
                strInnerSt = strPerc;
                // Each step takes the text before the first comma as a field. It keeps the
                // remainder after that comma: Length - field.Length - 1 is exactly the count of
                // characters left. For example, "F,100,12.5,D,%" gives "F" and leaves
                // "100,12.5,D,%". A string with no comma makes IndexOf return -1, and Substring
                // then throws.
                string strFormula = strInnerSt.Substring(0, strInnerSt.IndexOf(","));
                strInnerSt = strInnerSt.Substring(strInnerSt.IndexOf(",") + 1, strInnerSt.Length - strFormula.Length - 1);

                string strDblResultCalculation = strInnerSt.Substring(0, strInnerSt.IndexOf(","));
                strInnerSt = strInnerSt.Substring(strInnerSt.IndexOf(",") + 1, strInnerSt.Length - strDblResultCalculation.Length - 1);
                // Only this field is converted to a number, so non-numeric text here throws before
                // the grid is touched.
                double dblResultCalculation = Convert.ToDouble(strDblResultCalculation);

                // The calculated value stays as text, so it is written back to the grid without
                // reformatting.
                string strDblCalculatedValue = strInnerSt.Substring(0, strInnerSt.IndexOf(","));
                strInnerSt = strInnerSt.Substring(strInnerSt.IndexOf(",") + 1, strInnerSt.Length - strDblCalculatedValue.Length - 1);

                string strOptr;
                // The description ends at the fourth comma. The operator is all the text after it.
                string strChargDescData = strInnerSt.Substring(0, strInnerSt.IndexOf(","));
                strInnerSt = strInnerSt.Substring(strInnerSt.IndexOf(",") + 1, strInnerSt.Length - strChargDescData.Length - 1);
                // All parsing happens before the first grid write below, so a string that throws
                // while being split leaves the row unchanged.
                strOptr = strInnerSt;
                //--------------------Variable Value Setting---------------------

                dataGridView1[31, intRow].Value = strFormula;
                // Column 5 gets the double re-formatted as text, so "100" comes back as "100" and
                // leading zeros or trailing decimal zeros are not kept.
                dataGridView1[5, intRow].Value = dblResultCalculation.ToString();
                dataGridView1[34, intRow].Value = strDblCalculatedValue;
                dataGridView1[2, intRow].Value = strChargDescData;
                // "#" means the value had no suffix. Any other operator is appended again, so
                // "12.5" with "%" restores "12.5%", as SetChargesPerc read it.
                if (strOptr == "#")
                {
                    dataGridView1[34, intRow].Value = strDblCalculatedValue;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strDblCalculatedValue + strOptr;
                }
            }
            catch (Exception ex)
            {
                // There is no return value, so the caller cannot tell that the row was not
                // updated, apart from the message and the log entry.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
