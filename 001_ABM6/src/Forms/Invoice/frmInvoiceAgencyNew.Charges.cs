/*
 * Copies the summary rows at the bottom of dataGridView1 (subtotals, charges, taxes, round-off and
 * bill amount) into ObjInvoice, and sets up the popup list controls used to pick customers,
 * suppliers, transport and agents. SetChargesAndTotal finds each summary row by counting back from
 * the end of the grid. For every charge or tax row it reads the description from column 3 and the
 * amount from column 35, and calls SetChargesPerc to pack columns 31, 5, 34 and 2 into one
 * comma-separated string. The ShowList methods set each list's position, size and data source; the
 * sub-party lists take their MainPartyId from the SelId of the matching main list, so the main
 * list's selection must be made first. Every method catches its own exceptions, shows the message
 * in a message box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNew : Form
    {
        /// <summary>
        /// The last 33 grid rows form a fixed block, counted from Rows.Count: -33 is subtotal 1,
        /// -32..-28 are charges 1-5, -27 is subtotal 2, -26..-22 are taxes 1-5, -21 is subtotal 3,
        /// -20..-16 are charges 6-10, -15 is subtotal 4, -14..-10 are taxes 6-10, -9 is subtotal 5,
        /// -8..-4 are charges 11-15, -3 is total 6, -2 is round-off and -1 is the bill amount. For
        /// example, with 40 rows, row 7 is subtotal 1 and row 39 is the bill amount. A grid with
        /// fewer than 33 rows gives a negative index, which throws and is caught below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // A failure partway through stops the copy at that row. Fields assigned before it keep
            // their new values, and later fields keep whatever they held before the call.
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // First charge row. Column 3 holds the description shown on the invoice line.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the packed string from SetChargesPerc, not a number. It
                // receives null if that method caught an exception.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "")
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                else
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                // Subtotal row that follows the first five charges. Only column 35 is read for
                // subtotal rows, with no description or percentage.
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "")
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                else
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // First block of five tax rows. These are read with the same description,
                // percentage and amount pattern as the charge rows.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                else
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                else
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Subtotal row after taxes 1-5.
                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "")
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                else
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Second block of charges, numbered 6 to 10, stored in the matching
                // Charges06..Charges10 fields.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                else
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "")
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                else
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "")
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                else
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "")
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                else
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "")
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                else
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                // Subtotal row after charges 6-10.
                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                else
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Second block of taxes, 6 to 10. The Desc properties for this block begin with a
                // lowercase "tax", as the invoice object names them.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                else
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                else
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                else
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                else
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                else
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                // Subtotal row after taxes 6-10.
                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                else
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Third block of charges, 11 to 15. It is the last group before the closing
                // totals.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                else
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString() == "")
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                else
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "")
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                else
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // This conditional expression gives the same result as the if/else form used for
                // the earlier rows.
                ObjInvoice.Charges14Amt__IM_Charges14Amt = (dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "") ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                // Charges 14 and 15 store an empty amount as 0, as the rows above do.
                ObjInvoice.Charges15Amt__IM_Charges15Amt = (dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "") ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // Total 6, round-off and bill amount have no empty-string check, so an empty cell
                // here throws a FormatException into the catch. Because these are the last three
                // assignments, every earlier field has already been set when that happens.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // Round-off is read from the second-to-last row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The bill amount comes from the very last grid row.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form Name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user first and then written to the exception
                // log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns "formula,rate,perc,name,op" built from one grid row. For example, with column 31
        /// = "F1", column 5 = "100", column 34 = "18%" and column 2 = "Tax", the text "18%" has a
        /// recognised suffix, so the result is "F1,100,18,Tax,%". The doubles are joined with their
        /// default string form, so 100.0 prints as "100". It returns null when any read or parse
        /// throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            /* in Charges grid setChargesAndTotal*/
            /*get column-31 */ /*get column-5*/
            /*get column-34*/
            /*get column-2*/
            try
            {
                // Column 31 is the formula text. A null cell value throws here, and the method
                // then returns null.
                var strChargesPercFormula = dataGridView1[31, intRow].Value.ToString();
                double dblRate;
                // Column 5 is the rate. Convert.ToString turns a null value into "", so both a
                // null cell and an empty cell give a rate of 0.
                if (Convert.ToString(dataGridView1[5, intRow].Value) == "" || dataGridView1[5, intRow].Value == null)
                    dblRate = 0;
                else
                    dblRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double dblPerc;
                string strRate;
                // This test uses column 5, not column 34, for emptiness. When the rate cell is
                // empty, the percentage text in column 34 is ignored even if it has a value.
                if (Convert.ToString(dataGridView1[5, intRow].Value) == "" || dataGridView1[34, intRow].Value == null)
                {
                    strRate = "";
                    dblPerc = 0;
                }
                else
                {
                    strRate = dataGridView1[34, intRow].Value.ToString();
                }
                string strSubOp;
                // Column 2 is the name, which goes into the fourth slot of the result.
                var strChargesPPercName = dataGridView1[2, intRow].Value.ToString();
                // These defaults are overwritten by every branch below, so the operator that is
                // returned is never this blank.
                strSubOp = " ";
                dblPerc = 0;
                // For text longer than one character, the last character is checked as an operator
                // suffix.
                if (strRate.Length > 1)
                {
                    var main = strRate.Substring(strRate.Length - 1, 1);
                    // The accepted suffixes are "*", "x", "X", "%" and "=". For example, "5*"
                    // gives op "*" and perc 5.
                    if (main == "*" || (main == "x" || (main == "X" || (main == "%" || main == "="))))
                    {
                        strSubOp = main;
                        // Everything before the suffix must parse as a number. Text like "ab%"
                        // throws a FormatException and the method returns null.
                        dblPerc = double.Parse(strRate.Substring(0, strRate.Length - 1));
                    }
                    else
                    {
                        // With no recognised suffix, the whole text is parsed and the operator
                        // becomes "#". For example, "12.5" gives perc 12.5 and op "#".
                        strSubOp = "#";
                        dblPerc = double.Parse(strRate.ToString());
                    }
                }
                else if (strRate.Length == 1)
                {
                    // A single character must be a digit. For example, "7" gives perc 7 and op
                    // "#", while a lone "%" throws and the method returns null.
                    dblPerc = double.Parse(strRate);
                    strSubOp = "#";
                }
                else
                {
                    // Empty text, which includes the case where column 5 was empty, gives perc 0
                    // and op "#".
                    dblPerc = 0;
                    strSubOp = "#";
                }
                // The field order (formula, rate, perc, name, op) is what readers of the
                // Charges/Tax Perc fields split on.
                var strTemp = strChargesPercFormula + "," + dblRate + "," + dblPerc + "," + strChargesPPercName + "," + strSubOp;
                return strTemp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return is stored directly into the invoice's Perc field by
                // SetChargesAndTotal.
                return null;
            }
        }

        /// <summary>
        /// Sets only properties of the main customer list. It is placed 155 right and 100 below
        /// gbWork's origin, with a size of 500 by 350. MainPartyFlag "Y" with MainPartyId 0 selects
        /// top-level parties, and GrpNo restricts it to the customer group.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 155;
                alstCustParty.Y_Axis = gbWork.Location.Y + 100;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the sub-customer list 30 pixels below the main customer list. MainPartyFlag
        /// "S" with MainPartyId taken from alstCustParty.SelId ties it to the party selected there.
        /// If no selection has been made yet, it uses whatever SelId currently holds.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = gbWork.Location.X + 155;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 130;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Main supplier list, with the same settings as the main customer list but a Y offset of
        /// 160 and the supplier group number.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 155;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 160;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sub-supplier list, placed 30 pixels lower. Its MainPartyId comes from
        /// alstSupplierParty.SelId, so a supplier must be chosen in that list first.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 155;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 190;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the other lists, the transport list uses fixed coordinates (170, 200) that do not
        /// follow gbWork's position. Its items come from keyword list 12.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                // The empty list created here is replaced at once by the result of FillList.
                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItem = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its KeyValue and its Id, in that
                // order, keeping the keyword order.
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItem.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, MyList[i].Id__Z_Id));
                }
                alstTrasport.Items = MyItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The agent list is placed 140 right and 95 below gbWork, 300 wide and 350 high. Its items
        /// are the accounts in the agent group, fetched fresh on each call.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 140;
                alstAgent.Y_Axis = gbWork.Location.Y + 95;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
