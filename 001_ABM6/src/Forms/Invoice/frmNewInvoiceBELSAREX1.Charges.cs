/*
 * Copies the footer rows of the invoice grid (totals, charges, taxes, round-off and bill amount)
 * into ObjInvoice, and packs each charge or tax row's calculation settings into a comma-separated
 * string. The same partial form also handles closing the form, looking up the invoice number,
 * recalculating the grid when the current cell changes, and loading a double-clicked item row into
 * the entry controls. The methods share state through dataGridView1, ObjInvoice, LogMessage, Flag,
 * IntRow and blnGridChanged. Each method with a body catches its own exceptions, shows the
 * formatted message and writes it to the exception log, so callers never see the failure.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.IO.Ports;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        #region private method
        /// <summary>
        /// Reads a fixed 33-row footer by counting back from the last row: Count-33 is TotalAmt01,
        /// Count-32..-28 are charges 1-5, -27 TotalAmt02, -26..-22 taxes 1-5, -21 TotalAmt03,
        /// -20..-16 charges 6-10, -15 TotalAmt04, -14..-10 taxes 6-10, -9 TotalAmt05, -8..-4
        /// charges 11-15, -3 TotalAmt06, -2 round-off and -1 bill amount. For example, with 40
        /// rows, row 7 is TotalAmt01 and row 39 is the bill amount. Column 3 holds descriptions and
        /// column 35 holds amounts.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // A failure at any row stops the method there, so every ObjInvoice field assigned
            // before it keeps its new value and every field after it keeps its old one. A grid
            // with fewer than 33 rows fails on the first read because the row index is negative.
            try
            {
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value == null) ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                else ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());

                // The description cell is read without a null check, so an empty description cell
                // throws here and the rest of the footer is not copied.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the encoded string from SetChargesPerc, not a number. If
                // that call fails, it shows its own message and returns null, and this method
                // continues with null stored in the field.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value == null) ObjInvoice.Charges01Amt__IM_Charges01Amt = 0.0;
                else ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value == null) ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                else ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value == null) ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                else ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value == null) ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                else ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value == null) ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                else ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value.ToString());

                // Subtotal rows are converted without the null check used for charge and tax
                // amounts, so a null cell in this row throws.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1-5 use the same three-field pattern as the charges: description from
                // column 3, encoded settings from SetChargesPerc, and amount from column 35 with
                // null treated as 0.0.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value == null) ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                else ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value == null) ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                else ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value.ToString());

                // The property name Tax03Des__IM_Tax03Desc is used exactly as ObjInvoice declares
                // it.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value == null) ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                else ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value == null) ObjInvoice.Tax04Amt__IM_Tax04Amt = 0.0;
                else ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value == null) ObjInvoice.Tax05Amt__IM_Tax05Amt = 0.0;
                else ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 sits at Count-21, between the first tax block and the second charge
                // block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value.ToString());


                // Charges 6-10 occupy rows Count-20 through Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value == null) ObjInvoice.Charges06Amt__IM_Charges06Amt = 0.0;
                else ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value == null) ObjInvoice.Charges07Amt__IM_Charges07Amt = 0.0;
                else ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value == null) ObjInvoice.Charges08Amt__IM_Charges08Amt = 0.0;
                else ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value == null) ObjInvoice.Charges09Amt__IM_Charges09Amt = 0.0;
                else ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value == null) ObjInvoice.Charges10Amt__IM_Charges10Amt = 0.0;
                else ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value.ToString());

                // TotalAmt04 sits at Count-15 and closes the second charge block.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value.ToString());


                // Taxes 6-10 occupy rows Count-14 through Count-10. Their Desc properties start
                // with a lowercase "tax", as ObjInvoice names them.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value == null) ObjInvoice.Tax06Amt__IM_Tax06Amt = 0.0;
                else ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value == null) ObjInvoice.Tax07Amt__IM_Tax07Amt = 0.0;
                else ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value == null) ObjInvoice.Tax08Amt__IM_Tax08Amt = 0.0;
                else ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value == null) ObjInvoice.Tax09Amt__IM_Tax09Amt = 0.0;
                else ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value == null) ObjInvoice.Tax10Amt__IM_Tax10Amt = 0.0;
                else ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value.ToString());

                // TotalAmt05 sits at Count-9 and closes the second tax block.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value.ToString());


                // Charges 11-15 occupy rows Count-8 through Count-4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value == null) ObjInvoice.Charges11Amt__IM_Charges11Amt = 0.0;
                else ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value == null) ObjInvoice.Charges12Amt__IM_Charges12Amt = 0.0;
                else ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value == null) ObjInvoice.Charges13Amt__IM_Charges13Amt = 0.0;
                else ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value == null) ObjInvoice.Charges14Amt__IM_Charges14Amt = 0.0;
                else ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                if (dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value == null) ObjInvoice.Charges15Amt__IM_Charges15Amt = 0.0;
                else ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three grid rows are TotalAmt06, round-off and bill amount. Like the
                // other subtotals, none of them is null-checked.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown in a message box and then written to the exception log.
                // Nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns "formula,amount,rate,inclusive,sign", built from columns 31, 5, 34 and 2 of the
        /// given row. For example, a column 34 value of "18%" with a null column 5 gives
        /// "&lt;formula&gt;,0,18,&lt;inclusive&gt;,%". If any step throws, it returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The formula text in column 31 is read without a null check.
                string strChargeFormula = dataGridView1[31, intRow].Value.ToString();
                double dblAmtIfAmt;
                // A null column 5 gives an amount of 0. Any other value must convert to a double.
                if (dataGridView1[5, intRow].Value == null) dblAmtIfAmt = 0;
                else dblAmtIfAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double dblRate;
                string strCalc;
                // A null calculation cell is treated as an empty string, which later produces rate
                // 0 and sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strCalc = "";
                    dblRate = 0.0;
                }
                else strCalc = dataGridView1[34, intRow].Value.ToString();
                string strSign;
                // The inclusive flag in column 2 is copied as text and is not checked for null.
                string strInclusive = dataGridView1[2, intRow].Value.ToString();
                strSign = " ";
                dblRate = 0.0;
                // Text of two or more characters may end in a sign character. The sign is stripped
                // before parsing, so "2.5x" gives rate 2.5 and sign "x".
                if (strCalc.Length > 1)
                {
                    string strfirstdigit = strCalc.Substring(strCalc.Length - 1, 1);
                    // Only *, x, X, % and = count as signs. Any other final character sends the
                    // whole text to Double.Parse.
                    if (strfirstdigit == "*" | strfirstdigit == "x" | strfirstdigit == "X" | strfirstdigit == "%" | strfirstdigit == "=")
                    {
                        strSign = strfirstdigit;
                        dblRate = Double.Parse(strCalc.Substring(0, strCalc.Length - 1));
                    }
                    else
                    {
                        strSign = "#";
                        // Text with no trailing sign, such as "150", is parsed whole and marked
                        // with "#". Text with another non-digit ending fails to parse and reaches
                        // the catch block.
                        dblRate = Double.Parse(strCalc.ToString());
                    }
                }
                else if (strCalc.Length == 1)
                {
                    // A single character is parsed directly as a number. A lone sign such as "%"
                    // cannot be parsed and reaches the catch block.
                    dblRate = Double.Parse(strCalc);
                    strSign = "#";
                }
                else
                {
                    dblRate = 0.0;
                    strSign = "#";
                }

                // The two doubles are turned into text with the default formatting of the current
                // culture, and the parts are joined with commas.
                string strPerc = strChargeFormula + "," + dblAmtIfAmt + "," + dblRate + "," + strInclusive + "," + strSign;
                return strPerc;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null tells the caller that encoding failed. SetChargesAndTotal stores
                // that null in the Perc field without checking it.
                return null;
            }
        }
        #endregion private method
        #region Events

        #region Button_Click()
        /// <summary>
        /// Closes the invoice form, first asking for confirmation when the company INI setting
        /// requires it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads key CloseWindowProbing in section Common of the company INI file, with "T"
                // as the default. Only the value "T" triggers the Yes/No question, and any other
                // value closes the form without asking.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                // Both branches call Close, so the form closes whatever SaveFlag holds.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                    this.Close();
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Button_Click()

        #region TextBox_TextChanged()
        /// <summary>
        /// Runs on every change to txtInvNo. Empty text passes 0 to GetInvoiceNumber. Text that is
        /// not an integer throws in Convert.ToInt32, so the error message appears on that
        /// keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int oValue = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    oValue = Convert.ToInt32(txtInvNo.Text);
                }
                // The number returned by GetInvoiceNumber is written to txtInvoiceNo and then
                // copied to txtBaleNo, so the two boxes always end up equal.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(oValue);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion TextBox_TextChanged()

        #region DataGridViewEvent()
        /// <summary>
        /// Recalculates only while blnGridChanged is set. It then copies the last row's column 28
        /// (pieces) and column 35 (bill amount, the same cell SetChargesAndTotal reads as BillAmt)
        /// into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with "F" so that InvoiceGridCalculate can refresh
                    // the footer values before the last row is read below.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the item entry controls, but only when column 10 is "I"
        /// and column 1 does not contain 'T'. Rows that fail either test leave the controls, IntRow
        /// and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. If there is no current
                // row, dr.Index throws and the catch block reports it.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                // Checks that column 10 is neither null nor empty before it is compared with "I",
                // so the comparison below cannot hit a null value.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (!(dataGridView1[1, dr.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited so that later editing
                            // code can find it.
                            IntRow = dr.Index;

                            // Column 2 must hold an integer group id, and column 3 the group name.
                            // Both are pushed into cmbGroup and the item list's selected group.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string oGroup = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = oGroup.ToString();
                            alstItem.SelGroup = oGroup.ToString();
                            alstItem.SelGroupId = GrpId;



                            // Column 4 holds the item id and column 5 the item name. Both become
                            // the item list's current selection.
                            int oItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string oItemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = oItemName.ToString();
                            alstItem.SelId = oItemId;


                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtItemRemarks2.Text = dataGridView1[22, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // In item rows, column 31 holds the unit: "P" shows PCS and any other
                            // value shows MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                                cmbPCSMtrs.Text = "PCS";
                            else
                                cmbPCSMtrs.Text = "MTRS";
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // Flag "E" marks the form as editing an existing row rather than
                            // adding a new one.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Double-clicking a row starts editing it unless chkRawMaterial is checked.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (!chkRawMaterial.Checked)
                {
                    // The button text changes to "Edit" before the row checks run, so it reads
                    // "Edit" even when the double-clicked row is not an item row.
                    btnAdd.Text = "Edit";
                    Fill_Controls_From_GridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }
        #endregion DataGridViewEvent()
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion Events
    }
}
