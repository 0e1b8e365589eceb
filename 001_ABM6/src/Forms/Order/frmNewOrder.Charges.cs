/*
 * Copies the fixed summary block at the bottom of dataGridView1 into ObjOrder's charge, tax,
 * total, round-off and bill fields, and handles the grid and form events around it.
 * SetChargesAndTotal reads the last 33 rows by their offset from Rows.Count, and for each charge
 * or tax row it calls SetChargesPerc, which packs that row's cells into one comma-separated
 * string. When blnGridChanged is set, cell and value changes rerun
 * AmiGridView.InvoiceGridCalculate and copy the last row into txtP and txtTotal. Double-clicking a
 * row marked "I" loads it into the entry controls and sets Flag to "E", which then blocks
 * deletion; deleting an item row asks for confirmation, and item rows are renumbered afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using IxveRix.DataLayer;
using Weldano;
namespace ABM_6.Forms.Order
{
    public partial class frmNewOrder : Form
    {
        #region "Methods"

        /// <summary>
        /// Copies the summary rows into ObjOrder by position, counting back from the end of the
        /// grid, so the block must be exactly 33 rows and sit last. Column 3 gives the description,
        /// column 35 the amount, and SetChargesPerc gives the packed rate string. Example with 40
        /// rows: row 7 (40 - 33) is TotalAmt01, rows 8 to 12 are Charges01 to Charges05, row 13 is
        /// TotalAmt02, and row 39 is BillAmt. Adding or removing a summary row shifts every later
        /// offset.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The rows are read in order. If a cell read fails, the fields set before it keep
            // their new values and the fields after it keep their old ones, because the catch only
            // reports the error.
            try
            {
                //CHARGES-0 , 1 , 2 , 3 , 4 , TOTAL-5
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty amount cell counts as zero, so an unfilled total row does not raise
                    // an exception here.
                    ObjOrder.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //CHARGES-1
                ObjOrder.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Called with the same row index that the description and amount reads use, so all
                // three values come from one grid row.
                ObjOrder.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Same null-to-zero rule as the if/else blocks used for Charges02 to Charges05,
                // written as a conditional expression.
                ObjOrder.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                //CHARGES-2
                ObjOrder.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                // Each charge row from here to Charges05 follows the pattern of Charges01:
                // description from column 3, packed rate from SetChargesPerc, amount from column
                // 35.
                ObjOrder.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // A null amount cell on this row gives 0 instead of an exception.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjOrder.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                //CHARGES-3
                ObjOrder.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                // Row Rows.Count - 30 holds the third charge line.
                ObjOrder.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                // Null amounts count as zero, as for the charges before it.
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjOrder.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                //CHARGES-4
                ObjOrder.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                // Row Rows.Count - 29 holds the fourth charge line.
                ObjOrder.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                // A missing amount becomes 0 here too.
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjOrder.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                //CHARGES-5
                ObjOrder.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                // Row Rows.Count - 28 is the last row of the first charge group, just before the
                // running total at Rows.Count - 27.
                ObjOrder.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                // Null stays zero, like the rows above it.
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjOrder.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }


                //TOTAL-6
                ObjOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                //TAX-1
                ObjOrder.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // The tax rows use the same SetChargesPerc packing as the charge rows, so the
                // packed string has the same five parts.
                ObjOrder.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // Only Tax01 to Tax03 guard against a null amount. From Tax04 on, a null cell
                // raises an exception that the catch reports.
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjOrder.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                //TAX-2
                ObjOrder.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                // Row Rows.Count - 25 holds the second tax line.
                ObjOrder.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                // A null amount on this row becomes 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjOrder.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                //TAX-3
                ObjOrder.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                // Row Rows.Count - 24 holds the third tax line.
                ObjOrder.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                // This is the last tax row that treats a null amount as zero.
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjOrder.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                //TAX-4
                ObjOrder.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                // Row Rows.Count - 23 holds the fourth tax line.
                ObjOrder.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // The amount is parsed directly, so this cell must already hold a value when the
                // method runs.
                ObjOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                //TAX-5
                ObjOrder.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                // Row Rows.Count - 22 is the last tax row before the total at Rows.Count - 21.
                ObjOrder.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                // Parsed without a null check, like Tax04.
                ObjOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                //TOTAL-7
                ObjOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                //CHARGES-06
                ObjOrder.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // The second charge group, Charges06 to Charges10, fills rows Rows.Count - 20 down
                // to Rows.Count - 16.
                ObjOrder.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // From here to the end of the block, every amount is parsed without a null check.
                ObjOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                //CHARGES-07
                ObjOrder.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                // Row Rows.Count - 19 holds the seventh charge line.
                ObjOrder.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                // Parsed directly, like Charges06.
                ObjOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                //CHARGES-08
                ObjOrder.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                // Row Rows.Count - 18 holds the eighth charge line.
                ObjOrder.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                // Parsed directly, like the other charges in this group.
                ObjOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                //CHARGES-09
                ObjOrder.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                // Row Rows.Count - 17 holds the ninth charge line.
                ObjOrder.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                // This amount cell must not be null.
                ObjOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                //CHARGES-10
                ObjOrder.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                // Row Rows.Count - 16 closes the second charge group, before the total at
                // Rows.Count - 15.
                ObjOrder.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                // Parsed directly, like the rest of this group.
                ObjOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                //TOTAL-8
                ObjOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                //TAX-6
                ObjOrder.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // The second tax group, Tax06 to Tax10, fills rows Rows.Count - 14 down to
                // Rows.Count - 10.
                ObjOrder.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                // Parsed without a null check, like every amount below Tax03.
                ObjOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                //TAX-7
                ObjOrder.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                // Row Rows.Count - 13 holds the seventh tax line.
                ObjOrder.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                // This amount cell must not be null.
                ObjOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                //TAX-8
                ObjOrder.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                // Row Rows.Count - 12 holds the eighth tax line.
                ObjOrder.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                // Parsed directly, like the other taxes in this group.
                ObjOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                //TAX-9
                ObjOrder.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                // Row Rows.Count - 11 holds the ninth tax line.
                ObjOrder.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                // Parsed without a null check.
                ObjOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                //TAX-10
                ObjOrder.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                // Row Rows.Count - 10 closes the second tax group, before the total at Rows.Count
                // - 9.
                ObjOrder.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                // This amount cell must already hold a value.
                ObjOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                //TOTAL-9
                ObjOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                //CHARGES-11
                ObjOrder.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // The third charge group, Charges11 to Charges15, fills rows Rows.Count - 8 down
                // to Rows.Count - 4.
                ObjOrder.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                // Parsed without a null check, like every amount below Tax03.
                ObjOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                //CHARGES-12
                ObjOrder.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                // Row Rows.Count - 7 holds the twelfth charge line.
                ObjOrder.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                // This amount cell must not be null.
                ObjOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                //CHARGES-13
                ObjOrder.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                // Row Rows.Count - 6 holds the thirteenth charge line.
                ObjOrder.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                // Parsed directly, like the other charges in this group.
                ObjOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                //CHARGES-14
                ObjOrder.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                // Row Rows.Count - 5 holds the fourteenth charge line.
                ObjOrder.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // Parsed without a null check.
                ObjOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                //CHARGES-15
                ObjOrder.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                // Row Rows.Count - 4 is the last charge row, before the total at Rows.Count - 3.
                ObjOrder.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                // This amount cell must already hold a value.
                ObjOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                //TOTAL-10
                ObjOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                //ROUND OF AND TOTAL BILL AMT
                ObjOrder.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row's column 35 is also the value that the grid event handlers
                // copy into txtTotal, so the stored bill amount matches what the form displays.
                ObjOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception Ex)
            {
                // Every catch in this file builds the same text: "Err ~", the form Name, the
                // method name, the exception message and its Source. It shows the text and then
                // writes it to the exception log, so a failure stops only the current method.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one string from grid row intRow in the form "column31,qty,value,column2,op". qty
        /// comes from column 5 (0 if null). value and op are split out of column 34. Example: if
        /// column 31 is "A", column 5 is 2, column 34 is "18%" and column 2 is "G", the result is
        /// "A,2,18,G,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // Columns 31 and 2 are read without null checks, so a null in either makes this method
            // return null through the catch.
            try
            {
                //CHARGES-0 , 1 , 2 , 3 , 4 , TOTAL-5
                //charges-6 , 7 , 8 , 9 , 10 , Total-8
                //charges-11 , 12 , 13 , 14 , 15 , Total-10
                string str01 = dataGridView1[31, intRow].Value.ToString();

                //str02 : IM_Charges01Qty 
                double dbl02;
                // A null quantity cell gives 0, so the quantity part is never empty.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dbl02 = 0;
                }
                else
                {
                    // Parsed through ToString, so the cell may hold a number or numeric text.
                    dbl02 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                //str03 : IM_Charges01Perc
                double dbl03;
                string str03 = "";
                // A null rate cell leaves str03 empty, which the length checks below turn into
                // value 0 and op "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    str03 = "";
                    dbl03 = 0;
                }
                else
                {
                    str03 = dataGridView1[34, intRow].Value.ToString();
                }

                //str04 : IM_OP
                string str04;
                // Column 2 is copied into the fourth part of the result unchanged.
                string str05 = dataGridView1[2, intRow].Value.ToString();
                str04 = " ";
                // dbl03 is reset here, so only the length branches below decide its final value.
                dbl03 = 0;

                string lastchar;
                // With two or more characters, a trailing "*", "x", "X", "%" or "=" is split off
                // as the operator and the rest is parsed. Example: "5x" gives value 5 and op "x".
                if (str03.Length > 1)
                {
                    lastchar = str03.Substring(str03.Length - 1, 1);
                    // The non-short-circuit | evaluates every comparison, which does not change
                    // the result for these plain string tests.
                    if (lastchar == "*" | lastchar == "x" | lastchar == "X" | lastchar == "%" | lastchar == "=")
                    {
                        str04 = lastchar;
                        dbl03 = double.Parse(str03.Substring(0, str03.Length - 1));
                    }
                    else
                    {
                        // A text with no recognised trailing operator is parsed whole and gets op
                        // "#". Example: "12.5" gives value 12.5 and op "#".
                        str04 = "#";
                        dbl03 = double.Parse(str03.ToString());
                    }
                }
                else if (str03.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "x" fails double.Parse
                    // here, and the method returns null through the catch.
                    dbl03 = double.Parse(str03);
                    str04 = "#";
                }
                else
                {
                    // An empty rate gives value 0 and op "#", so the string always has five parts.
                    dbl03 = 0;
                    str04 = "#";
                }

                // The double parts are written with their default formatting, so 18.0 appears as
                // "18".
                string str = str01 + "," + dbl02 + "," + dbl03 + "," + str05 + "," + str04;
                return str;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return becomes the stored rate field for that charge or tax in
                // SetChargesAndTotal.
                return null;
            }
        }
        
        /// <summary>
        /// Asks for confirmation before closing the form. Answering No leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                const string message = "Do You want to Close the Order ";
                const string caption = " ";
                var result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // With YesNo buttons only Yes or No can come back, and only No stops the close.
                switch (result)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                }
                // For every SaveFlag value, including "Edit" and "View", the form is closed.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change to txtInvNo. An empty box uses order number 0, and the looked-up
        /// invoice number and the order number are written to the two other text boxes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intOrderNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not an integer raises a FormatException, which the catch
                    // reports, so txtInvoiceNo and txtChallanNo keep their previous values.
                    intOrderNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(intOrderNo);
                txtChallanNo.Text = intOrderNo.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only when blnGridChanged is true: recalculates the whole grid and copies the last row's
        /// columns 28 and 35 into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref together with the mode "F". The same call is used
                    // in the value-changed and delete-confirmation handlers.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRowcnt = dataGridView1.Rows.Count;
                    // These reads use the last row, so they must run after the recalculation to
                    // show updated values.
                    txtP.Text = dataGridView1[28, intRowcnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowcnt - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls only if column 10 is "I" and column 1
        /// does not contain 'T'. It records the row's position and ids and sets Flag to "E", which
        /// puts the form into edit mode.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                // The new row created on the line above is replaced at once by CurrentRow. With no
                // current row, dgr.Index throws and the catch reports it.
                dgr = dataGridView1.CurrentRow;

                // The null and empty checks on column 10 come first, so the ToString comparisons
                // below do not fail on an empty marker cell.
                if (dataGridView1[10, dgr.Index].Value != null)
                {
                    if (dataGridView1[10, dgr.Index].Value.ToString() != "")
                    {
                        // Column 1 must have a value here. Its ToString also becomes the GvId
                        // parsed below, so it must be a valid long.
                        if (!dataGridView1[1, dgr.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, dgr.Index].Value.ToString() == "I")
                            {
                                // IntRow keeps the grid position of the row being edited.
                                IntRow = dgr.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, dgr.Index].Value.ToString());
                                GrpId = Int32.Parse(dataGridView1[2, dgr.Index].Value.ToString());
                                string GrpText = dataGridView1[3, dgr.Index].Value.ToString();
                                cmbGroup.Text = GrpText.ToString();
                                int ItemId = Int32.Parse(dataGridView1[4, dgr.Index].Value.ToString());
                                string ItemText = dataGridView1[5, dgr.Index].Value.ToString();
                                // The item text and id are both pushed into alstItem, so its shown
                                // text and selected id match the row.
                                alstItem.SelText = ItemText.ToString();
                                alstItem.SelId = ItemId;
                                txtDesign.Text = dataGridView1[7, dgr.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, dgr.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dgr.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, dgr.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, dgr.Index].Value.ToString();
                                // Setting Flag to "E" is what dataGridView1_UserDeletingRow checks
                                // to refuse deletions while an edit is open.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// btnAdd is relabelled "Edit" before the row is checked, so the label changes even when
        /// the double-clicked row is not an item row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same recalculation and text-box update as dataGridView1_CurrentCellChanged, also gated
        /// by blnGridChanged.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRowcnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRowcnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowcnt - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses to delete while an edit is open (Flag "E") or when the row is not an item row.
        /// Otherwise it hands over to Delete_RowFrom_ItemGridView for confirmation.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Setting e.Cancel keeps the row in the grid, and the row is also made visible
                    // again.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long k = dataGridView1.Rows.Count;
                var yesorno = "";
                // Uses e.Row, the row being deleted, to decide whether the row is an item
                // row. Only rows marked "I" in column 10 may be deleted. Summary and other rows
                // are always kept.
                int dr = e.Row.Index;

                // A null in column 10 makes ToString throw, and the catch then reports it.
                if (dataGridView1[10, dr].Value.ToString() == "I")
                {
                    yesorno = "T";
                }

                if (yesorno == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // This logs the current cell's shown value, which is not necessarily a cell of
                    // the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        /// <summary>
        /// Asks the user to confirm. On Yes the row is allowed to go and the grid is recalculated
        /// if blnGridChanged is set; on No the deletion is cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult rs = MessageBox.Show(@"Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (rs)
                {
                    case DialogResult.Yes:
                        {
                            if (blnGridChanged)
                            {
                                // Because this runs from the UserDeletingRow event, the
                                // recalculation happens while the row is still in the grid.
                                // Renumbering happens later, in dataGridView1_UserDeletedRow.
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            break;
                        }
                    case DialogResult.No:
                        {
                            // Cancelling the event keeps the row, and the row is made visible
                            // again.
                            e.Cancel = true;
                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }
                            break;
                        }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own zero-based grid index into column 0. Rows not marked "I" are
        /// skipped but still use up an index: with item rows at 0 and 1, another row at 2 and an
        /// item row at 3, the item numbers are 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long k = dataGridView1.Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    // A null in column 10 on any row stops the loop there. Rows before it are
                    // already renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row, so Fill_SequenceNo numbers the rows that
        /// remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
