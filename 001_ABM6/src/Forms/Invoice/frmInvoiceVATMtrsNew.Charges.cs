/*
 * Copies the fixed 33-row footer at the bottom of dataGridView1 into ObjInvoice and handles the
 * invoice form's cancel, invoice-number, recalculation and row-edit events. SetChargesAndTotal
 * finds each total, charge, tax, round-off and bill row by its offset from Rows.Count. It reads
 * the description from column 3 and the amount from column 35, and calls SetChargesPerc to pack
 * each charge or tax row's rate details into one comma-joined string. CurrentCellChanged
 * recalculates the grid through AmiGridView while blnGridChanged is set. Double-click loads an
 * item row back into the entry controls and sets Flag to "E". Every handler catches its own
 * exceptions, and each one shares LogMessage to show and log them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using ABM6_Reports;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsNew : Form
    {
        /// <summary>
        /// The footer layout, counted from the last row, is: bill amount (-1), round-off (-2),
        /// TotalAmt06 (-3), charges 11-15 (-8..-4), TotalAmt05 (-9), taxes 6-10 (-14..-10),
        /// TotalAmt04 (-15), charges 6-10 (-20..-16), TotalAmt03 (-21), taxes 1-5 (-26..-22),
        /// TotalAmt02 (-27), charges 1-5 (-32..-28) and TotalAmt01 (-33). For example, with 40 rows
        /// TotalAmt01 comes from row 7 and the bill amount from row 39. Adding or removing footer
        /// rows shifts every offset here.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any failure ends the method in the catch. Fields assigned before the failing row
            // keep their new values, and all later fields keep whatever ObjInvoice already held.
            // With fewer than 33 rows the first index is negative, so nothing is copied.
            try
            {

                // A null amount cell becomes 0 only for TotalAmt01, charges 1-5 and taxes 1-3. A
                // null Value in column 3, or in column 35 of any other footer row, throws from
                // ToString() and stops the copy at that row.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;

                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the packed rate string from SetChargesPerc, or null if
                // building that string failed.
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
                // This subtotal row has no null check, unlike the charge rows above it.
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
                // The rate string for the third tax goes to Tax03Perc, not to a field with the
                // suffix that the other rows use.
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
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
                // From this row to the end, amounts are converted without a null check.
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
                // The round-off and bill amount rows carry only an amount. No description or rate
                // string is read for them.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Each catch in this file builds its message from the form name, the running
                // method's name (found through reflection) and the exception text. It shows the
                // message in a box before writing it to the exception log, so the user must
                // dismiss a dialog for every failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Returns "col31,col5,rate,col2,sign" for one footer row, where rate and sign come from
        /// the column 34 text. For example, if column 31 holds "A", column 5 holds 100, column 34
        /// holds "18%" and column 2 holds "Tax", the result is "A,100,18,Tax,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null column 31 or column 2 throws here or at the column 2 read, and the method
                // then returns null.
                string P1 = dataGridView1[31, intRow].Value.ToString();
                double P2;
                if (dataGridView1[5, intRow].Value == null)
                {
                    P2 = 0;
                }
                else
                {
                    // P2 is built into the result with default double formatting. Under a culture
                    // whose decimal separator is a comma, a fractional value adds an extra comma
                    // to the joined string.
                    P2 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double P3;
                string Perc;
                // A null rate cell gives an empty Perc, which falls to the last branch below and
                // yields rate 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Perc = "";
                    P3 = 0;
                }
                else
                {   
                    Perc = dataGridView1[34, intRow].Value.ToString();
                }

                string P4;
                string Sign;
                string temp;
                temp = dataGridView1[2, intRow].Value.ToString();

                P4 = " ";
                // P3 is reset here, so the value set in the null branch above never reaches the
                // result. Only the branches below decide it.
                P3 = 0;

                // With two or more characters, a trailing *, x, X, % or = is split off as the sign
                // and the rest is parsed. For example, "2.5x" gives 2.5 and "x", while "12.5"
                // gives 12.5 and "#".
                if (Perc.Length > 1)
                {

                    Sign = Perc.Substring(Perc.Length - 1, 1);

                    if (Sign == "*" | Sign == "x" | Sign == "X" | Sign == "%" | Sign == "=")
                    {

                        P4 = Sign;
                        // A marker with no valid number before it, such as "%%", makes
                        // double.Parse throw, and the method returns null.
                        P3 = double.Parse(Perc.Substring(0, Perc.Length - 1));
                    }
                    else
                    {
                        P4 = "#";
                        // Any other last character makes the whole text go through double.Parse,
                        // so text like "18a" throws and the method returns null.
                        P3 = double.Parse(Perc.ToString());
                    }



                }
                else if (Perc.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "x" throws and ends in the
                    // catch.
                    P3 = double.Parse(Perc);
                    P4 = "#";
                }
                else
                {
                    P3 = 0;
                    P4 = "#";
                }



                // P3 is also formatted by the current culture, so a fractional rate can add an
                // extra comma the same way P2 can.
                string str = P1 + "," + P2 + "," + P3 + "," + temp + "," + P4;

                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return goes straight into ObjInvoice's Perc field, because
                // SetChargesAndTotal does not check for it.
                return null;
            }

        }
        /// <summary>
        /// Closes the invoice form, first asking the user to confirm unless the company setting
        /// turns the prompt off.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {   
                // The "CloseWindowProbing" key in the "Common" section of the company INI file
                // defaults to "T" when it is missing, so the confirmation appears unless the key
                // holds some other value.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    System.Windows.Forms.DialogResult dresult;
                    dresult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Only an explicit No cancels the close. Any other dialog result lets
                    // execution fall through to close the form.
                    if (dresult != DialogResult.No) { }
                    else return;
                }
                // Both branches close the form, so SaveFlag does not change what Cancel does.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every edit of txtInvNo. It turns the serial text into an int, asks ObjInvoiceDL
        /// for the matching invoice number, and fills the invoice, bale and challan boxes from it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {

                int intSnoID = 0;
                // Empty text looks up serial 0. Text that is not a whole number throws, and that
                // shows an error box for that keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    intSnoID = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intSnoID);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan box gets the parsed integer, not the raw text, so "0012" becomes
                // "12".
                txtChallanNo.Text = intSnoID.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// While blnGridChanged is true, each move of the current cell recalculates the whole grid
        /// and refreshes the two summary boxes from the last row.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The recalculation comes before the two reads below, so txtP and txtTotal
                    // show the freshly computed last-row values in columns 28 and 35.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow;
                    intRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    // With an empty grid the index -1 throws, and so does a null cell. The error
                    // is reported and the text boxes keep their old text.
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the item entry controls, but only when it is an item
        /// row. That means column 10 is exactly "I" and column 1 does not contain 'T'. Any other
        /// row leaves the controls and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow Drow = new DataGridViewRow();
                // CurrentRow is null when no cell is selected, and reading Index then throws into
                // the catch.
                Drow = dataGridView1.CurrentRow;

                if (dataGridView1[10, Drow.Index].Value != null)
                {
                    if ((dataGridView1[10, Drow.Index].Value.ToString() != ""))
                    {
                        // A null column 1 on a row whose column 10 is set throws here, and the
                        // error is reported instead of the row being skipped.
                        if (!dataGridView1[1, Drow.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, Drow.Index].Value.ToString() == "I")
                            {
                                // IntRow keeps the index of the row being edited, so that later
                                // code can write the changes back to that row.
                                this.IntRow = Drow.Index;
                                // Columns 2 and 4 must hold whole numbers. A non-numeric group or
                                // item id throws after IntRow is set but before the controls are
                                // filled.
                                this.GrpId = int.Parse(dataGridView1[2, Drow.Index].Value.ToString());
                                string Grp = dataGridView1[3, Drow.Index].Value.ToString();
                                cmbGroup.Text = Grp.ToString();
                                // The group and item are pushed both to the visible combo box and
                                // to alstItem's selection, so the item list shows the row's group
                                // and item as selected.
                                alstItem.SelGroup = Grp.ToString();
                                alstItem.SelGroupId = GrpId;
                                int item = int.Parse(dataGridView1[4, Drow.Index].Value.ToString());
                                string ItemName = dataGridView1[5, Drow.Index].Value.ToString();
                                alstItem.SelText = ItemName.ToString();
                                alstItem.SelId = item;
                                txtItemRemarks.Text = dataGridView1[21, Drow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, Drow.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, Drow.Index].Value.ToString();
                                // Column 31 holding "P" means pieces. Any other value, including
                                // an empty string, shows as MTRS.
                                if (dataGridView1[31, Drow.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }

                                txtRate.Text = dataGridView1[34, Drow.Index].Value.ToString();

                                // Flag is set to "E" only once every control has been filled, so a
                                // row that throws partway leaves Flag unchanged.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Opens the double-clicked row for editing through Fill_Controls_From_GridView.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row is checked, so it also
                // changes when the row is a total or non-item row that Fill_Controls_From_GridView
                // ignores.
                this.btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
