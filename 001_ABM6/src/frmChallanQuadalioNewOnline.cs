/*
 * Copies the totals, charges and taxes from a fixed block of 33 rows at the end of dataGridView1
 * into ObjChallan, and edits the item rows (FieldFlag "I") that come before that block.
 * SetChargesAndTotal reads the rows by their distance from the end of the grid and calls
 * SetChargesPerc once per charge or tax row, which packs several cells of that row into one
 * comma-separated string. The grid handlers run AmiGridView.InvoiceGridCalculate only while
 * blnGridChanged is set, then copy the last row's quantity and amount into txtP and txtTotal. A
 * double-click loads the current item row into the entry controls and sets Flag to "E", and row
 * deletion asks for confirmation, recalculates and renumbers SequenceNo. Most methods catch any
 * exception, build one log message from the form name, the method name, the exception message and
 * its source, show it, and write it through Program.oGlobal.objLog.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6;
using ABM6_Challan.DataLayer;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6
{
    namespace Forms.Challan
    {
        public partial class frmChallanQuadalioNewOnline : System.Windows.Forms.Form
        {
            #region Declaration

            #region Methods
            /// <summary>
            /// Reads every value by its offset from the end of the grid, so the grid must hold at
            /// least 33 rows with the footer block as the last 33 of them. The block runs top to
            /// bottom as: Total 01 at Count-33, Charges 01 to 05 at Count-32 to Count-28, Total 02
            /// at Count-27, Tax 01 to 05, Total 03 at Count-21, Charges 06 to 10, Total 04 at
            /// Count-15, Tax 06 to 10, Total 05 at Count-9, Charges 11 to 15, Total 06 at Count-3,
            /// round off at Count-2 and bill amount at Count-1. With 40 rows, Total 01 is row 7 and
            /// the bill amount is row 39.
            /// </summary>
            private void SetChargesAndTotal()
            {
                // One try covers the whole method, so the first cell that throws stops it: fields
                // already assigned keep their new values and every later field keeps whatever it
                // held before the call.
                try
                {
                    // Total - 01
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 33].Value == null)
                        ObjChallan.TotalAmt01__IM_TotalAmt01 = 0;
                    else
                        ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 33].Value.ToString());

                    // Neither the description cell nor the amount cell of Charges 01 is checked
                    // for null, so an empty cell here throws a NullReferenceException and ends the
                    // copy at this row.
                    ObjChallan.Charges01Desc__IM_Charges01Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 32].Value.ToString();
                    ObjChallan.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                    ObjChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 32].Value.ToString());

                    ObjChallan.Charges02Desc__IM_Charges02Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 31].Value.ToString();
                    ObjChallan.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 31].Value == null)
                        ObjChallan.Charges02Amt__IM_Charges02Amt = 0;
                    else
                        ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 31].Value.ToString());

                    ObjChallan.Charges03Desc__IM_Charges03Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 30].Value.ToString();
                    ObjChallan.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 30].Value == null)
                        ObjChallan.Charges03Amt__IM_Charges03Amt = 0;
                    else
                        ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 30].Value.ToString());

                    ObjChallan.Charges04Desc__IM_Charges04Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 29].Value.ToString();
                    ObjChallan.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 29].Value == null)
                        ObjChallan.Charges04Amt__IM_Charges04Amt = 0;
                    else
                        ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 29].Value.ToString());

                    ObjChallan.Charges05Desc__IM_Charges05Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 28].Value.ToString();
                    ObjChallan.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 28].Value == null)
                        ObjChallan.Charges05Amt__IM_Charges05Amt = 0;
                    else
                        ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 28].Value.ToString());

                    //Total - 02
                    ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 27].Value.ToString());

                    // The five tax rows sit between Total 02 and Total 03. Each one stores its
                    // description, the packed string from SetChargesPerc and its amount, in the
                    // same way as the charge rows.
                    ObjChallan.Tax01Desc__IM_Tax01Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 26].Value.ToString();
                    ObjChallan.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 26].Value == null)
                        ObjChallan.Tax01Amt__IM_Tax01Amt = 0;
                    else
                        ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 26].Value.ToString());

                    ObjChallan.Tax02Desc__IM_Tax02Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 25].Value.ToString();
                    ObjChallan.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 25].Value == null)
                        ObjChallan.Tax02Amt__IM_Tax02Amt = 0;
                    else
                        ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 25].Value.ToString());

                    ObjChallan.Tax03Des__IM_Tax03Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 24].Value.ToString();
                    ObjChallan.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                    if (dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 24].Value == null)
                        ObjChallan.Tax03Amt__IM_Tax03Amt = 0;
                    else
                        ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 24].Value.ToString());

                    // From Tax 04 onward, amounts are converted without a null check, so each of
                    // these footer rows needs a value in its amount cell.
                    ObjChallan.Tax04Desc__IM_Tax04Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 23].Value.ToString();
                    ObjChallan.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                    ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count -23].Value.ToString());

                    ObjChallan.Tax05Desc__IM_Tax05Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count -22].Value.ToString();
                    ObjChallan.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                    ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 22].Value.ToString());

                    // Total - 03
                    ObjChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 21].Value.ToString());
                   
                    // Charges 06 to 10 sit between Total 03 and Total 04, at Count-20 through
                    // Count-16.
                    ObjChallan.Charges06Desc__IM_Charges06Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 20].Value.ToString();
                    ObjChallan.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                    ObjChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 20].Value.ToString());
                    
                    ObjChallan.Charges07Desc__IM_Charges07Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 19].Value.ToString();
                    ObjChallan.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                    ObjChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 19].Value.ToString());

                    ObjChallan.Charges08Desc__IM_Charges08Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 18].Value.ToString();
                    ObjChallan.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                    ObjChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 18].Value.ToString());

                    ObjChallan.Charges09Desc__IM_Charges09Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 17].Value.ToString();
                    ObjChallan.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                    ObjChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 17].Value.ToString());

                    ObjChallan.Charges10Desc__IM_Charges10Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 16].Value.ToString();
                    ObjChallan.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                    ObjChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 16].Value.ToString());

                    //Total - 04
                    ObjChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 15].Value.ToString());

                    // Tax 06 to 10 sit between Total 04 and Total 05, at Count-14 through
                    // Count-10.
                    ObjChallan.tax06Desc__IM_Tax06Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 14].Value.ToString();
                    ObjChallan.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                    ObjChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 14].Value.ToString());

                    ObjChallan.tax07Desc__IM_Tax07Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 13].Value.ToString();
                    ObjChallan.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                    ObjChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 13].Value.ToString());

                    ObjChallan.tax08Desc__IM_Tax08Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 12].Value.ToString();
                    ObjChallan.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                    ObjChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 12].Value.ToString());

                    ObjChallan.tax09Desc__IM_Tax09Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 11].Value.ToString();
                    ObjChallan.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                    ObjChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 11].Value.ToString());

                    ObjChallan.tax10Desc__IM_Tax10Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 10].Value.ToString();
                    ObjChallan.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                    ObjChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 10].Value.ToString());

                    // Total - 05
                    ObjChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 9].Value.ToString());

                    // Charges 11 to 15 sit between Total 05 and Total 06, at Count-8 through
                    // Count-4.
                    ObjChallan.Charges11Desc__IM_Charges11Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 8].Value.ToString();
                    ObjChallan.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                    ObjChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 8].Value.ToString());

                    ObjChallan.Charges12Desc__IM_Charges12Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 7].Value.ToString();
                    ObjChallan.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                    ObjChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 7].Value.ToString());

                    ObjChallan.Charges13Desc__IM_Charges13Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 6].Value.ToString();
                    ObjChallan.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                    ObjChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count- 6].Value.ToString());

                    ObjChallan.Charges14Desc__IM_Charges14Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 5].Value.ToString();
                    ObjChallan.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                    ObjChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 5].Value.ToString());

                    ObjChallan.Charges15Desc__IM_Charges15Desc = dataGridView1[(int)ListInvoiceGrid.ItemDescription, dataGridView1.Rows.Count - 4].Value.ToString();
                    ObjChallan.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                    ObjChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 4].Value.ToString());

                    // Total - 06
                    ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 3].Value.ToString());

                    // Total - 07
                    ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 2].Value.ToString());
                    // The last row of the grid is taken as the bill amount, and the row just above
                    // it as the round off.
                    ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemAmount, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                catch (Exception EX)
                {
                    // The message has the form "Err ~ <form name> ~ <method>() : <message> Source
                    // : <source>". It is shown in a modal box and then written to the exception
                    // log, so the method returns normally after a failure.
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }


            /// <summary>
            /// Returns five values joined by commas: the SubStringSpecial cell, the ItemSGRate cell
            /// as a number (0 when null), the number parsed from the Rate cell, the ItemName cell,
            /// and a one-character marker taken from the end of the rate. For example,
            /// SubStringSpecial "A", ItemSGRate 2.5, Rate "18%" and ItemName "X" give
            /// "A,2.5,18,X,%". Any failure returns null, which the caller then stores as the Perc
            /// value.
            /// </summary>
            private string SetChargesPerc(int intRow)
            {
                try
                {
                    // The SubStringSpecial and ItemName cells are read without a null check, so a
                    // row missing either of them goes to the catch and returns null.
                    string str = dataGridView1[(int)ListInvoiceGrid.SubStringSpecial, intRow].Value.ToString();
                    double doubleAmount;
                    if (dataGridView1[(int)ListInvoiceGrid.ItemSGRate, intRow].Value == null)
                        doubleAmount = 0;
                    else
                        doubleAmount = Convert.ToDouble(dataGridView1[(int)ListInvoiceGrid.ItemSGRate, intRow].Value.ToString());

                    string strRate;
                    string strDesc                   = dataGridView1[(int)ListInvoiceGrid.ItemName, intRow].Value.ToString();
                    double doubleRate;

                    // A null Rate cell becomes an empty string, which the length tests below turn
                    // into rate 0 with marker "#".
                    if (dataGridView1[(int)ListInvoiceGrid.Rate, intRow].Value == null)
                    {
                        strRate = "";
                        doubleRate = 0;
                    }
                    else
                        strRate = dataGridView1[(int)ListInvoiceGrid.Rate, intRow].Value.ToString();
                
                    string varSubString;
                    string strRemValue = " ";
                    // The rate is reset here and set again on every branch below, so only the text
                    // of the Rate cell decides its value.
                    doubleRate = 0;
                    // A rate of two or more characters may end in a marker: "18%" gives rate 18
                    // and marker "%", and "2.5x" gives 2.5 and "x".
                    if (strRate.Length > 1)
                    {
                        varSubString = strRate.Substring(strRate.Length - 1, 1);
                        // The single bar is the non-short-circuit OR, so all five comparisons run.
                        // The result is the same as with ||.
                        if (varSubString == "*" | varSubString == "x" | varSubString == "X" | varSubString == "%" | varSubString == "=")
                        {
                            strRemValue = varSubString;
                            doubleRate = double.Parse(strRate.Substring(0, strRate.Length - 1));
                        }
                        else
                        {
                            // Without a known suffix, the whole text is parsed and the marker is
                            // "#", so "12.5" gives 12.5 and "#". Text such as "12a" fails to parse
                            // and the method returns null.
                            strRemValue = "#";
                            doubleRate = double.Parse(strRate.ToString());
                        }
                    }
                    else if (strRate.Length == 1)
                    {
                        // A single character must be a digit to parse. A lone "%" or "x" throws
                        // here, and the method returns null instead of a marker.
                        doubleRate = double.Parse(strRate);
                        strRemValue = "#";
                    }
                    else
                    {
                        // Reached only when the rate text is empty, including a null Rate cell.
                        doubleRate = 0;
                        strRemValue = "#";
                    }
                    // Numbers are turned into text with the current culture's format, and the
                    // description is inserted as it stands, so the number of comma-separated
                    // pieces depends on both.
                    string return_value = str + "," + doubleAmount + "," + doubleRate + "," + strDesc + "," + strRemValue;
                    return return_value;
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    // Null tells the caller that the row could not be packed, after the error has
                    // been shown and logged.
                    return null;
                }
            }
            #endregion
            #endregion
            #region Properties

            #endregion
            #region Events
            #region Events 1
            /// <summary>
            /// Choosing No leaves the form open. Choosing Yes closes it whatever SaveFlag holds,
            /// because both branches below make the same call.
            /// </summary>
            private void btnCancel_Click(object sender, System.EventArgs e)
            {
                try
                {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        if (SaveFlag == "Edit" || SaveFlag == "View")
                        {
                            this.Close();
                        }
                        else
                        {
                            this.Close();
                        }
                    }
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            
            /// <summary>
            /// Runs on every change to the text, including each keystroke, so text that is not a
            /// whole number raises a logged message box each time.
            /// </summary>
            private void txtInvNo_TextChanged(object sender, System.EventArgs e)
            {
                try
                {
                    long longInvNo;
                    // Convert.ToInt32 throws a FormatException on non-digits and an
                    // OverflowException above the Int32 range, even though the result is held in a
                    // long. Empty text is treated as 0.
                    if (txtInvNo.Text.Length > 0)
                        longInvNo = System.Convert.ToInt32(txtInvNo.Text);
                    else
                        longInvNo = 0;
                    // The bale number is filled with the same text returned for the invoice
                    // number.
                    txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(longInvNo);
                    txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    // The challan number is written back from the parsed number, so leading zeros
                    // are dropped: "007" becomes "7".
                    txtChallanNo.Text = longInvNo.ToString();
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Does nothing unless blnGridChanged is set. Otherwise it recalculates the whole grid
            /// and shows the last row's quantity and amount.
            /// </summary>
            private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
            {
                try
                {
                    if (blnGridChanged)
                    {

                        // The row count is taken before the recalculation call, so the reads below
                        // use the index of the last row as it was before that call.
                        int intCurrRowIndex = dataGridView1.Rows.Count;
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        // The last grid row is read as the summary row. A null quantity or amount
                        // there throws a NullReferenceException and leaves both text boxes
                        // unchanged.
                        txtP.Text = dataGridView1[((int)ListInvoiceGrid.ItemQty), intCurrRowIndex - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[((int)ListInvoiceGrid.ItemAmount), intCurrRowIndex - 1].Value.ToString();
                    }
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            #endregion

            #region Events 2

            /// <summary>
            /// Loads the current row into the entry controls only when its FieldFlag is "I". For
            /// any other row only the button text changes.
            /// </summary>
            public void Fill_Controls_From_GridView()
            {
                try
                {
                    // The button caption becomes "Edit" before the row is checked, so it also
                    // changes for rows that are not loaded.
                    btnAdd.Text = "Edit";
                    DataGridViewRow row = new DataGridViewRow();
                    // The new row object is replaced at once. If there is no current row,
                    // row.Index throws and the catch reports it.
                    row = dataGridView1.CurrentRow;
                    if (dataGridView1[(int)ListInvoiceGrid.FieldFlag, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.FieldFlag, row.Index].Value.ToString() != "")
                    {
                        // Only rows flagged "I" are treated as item rows.
                        if (dataGridView1[(int)ListInvoiceGrid.FieldFlag, row.Index].Value.ToString() == "I")
                        {
                            IntRow = row.Index;
                            if (dataGridView1[(int)ListInvoiceGrid.ItemName, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.ItemName, row.Index].Value.ToString() != "")
                            {
                                // The ItemName cell of an item row must hold an integer, because
                                // it is parsed into GrpId. The ItemDescription cell supplies the
                                // text shown in cmbGroup and in alstItem.
                                GrpId = int.Parse(dataGridView1[(int)ListInvoiceGrid.ItemName, row.Index].Value.ToString());
                                String Name = dataGridView1[(int)ListInvoiceGrid.ItemDescription, row.Index].Value.ToString();
                                cmbGroup.Text = Name.ToString();
                                alstItem.SelGroup = Name.ToString();
                                alstItem.SelGroupId=GrpId;
                            }

                            // Optional cells overwrite a control only when they hold non-empty
                            // text, so a control whose cell is empty keeps the value it had
                            // before.
                            if (dataGridView1[(int)ListInvoiceGrid.BarCode, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.BarCode, row.Index].Value.ToString() != "")
                            {
                                txtBarCode.Text = dataGridView1[(int)ListInvoiceGrid.BarCode, row.Index].Value.ToString();
                            }
                            // ItemId, Item, SubStringSpecial and Rate are read without null
                            // checks. If any of them is missing, an exception stops the load after
                            // the earlier controls have already been filled.
                            int g = int.Parse(dataGridView1[(int)ListInvoiceGrid.ItemId, row.Index].Value.ToString());
                            String it = dataGridView1[(int)ListInvoiceGrid.Item, row.Index].Value.ToString();
                            alstItem.SelText = it.ToString();
                            alstItem.SelId = g;
                            // "P" selects PCS, and every other value, including an empty string,
                            // selects MTRS.
                            if (dataGridView1[(int)ListInvoiceGrid.SubStringSpecial, row.Index].Value.ToString() == "P")
                                cmbPCSMtrs.Text = "PCS";
                            else
                                cmbPCSMtrs.Text = "MTRS";

                            if (dataGridView1[(int)ListInvoiceGrid.Design, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.Design, row.Index].Value.ToString() != "")
                            {
                                txtDesign.Text = dataGridView1[(int)ListInvoiceGrid.Design, row.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)ListInvoiceGrid.ItemRemarks, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.ItemRemarks, row.Index].Value.ToString() != "")
                            {
                                txtItemRemarks.Text = dataGridView1[(int)ListInvoiceGrid.ItemRemarks, row.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)ListInvoiceGrid.BaleNo, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.BaleNo, row.Index].Value.ToString() != "")
                            {
                                txtTrnasBaleNo.Text = dataGridView1[(int)ListInvoiceGrid.BaleNo, row.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)ListInvoiceGrid.Godown, row.Index].Value != null)
                            {
                                cmbGoDown.Text = dataGridView1[(int)ListInvoiceGrid.Godown, row.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)ListInvoiceGrid.ItemQty, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.ItemQty, row.Index].Value.ToString() != "")
                            {
                                txtPcs.Text = dataGridView1[(int)ListInvoiceGrid.ItemQty, row.Index].Value.ToString();
                            }
                            if (dataGridView1[(int)ListInvoiceGrid.Cut, row.Index].Value != null && dataGridView1[(int)ListInvoiceGrid.Cut, row.Index].Value.ToString() != "")
                            {
                                txtCut.Text = dataGridView1[(int)ListInvoiceGrid.Cut, row.Index].Value.ToString();
                            }
                            // Rate is always copied, even when empty, so txtRate does not keep an
                            // older value the way the optional fields do.
                            txtRate.Text = dataGridView1[(int)ListInvoiceGrid.Rate, row.Index].Value.ToString();

                            // Flag "E" and IntRow record that the row at that index is being
                            // edited. Focus then moves to the first entry control.
                            Flag = "E";
                            cmbGroup.Focus();
                        }
                    }
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }


            #endregion

            #region Events 3

            /// <summary>
            /// There is no try block here, so any exception that comes out of the load method is
            /// not caught at this level.
            /// </summary>
            private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
            {
                Fill_Controls_From_GridView();
            }
            #endregion

            
            #region Events 5

            /// <summary>
            /// Runs for every cell change, including ones the code makes itself, but only acts
            /// while blnGridChanged is set. Unlike most handlers, its catch logs the error without
            /// showing a message box.
            /// </summary>
            private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
            {
                try
                {
                    if (blnGridChanged)
                    {
                        // Each guard returns before any reads that would throw: no current cell,
                        // an empty grid, or a row with no FieldFlag.
                        if (dataGridView1.CurrentCell == null) return;
                        // The column and row are taken from CurrentCell, not from the event
                        // arguments, so the checks below follow the cell that has focus.
                        int indexcol = dataGridView1.CurrentCell.ColumnIndex;
                        int intCurrRowIndex = dataGridView1.CurrentCell.RowIndex;
                        if (dataGridView1.Rows.Count == 0) return;
                        if (dataGridView1[(int)ListInvoiceGrid.FieldFlag, intCurrRowIndex].Value == null) return;
                        // The CalPer column is handled only on item rows. Changes to any other
                        // cell skip straight to the recalculation.
                        if (indexcol == (int)ListInvoiceGrid.CalPer && dataGridView1[(int)ListInvoiceGrid.FieldFlag, intCurrRowIndex].Value.ToString() == "I")
                        {
                            if (dataGridView1[(int)ListInvoiceGrid.CalPer, intCurrRowIndex].Value != null)
                            {
                                // Convert.ToBoolean accepts "True" or "False" in any case. Other
                                // text throws a FormatException, which is logged, and the
                                // recalculation below is skipped.
                                if (Convert.ToBoolean(dataGridView1[(int)ListInvoiceGrid.CalPer, intCurrRowIndex].Value.ToString()))
                                {
                                    // When CalPer is checked, the row's quantity takes the
                                    // ItemMeter value. When it is unchecked, the quantity becomes
                                    // 0.
                                    dataGridView1[(int)ListInvoiceGrid.ItemQty, intCurrRowIndex].Value = dataGridView1[(int)ListInvoiceGrid.ItemMeter, intCurrRowIndex].Value;

                                }
                                else
                                {
                                    dataGridView1[(int)ListInvoiceGrid.ItemQty, intCurrRowIndex].Value = 0;
                                }

                            }
                        }
                        // As in CurrentCellChanged, the last row's index comes from the count
                        // taken before InvoiceGridCalculate runs.
                        int intCurrRowIndex1 = dataGridView1.Rows.Count;
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        txtP.Text = dataGridView1[((int)ListInvoiceGrid.ItemQty), intCurrRowIndex1 - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[((int)ListInvoiceGrid.ItemAmount), intCurrRowIndex1 - 1].Value.ToString();
                    }
                }
                catch (Exception EX)
                {
                    // The error is only logged here, so a failure during editing does not
                    // interrupt the user.
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            #endregion


            #region Events 4

            private void dataGridView1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
            {
                try
                {
                }
                catch(Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);   
                }
            }
            public void Delete_IteFrom_INvoiceNew_GridView1()
            {
            }
            /// <summary>
            /// Its parameters are those of a cancellable row event. The Yes and No cases cover
            /// every result a YesNo message box can return.
            /// </summary>
            public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
            {
                try
                {
                    switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (blnGridChanged)
                            {
                                // Yes recalculates only while blnGridChanged is set, and
                                // DeleteFlag "T" is set only in that case. When the flag is not
                                // set, the row is still allowed to go.
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                                DeleteFlag = "T";
                            }
                            break;
                        case DialogResult.No:
                            // No cancels the deletion and makes the row visible again.
                            e.Cancel = true;
                            if (e.Cancel)
                                e.Row.Visible = true;
                            break;
                    }
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            public void Fill_SequenceNo()
            {
                try
                {
                    long longrows = dataGridView1.Rows.Count;
                    for (int k = 0; k < longrows; k++)
                    {
                        // A row whose FieldFlag is null throws a NullReferenceException, which
                        // stops the loop with the rows before it already renumbered.
                        if (dataGridView1[(int)ListInvoiceGrid.FieldFlag, k].Value.ToString() == "I")
                        {
                            dataGridView1[((int)ListInvoiceGrid.SequenceNo), k].Value = k;
                        }
                    }
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Runs after a row has been removed: it renumbers first, then sets TextboxFalg to "Y",
            /// calls txtTotal_TextChanged only when the total shows exactly "0", clears the entry
            /// controls and calls Set_Category.
            /// </summary>
            private void dataGridView1_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
            {
                try
                {
                    Fill_SequenceNo();
                    TextboxFalg = "Y";
                    // The comparison is with the text "0", so a total shown as "0.00" does not
                    // trigger the call. The grid's row event arguments are passed on as plain
                    // EventArgs.
                    if(txtTotal.Text=="0")
                        txtTotal_TextChanged(sender, e);
                    Clear_GridTextBoxes();
                    Set_Category();
                }
                catch (Exception EX)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }



            #endregion
            #endregion
        }
    }
}
