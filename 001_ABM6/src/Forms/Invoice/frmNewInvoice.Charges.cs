/*
 * Copies the fixed block of charge, tax and total rows at the bottom of dataGridView1 into
 * ObjInvoice, and handles the form and grid events used while item rows are entered and edited.
 * SetChargesAndTotal reads that footer by offset from Rows.Count and calls SetChargesPerc for each
 * charge or tax row, which packs several columns of that row into one comma-separated string. Grid
 * cell moves and edits rerun AmiGridView.InvoiceGridCalculate while blnGridChanged is true and
 * copy the last row into txtP and txtTotal. A double-click loads an item row into the entry
 * controls and sets Flag to "E", and row deletion is refused while Flag holds that value. Each
 * non-empty method catches its own exceptions, shows the message and writes it to the exception
 * log.
 */
#region NameSpaces

using System;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using System.Data.SqlClient;

#endregion NameSpaces

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoice : Form
    {
        #region UserFunction

        /// <summary>
        /// Treats the last 33 grid rows as a fixed footer, found by offset from Rows.Count:
        /// TotalAmt01 at Count-33, Charges01-05 at -32 to -28, TotalAmt02 at -27, Tax01-05 at -26
        /// to -22, TotalAmt03 at -21, Charges06-10 at -20 to -16, TotalAmt04 at -15, Tax06-10 at
        /// -14 to -10, TotalAmt05 at -9, Charges11-15 at -8 to -4, TotalAmt06 at -3, round off at
        /// -2 and bill amount at -1. With 40 rows the footer runs from row 7 to row 39. Column 3
        /// holds each description and column 35 each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Fields are set in footer order, so when a cell throws, the fields before it keep
            // their new values and every later field keeps what ObjInvoice held before. A grid
            // with fewer than 33 rows gives a negative row index on the first read, so nothing is
            // assigned.
            try
            {
                //Total Amt & Sales Return
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // Only this amount and Charges01-05 and Tax01-03 treat an empty amount cell as
                    // zero. For every other footer row, a null cell throws and ends the copy.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //Charges01
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields receive the packed string built by SetChargesPerc rather than a
                // number, and receive null when that method fails.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                //Charges02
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
                //Charges03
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
                //Charges04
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
                //Charges05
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
                //Total Amt 02 
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                //Tax01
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
                //Tax02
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

                //Tax03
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
                //Tax04
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                //Tax05
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                //Total Amt 03
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                //Charges06
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                //Charges07
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                //Charges08
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                //Charges09
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                //Charges10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                //Total Amt 04
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                //Tax06
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                //Tax07
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                //Tax 08
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                //Tax09
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                //Tax10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                //Total Amt 05
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                //Charges11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                //Charges12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                //Charges13
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                //Charges14
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                //Charges15
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                //Total Amt 06
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                //Round Off 
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                //Bill Amount
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message carries the form name and, through reflection, this method's name;
                // after it is shown and logged the method returns normally, so the caller cannot
                // tell that the copy stopped partway.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one charge or tax row into five comma-separated parts: column 31 as text, column 5
        /// as a number with an empty cell taken as 0, a rate parsed from column 34, column 2 as
        /// text, and a sign character. For example column 31 "+", column 5 1000, column 34 "18%"
        /// and column 2 "G" give "+,1000,18,G,%". A row index outside the grid throws and the
        /// method returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 have no null check, so an empty cell in either throws and the
                // method returns null.
                string Sign = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                if (dataGridView1[5, intRow].Value == null)
                {
                    Amt = 0;
                }
                else
                {
                    // Column 5 text that is not a number in the current culture throws and the
                    // method returns null.
                    Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Perc;
                string str;
                // An empty rate cell becomes an empty string, which later falls to the last branch
                // and gives rate 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    str = "";
                    Perc = 0;
                }
                else
                {
                    str = dataGridView1[34, intRow].Value.ToString();
                }

                string strSign;
                string strPerc = dataGridView1[2, intRow].Value.ToString();

                strSign = " ";
                Perc = 0;
                // Rate text of two or more characters: when it ends in *, x, X, % or = that
                // character becomes the sign and the rest is parsed, so "12.5x" gives 12.5 and
                // "x"; otherwise the whole text is parsed with sign "#", so "7.5" gives 7.5 and
                // "#".
                if (str.Length > 1)
                {
                    string sub = str.Substring(str.Length - 1, 1);
                    if (sub == "*" || sub == "x" || sub == "X" || sub == "%" || sub == "=")
                    {
                        strSign = sub;
                        // double.Parse allows trailing white space by default, so "18 %" parses to
                        // 18 with sign "%".
                        Perc = double.Parse(str.Substring(0, str.Length - 1));
                    }
                    else
                    {
                        strSign = "#";
                        Perc = double.Parse(str.ToString());
                    }
                }
                else if (str.Length == 1)
                {
                    // A single character is always parsed as a number, so "5" gives 5 with "#",
                    // while a lone "%" throws and the method returns null.
                    Perc = double.Parse(str);
                    strSign = "#";
                }
                else
                {
                    Perc = 0.00;
                    strSign = "#";
                }
                // Doubles are joined in their default ToString form, so a rate of 0.00 appears as
                // "0" and an amount of 1000.0 as "1000".
                string strResult = Sign + "," + Amt + "," + Perc + "," + strPerc + "," + strSign;

                return strResult;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the failure result, and SetChargesAndTotal stores it straight into the
                // matching Perc field.
                return null;
            }
        }

        #endregion User Function

        #region Control Events

        /// <summary>
        /// Asks for confirmation only when the CloseWindowProbing key in the Common section of the
        /// company INI file reads "T", with "T" passed as the default argument. Any other value
        /// closes the form at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        // Answering No leaves the form open with nothing changed.
                        return;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Control Events

        #region Other Events

        /// <summary>
        ///txtInvNo textchnag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change to txtInvNo, so each keystroke triggers a fresh
            // GetInvoiceNumber lookup.
            try
            {
                int InvNo = 0;
                // Empty text maps to 0 and is still looked up. Text that is not a whole number,
                // such as "12a", makes Convert.ToInt32 throw, which shows the error box on that
                // keystroke and leaves all three target boxes unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan number takes the parsed integer, so leading zeros drop and "007"
                // shows as "7". txtInvoiceNo and txtBaleNo both hold the string that
                // GetInvoiceNumber returned.
                txtChallanNo.Text = InvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///DataGridView CurrentCell Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // blnGridChanged gates all recalculation: while it is false, moving between cells
                // leaves the grid totals, txtP and txtTotal as they are.
                if (blnGridChanged == true)
                {
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // BaleNo is set through the type name, so the bale count is stored before
                        // InvoiceGridCalculate runs and stays set for later calls. Bale text that
                        // is not a whole number throws here and skips the recalculation.
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // SaveFlag "Edit" passes EditDirectFlag as the second argument. Any other
                    // SaveFlag value passes DirectFlag.
                    if (SaveFlag == "Edit")
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    else
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);

                    int rcount = dataGridView1.Rows.Count;
                    // Row Count-1 is the footer row that SetChargesAndTotal reads as the bill
                    // amount, so txtTotal shows the same column 35 cell that becomes BillAmt.
                    txtP.Text = dataGridView1[28, rcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rcount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill Controls from GridView
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, so dr.Index throws and the
                // catch reports it.
                dr = dataGridView1.CurrentRow;

                // Only rows whose column 10 reads "I" and whose column 1 text contains no "T" are
                // loaded. For any other row, or an empty column 10, no control changes and Flag
                // keeps its value.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains("T"))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row the controls were loaded from.
                            IntRow = dr.Index;

                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string strGrp = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = strGrp.ToString();
                            alstItem.SelGroup = strGrp.ToString();
                            alstItem.SelGroupId = GrpId;

                            // Column 4 must parse as an integer item id. If it does not, IntRow
                            // and the group fields are already set but Flag is left unchanged.
                            int ItId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string strIt = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = strIt.ToString();
                            alstItem.SelId = ItId;

                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();

                            txtCut.Text = dataGridView1[29, dr.Index].Value.ToString();
                            // Column 31 "P" selects PCS. Every other value, including an empty
                            // string, selects MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            { cmbPCSMtrs.Text = "MTRS"; }
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                            // Flag "E" marks an edit in progress, and while it holds,
                            // dataGridView1_UserDeletingRow refuses every row deletion.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption is set before the load, so it reads "Edit" even when the
                // double-clicked row is not an item row and no field was filled.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void FillSetChargesAndTotalNew()
        {
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Performs the same steps as dataGridView1_CurrentCellChanged, so the two handlers must
        /// change together to give the same totals whether a cell is edited or left.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    if (SaveFlag == "Edit")
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    else
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);

                    int rcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rcount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// DataGridview Row Deleting Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The edit lock is checked first, so during an edit even item rows cannot be
                // deleted. The deletion is cancelled and the row kept visible.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.",
                    "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int Rno = e.Row.Index;
                string strCheck = "";

                // Only rows whose column 10 is "I" go on to the confirmation prompt. Every other
                // row is cancelled without a prompt.
                if (dataGridView1[10, Rno].Value.ToString() == "I")
                {
                    strCheck = "T";
                }
                if (strCheck == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // sender and e are passed through so that the confirmation step can cancel
                    // this same deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Reached only for item rows after the prompt, whether the user confirmed or
                // declined. The early-cancel paths return before this entry is logged.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete Grid Control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Yes leaves e.Cancel false, so the grid goes on to remove the row. The
                // recalculation passes "F" as its second argument, not DirectFlag or
                // EditDirectFlag.
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (dr)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    case DialogResult.No:
                        // No cancels the deletion and keeps the row visible.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        { e.Row.Visible = true; }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill Sequence Number
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Each item row's column 0 gets that row's own index, not a running count of
                // items, so items at rows 0, 2 and 3 get 0, 2 and 3. Other rows are left alone.
                long rCount = dataGridView1.Rows.Count;
                for (int i = 0; i < rCount; i++)
                {
                    // A null column 10 in any row throws, and numbering stops at that row.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Other Events
    }
}
