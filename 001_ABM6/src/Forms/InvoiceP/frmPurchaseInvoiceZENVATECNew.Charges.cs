/*
 * Copies the footer rows of the purchase-invoice grid into ObjInvoice and offers a duplicate-item
 * prompt. SetChargesAndTotal reads a fixed block of the last 33 rows of dataGridView1, taking the
 * text in column 3 and the amount in column 35 of each row. For every charge and tax row it calls
 * SetChargesPerc, which packs columns 31, 5, 34 and 2 of that row into one comma-separated string.
 * Every method catches its own exceptions, shows the message in a MessageBox and writes it to the
 * exception log in the same format.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        /// <summary>
        /// Shows a Yes/No question about allowing a duplicate item and returns straight away when
        /// the answer is No; it changes no state and returns nothing.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) {
                    return;
                }
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form name> ~  <method name>()  :
                // <exception message> Source : <exception source>", so each entry identifies the
                // form and the method that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Maps the grid footer to invoice fields by offset from the last row, so the grid must end
        /// with exactly this block of 33 rows in this order: Count-33 subtotal 1, Count-32 to
        /// Count-28 charges 1-5, Count-27 subtotal 2, Count-26 to Count-22 taxes 1-5, Count-21
        /// subtotal 3, Count-20 to Count-16 charges 6-10, Count-15 subtotal 4, Count-14 to Count-10
        /// taxes 6-10, Count-9 subtotal 5, Count-8 to Count-4 charges 11-15, Count-3 subtotal 6,
        /// Count-2 round-off and Count-1 bill amount. For example, with 40 rows subtotal 1 comes
        /// from row 7 and the bill amount from row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows this index is negative and the grid indexer throws, so
                // the catch runs before any field is set. If an exception is thrown further down,
                // the fields assigned before that point keep their new values and the rest keep
                // whatever they held before.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // The description cell is read with Value.ToString() and no null test. An empty
                // description cell throws, and the catch then ends the copy at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null when it fails, so this field, and every other Perc
                // field, can end up null after that method has shown its own error message.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value ==  null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                 ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                   ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // Subtotal 2 has no null test, so an empty amount cell throws here instead of
                // being treated as 0.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Null amounts map to 0 only for subtotal 1, charges 1-5 and taxes 1-3. From tax 4
                // down to the bill amount an empty column-35 cell throws and stops the copy.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Each subtotal row sits directly after the five charge or tax rows it follows, so
                // inserting a row anywhere in the block moves every mapping above it by one.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6-10 follow the same pattern as charges 1-5 (description, packed
                // percentage string, amount) but read the amount without a null test.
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

                // The Desc properties for taxes 6-10 begin with a lowercase "tax". The Perc and
                // Amt properties for the same rows begin with "Tax".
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

                // Subtotal 5 separates taxes 6-10 from charges 11-15.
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

                // Subtotal 6 is followed only by the round-off and the bill amount, so these three
                // rows are always the last three in the grid.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // Column 35 of the second-to-last row is stored as the round-off, and column 35 of
                // the last row as the bill amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the string "&lt;col 31&gt;,&lt;col 5 as number&gt;,&lt;rate&gt;,&lt;col
        /// 2&gt;,&lt;operator&gt;" for one grid row, taking the rate and operator from the text in
        /// column 34. It returns null if any step throws, for example a null cell in column 31 or
        /// 2, or column 34 text that double.Parse cannot read.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string result;

                // Column 31 is read without a null test, so an empty cell here sends the method to
                // the catch and it returns null.
                string text1 = dataGridView1[31, intRow].Value.ToString();
                double Rowtendor;
                // An empty column-5 cell counts as 0 in the packed string.
                if (dataGridView1[5, intRow].Value == null)
                    Rowtendor = 0;
                else
                    Rowtendor = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                string text2;
                double Rowtcharges;
                // A null column-34 cell becomes the empty string, which later takes the
                // zero-length branch and yields a rate of 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    text2 = "";
                    Rowtcharges = 0;
                }
                else
                {
                    text2 = dataGridView1[34, intRow].Value.ToString();
                }
                string text3;
                string text5 = dataGridView1[2, intRow].Value.ToString();
                string text4 = " ";
                // The rate is reset to 0 here whatever the null test set, so only the branches
                // below decide its final value.
                Rowtcharges = 0;
                // For text longer than one character, only the last character is checked against
                // the operator set *, x, X, % and =. For example, "18%" gives rate 18 with
                // operator "%", "2.5x" gives 2.5 with "x", and "12" has no operator so the whole
                // text is parsed, giving 12 with "#".
                if (text2.Length > 1)
                {
                    text3 = text2.Substring(text2.Length - 1, 1);
                    // The bitwise | evaluates all five comparisons; on bool operands it gives the
                    // same result as ||.
                    if (text3 == "*" |
                        text3 == "x" |
                        text3 == "X" |
                        text3 == "%" |
                        text3 == "=")
                    {
                        text4 = text3;
                        // The number before the operator is parsed with double.Parse under the
                        // current culture, so "%" alone after trimming, or text such as "a%",
                        // throws a FormatException and the method returns null.
                        Rowtcharges = double.Parse(text2.Substring(0, text2.Length - 1));
                    }
                    else
                    {
                        text4 = "#";
                        Rowtcharges = double.Parse(text2.ToString());
                    }
                }
                else if (text2.Length == 1)
                {
                    // A lone operator character gives a rate of 0 with that operator, and a lone
                    // digit such as "7" gives rate 7 with "#". Any other single character throws
                    // in double.Parse.
                    if (text2 == "*" | text2 == "x" | text2 == "X" | text2 == "%" | text2 == "=")
                    {
                        Rowtcharges = 0;
                        text4 = text2;
                    }
                    else
                    {
                        Rowtcharges = double.Parse(text2);
                        text4 = "#";
                    }
                }
                else
                {
                    // Zero-length text (including a null cell) gives rate 0 with the default
                    // operator "#".
                    Rowtcharges = 0;
                    text4 = "#";
                }



                // The doubles are concatenated using current-culture formatting. For example,
                // column 31 "A", column 5 holding 100, column 34 "9%" and column 2 "B" give
                // "A,100,9,B,%".
                result = text1 + "," + Rowtendor + "," + Rowtcharges + "," + text5 + "," + text4;
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The null return reaches the caller's Perc field unchanged. The error has already
                // been shown and logged here, so the caller gets no further signal that this row
                // failed.
                return null;
            }
        }
    }
}
