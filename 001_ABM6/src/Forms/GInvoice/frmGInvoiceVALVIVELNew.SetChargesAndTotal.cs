/*
 * Copies the fixed summary rows at the bottom of an invoice grid into the fields of ObjInvoice:
 * row flag, quantity and tax totals, fifteen charges, ten taxes, six running totals, round-off and
 * bill amount. Every summary row is found by counting back from dataGridView1.Rows.Count, so the
 * last 33 rows must keep a fixed order. For each charge and tax row, SetChargesPerc packs five of
 * that row's cells into one comma-separated string. Both methods catch their own exceptions, show
 * the message and log it, so the caller carries on even when the invoice is only partly filled.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        #region Functions / Methods

        #region Set Charges and Total

        /// <summary>
        /// Reads the bottom 33 grid rows by their offset from the end. Count-33 is the totals row,
        /// Count-32..-28 are charges 1-5, Count-27 is total 2, Count-26..-22 are taxes 1-5,
        /// Count-21 is total 3, Count-20..-16 are charges 6-10, Count-15 is total 4, Count-14..-10
        /// are taxes 6-10, Count-9 is total 5, Count-8..-4 are charges 11-15, Count-3 is total 6,
        /// Count-2 is round-off and Count-1 is the bill amount. Column 3 holds each description and
        /// column 55 each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Fields are assigned top to bottom, so an exception on any row leaves the fields
            // above it updated and the ones below it holding their old values, including the
            // account ids at the end.
            try
            {
                // Sets the default first, so the flag stays "T" when the round-off row's column 0
                // cell is null or empty.
                ObjInvoice.RndFlag__IM_RndFlag = "T";


                // Column 0 of the round-off row (Count-2) holds a checkbox-style value that
                // decides the rounding flag.
                if ((dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null) && (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != ""))
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False", in any case.
                    // Any other text throws FormatException, which jumps to the catch and skips
                    // every field below.
                    bool RndFlag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (RndFlag == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // The totals row sits at Count-33. For example, with 40 rows it is row 7. Each
                // guarded copy leaves the ObjInvoice field unchanged when its cell is null or
                // empty, so a stale value from an earlier call can survive.
                if ((dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if ((dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Reads the same column 55 totals cell as GNetAmt, but unlike that guarded copy it
                // resets TotalAmt01 to 0 when the cell is null or empty.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions are read with no null check, so a null column 3 cell throws here
                // and ends the method.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Stores the packed string from SetChargesPerc as it comes. If that row's cells
                // can't be parsed, the helper has already shown and logged its own error and
                // returns null, and null is stored here without stopping this method.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2 to 5, a null first charge amount is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Running total after charges 1-5, read from row Count-27 with no null guard.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1-5 occupy rows Count-26 to Count-22. For taxes 1-3 a null amount becomes
                // 0, just as it does for charges 1-5.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward, amounts are converted with no null check, so a null column 55
                // cell throws a NullReferenceException and stops the rest of the copy.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                // Running total after taxes 1-5, at row Count-21.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6-10 occupy rows Count-20 to Count-16. Their description, percentage and
                // amount follow the same column pattern, with no null guard on the amount.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

                // Running total after charges 6-10, at row Count-15.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6-10 occupy rows Count-14 to Count-10. Taxes 7-10 also get posting
                // accounts assigned at the end of the method.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());

                // Running total after taxes 6-10, at row Count-9.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11-15 occupy rows Count-8 to Count-4. Charge 11 is the row whose account
                // is set from the global TCS account below.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // Running total after charges 11-15, at row Count-3.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off amount shares row Count-2 with the rounding flag read from column
                // 0 at the top.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The very last grid row holds the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Account ids come from the global settings rather than the grid. They are reached
                // only when every grid read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;

            }
            catch (Exception ex)
            {
                // Builds the message from the form name, this method's name, the exception text
                // and its source. It is shown to the user and then written to the exception log,
                // and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Set Charges Perc

        /// <summary>
        /// Packs one charge or tax row into "col31,col5,percent,col2,marker". The percent and
        /// marker come from the text in column 34. For example, col31 "P", col5 2.5, col34 "18%"
        /// and col2 "Y" give "P,2.5,18,Y,%". Returns null if any cell can't be read or parsed.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with no null check. A null in either throws and makes
                // the method return null.
                string strPerc = dataGridView1[31, intRow].Value.ToString();
                double dblPer;
                // A null column 5 becomes 0. Any other value must convert to double, or the catch
                // returns null.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblPer = 0;
                }
                else
                {
                    dblPer = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }


                double dblPercPer;
                string strPer1;
                // A null column 34 is handled the same as empty text. dblPercPer is reset again
                // below in any case.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPer1 = "";
                    dblPercPer = 0;
                }
                else
                {
                    strPer1 = dataGridView1[34, intRow].Value.ToString();
                }


                string strLastChar;
                string strFalg = dataGridView1[2, intRow].Value.ToString();

                // These defaults are overwritten on every path below, because each branch assigns
                // both the marker and the percent.
                strLastChar = " ";
                dblPercPer = 0;


                // Text of two or more characters may carry a trailing operator. For "18%" the last
                // character is "%", and "18" is parsed as the number.
                if (strPer1.Length > 1)
                {
                    strLastChar = strPer1.Substring((strPer1.Length) - 1, 1).ToUpper();
                    // The test runs on the upper-cased last character, so a trailing "x" is
                    // accepted as well as "X", "*", "%" and "=".
                    if (strLastChar == "*" | (strLastChar == "X") | (strLastChar == "%") | (strLastChar == "="))
                    {
                        // Takes the last character again without upper-casing it. A value such as
                        // "5x" therefore keeps "x" as its marker.
                        strLastChar = strPer1.Substring((strPer1.Length) - 1, 1);
                        dblPercPer = double.Parse(strPer1.Substring(0, strPer1.Length - 1));
                    }
                    else
                    {
                        // With no recognised operator, the whole text must be a number, for
                        // example "12.5" gives 12.5 with marker "#". Text such as "abc" throws,
                        // and the method returns null.
                        dblPercPer = double.Parse(strPer1.ToString());
                        strLastChar = "#";
                    }
                }
                else
                {
                    // A single character is parsed as a number, so "5" gives 5 with marker "#". A
                    // lone "%" can't be parsed, throws, and makes the method return null.
                    if (strPer1.Length == 1)
                    {
                        dblPercPer = double.Parse(strPer1.ToString());
                        strLastChar = "#";
                    }
                    else
                    {
                        // Empty or null column 34 text gives 0 with marker "#".
                        dblPercPer = 0;
                        strLastChar = "#";
                    }
                }

                // The doubles are turned into text by string concatenation, which formats them
                // with the current culture.
                string strCharges = strPerc + "," + dblPer + "," + dblPercPer + "," + strFalg + "," + strLastChar;
                return strCharges;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers store this null directly into the invoice's percentage field.
                return null;
            }
        }

        #endregion

        #endregion
    }
}
