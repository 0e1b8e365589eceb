/*
 * Copies the grid's footer block of charges, taxes and totals into ObjInvoice, and handles the
 * grid's editing, recalculation and deletion events for the sales return form. SetChargesAndTotal
 * reads the last 33 grid rows by fixed offsets from the row count. It takes descriptions from
 * column 3 and amounts from column 35, and calls SetChargesPerc once per charge or tax row to pack
 * that row's rate columns into one comma-separated string. The cell-change and value-change events
 * rerun Weldano.AmiGridView.InvoiceGridCalculate while blnGridChanged is set, then copy the last
 * row into txtP and txtTotal. Double-clicking an item row loads it into the entry controls and
 * sets Flag to "E", and row deletion is refused while Flag is "E". Each non-empty method catches
 * its own exceptions, shows them in a message box and writes them to the exception log instead of
 * rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNew : Form
    {
        /// <summary>
        /// The footer is 33 rows counted back from the end. Count-33 is the item total (column 28,
        /// column 29, amount in 35). Count-32 to -28 are charges 1-5, -27 a subtotal, -26 to -22
        /// taxes 1-5, -21 a subtotal, -20 to -16 charges 6-10, -15 a subtotal, -14 to -10 taxes
        /// 6-10, -9 a subtotal, -8 to -4 charges 11-15, -3 a subtotal, -2 round-off and -1 the bill
        /// amount. With 40 rows, Count-33 is row 7 and the bill amount is row 39. Adding or
        /// removing a footer row shifts every offset here.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // An exception at any step, such as a null description cell in column 3, stops the
            // copy there. Fields already assigned keep their new values, later fields keep
            // whatever they held before, and the error is only reported.
            try
            {
                // Columns 28 and 29 are copied only when the cell holds non-empty text; otherwise
                // ObjInvoice keeps its previous Pcs and Mtrs values rather than being set to 0.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //Charges1
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field receives the packed text built by SetChargesPerc, not a
                // number, and receives null when that method fails.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                //Charges2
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
                //Charges3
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
                //Charges4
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
                //Charges5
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
                // Subtotal rows carry no description or rate here; only their column 35 amount is
                // copied.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                //Tax1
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
                //Tax2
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
                //Tax3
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
                //Tax4
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From this row on, amounts are converted without the null-to-zero mapping used
                // for the rows above. A null amount cell therefore raises an exception that the
                // catch block reports, and every field after it is left unset.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                //Tax5
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Second subtotal, taken from the row just below tax 5.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                //Charges6
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                //Charges7
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                //Charges8
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                //Charges9
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                //Charges10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                //Tax6
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                //Tax7
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                //Tax8
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                //tax9
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                //Tax10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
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

                // The last three rows hold the final subtotal, the round-off and the bill amount.
                // The bill amount's column 35 is the same cell that the grid change handlers show
                // in txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one footer row's rate data into "strchar,per,sper,strbackcolor,sperchar". The
        /// parts are column 31's text, the column 5 number (0 when empty), the rate parsed from
        /// column 34, column 2's text and a one-character mode taken from column 34's suffix. For
        /// example, column 31 "A", column 5 empty, column 34 "5%" and column 2 "1" give
        /// "A,0,5,1,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null in column 31 throws here, and the method returns null through the catch
                // block.
                string strchar = dataGridView1[31, intRow].Value.ToString();
                double per;
                // Null and empty both count as 0; any other non-numeric text throws and makes the
                // method return null.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    per = 0;
                }
                else
                {
                    per = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double sper;
                string perchar;
                // An empty rate cell leaves perchar as "", which later selects the zero-rate
                // branch.
                if (dataGridView1[34, intRow].Value == null || dataGridView1[34, intRow].Value.ToString() == "")
                {
                    perchar = "";
                    sper = 0;
                }
                else
                {
                    perchar = dataGridView1[34, intRow].Value.ToString();
                }
                string sperchar;
                // Column 2 is copied as text without parsing, but a null value throws before any
                // parsing starts.
                string strbackcolor = dataGridView1[2, intRow].Value.ToString();
                sperchar = " ";
                sper = 0;

                // There are three cases by length. With two or more characters, a trailing *, x,
                // X, % or = is split off as the mode and the rest is parsed, so "12.5%" gives sper
                // 12.5 and mode "%". Any other last character keeps the whole text as the rate
                // with mode "#", so "18" gives 18 and "#". The " " assigned just above is always
                // replaced by one of the branches.
                if (perchar.Length > 1)
                {
                    string bperchar;
                    bperchar = perchar.Substring((perchar.Length - 1), 1);
                    if ((bperchar == "*" | bperchar == "x" | bperchar == "X" | bperchar == "%" | bperchar == "="))
                    {
                        sperchar = bperchar;
                        sper = double.Parse(perchar.Substring(0, (perchar.Length - 1)));
                    }
                    else
                    {
                        sperchar = "#";
                        sper = double.Parse(perchar.ToString());
                    }
                }
                else if (perchar.Length == 1)
                {
                    // A single character must itself be a digit: "7" gives 7 with mode "#", while
                    // a lone symbol such as "%" fails to parse and the method returns null.
                    sper = double.Parse(perchar);
                    sperchar = "#";
                }
                else
                {
                    // No rate text means rate 0 with the default "#" mode.
                    sper = 0;
                    sperchar = "#";
                }

                // per and sper are turned into text with the current culture's number format, so
                // the decimal separator in the packed string follows the machine settings.
                string AndedCharges = strchar + "," + per + "," + sper + "," + strbackcolor + "," + sperchar;
                return AndedCharges;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the caller gets null; SetChargesAndTotal stores it unchanged in the
                // percentage field.
                return null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked only when the company INI's Common/CloseWindowProbing
                // setting reads "T"; a missing key also defaults to "T". Answering No keeps the
                // form open.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Sales Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                // Both branches close the form, so SaveFlag does not change the outcome here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int bltydoc = 0;
                // An empty box is treated as number 0. Non-numeric text throws a FormatException
                // on that keystroke; the catch block reports it and leaves both target boxes
                // unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    bltydoc = Convert.ToInt32(txtInvNo.Text);
                }
                // The invoice number comes from Program.ObjInvoiceDL for the typed number. The
                // challan box shows the parsed integer, so typing "007" puts "7" there. Setting
                // txtChallanNo.Text raises its TextChanged event, whose handler is empty.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(bltydoc);
                txtChallanNo.Text = bltydoc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // blnGridChanged gates the recalculation: while it is false, moving between cells
                // leaves the grid and both total boxes untouched.
                if (blnGridChanged)
                {
                    // InvoiceGridCalculate receives the grid by ref with mode "F". After it, the
                    // last row, the same row SetChargesAndTotal reads as BillAmt, supplies column
                    // 28 to txtP and column 35 to txtTotal.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int inx = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, inx - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, inx - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the entry controls for editing, but only when column 10 is
        /// "I" and column 1's text has no 'T'; any other row leaves the controls and Flag
        /// unchanged. The row index goes to IntRow, and group and item ids and names from columns 2
        /// to 5 go to cmbGroup and alstItem.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced by CurrentRow at once. When no cell is current,
                // CurrentRow is null and the next line throws into the catch block.
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                // A null or empty column 10 excludes the row before column 1 is read, so a null in
                // column 1 matters only for rows that pass this check.
                if (dataGridView1[10, dgvRow.Index].Value != null && dataGridView1[10, dgvRow.Index].Value.ToString() != "")
                {

                    if (!dataGridView1[1, dgvRow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dgvRow.Index].Value.ToString() == "I")
                        {
                            IntRow = dgvRow.Index;
                            // Group and item ids in columns 2 and 4 must be integer text; anything
                            // else throws, and the controls filled so far keep their new values.
                            GrpId = int.Parse(dataGridView1[2, dgvRow.Index].Value.ToString());
                            string igname = dataGridView1[3, dgvRow.Index].Value.ToString();
                            cmbGroup.Text = igname.ToString();
                            alstItem.SelGroup = igname.ToString();
                            alstItem.SelGroupId = GrpId;
                            int iname = int.Parse(dataGridView1[4, dgvRow.Index].Value.ToString());
                            string iname1 = dataGridView1[5, dgvRow.Index].Value.ToString();
                            alstItem.SelText = iname1.ToString();
                            alstItem.SelId = iname;
                            string Design = dataGridView1[7, dgvRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dgvRow.Index].Value.ToString();
                            txtDesign.Text = dataGridView1[7, dgvRow.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dgvRow.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, dgvRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dgvRow.Index].Value.ToString();
                            txtCut.Text = dataGridView1[26, dgvRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dgvRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dgvRow.Index].Value.ToString();
                            // While Flag is "E", dataGridView1_UserDeletingRow cancels every user
                            // deletion with a warning.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Set the Grid Controls 
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // The button caption switches to "Edit" before the row is checked, so double-clicking
            // a footer row also changes it while loading nothing.
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Runs the same recalculation and total refresh as
                // dataGridView1_CurrentCellChanged whenever a cell value changes, under the same
                // blnGridChanged gate.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int inx = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, inx - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, inx - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The start entry is logged for every attempt, but the end entry is logged only
                // when an item row goes on to the confirmation; the cancelled paths return
                // earlier.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // With an item loaded for editing, the deletion is cancelled and the row is set
                // visible again, whatever kind of row it is.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long inx = dataGridView1.Rows.Count;
                string chk = "";
                // The row is judged by e.Row, the row being deleted. Only item rows,
                // marked "I" in column 10, may be deleted; summary and footer rows are kept.
                int infference = e.Row.Index;
                if (Convert.ToString(dataGridView1[10, infference].Value) == "I")
                {
                    chk = "T";
                }

                if (chk == "T")
                {
                    // The logged name is the current cell's formatted value, which comes from
                    // whichever column holds the current cell, not from a fixed item-name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Passing e on lets the confirmation dialog cancel the deletion itself.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Footer and other non-item rows are refused silently, with no message shown.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        // This function is used for Deleting Row from GridView
        //and then it will re-calculate all the Sales amounts
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            // On Yes the deletion goes ahead. If blnGridChanged is set, the grid is recalculated
            // and alstCustomer_SelIndexChanged rerun, which happens inside the UserDeletingRow
            // event before the grid removes the row. On No the deletion is cancelled and the row
            // made visible again.
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            alstCustomer_SelIndexChanged();
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                long inx = dataGridView1.Rows.Count;
                // Writes each item row's own grid index into column 0, so item rows at indexes 0,
                // 1 and 3 get 0, 1 and 3, keeping gaps where other rows sit; footer rows are left
                // as they are. A null in column 10 throws, and numbering stops at that row.
                for (int i = 0; i < inx; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in every handler here, the text built is "Err ~ form ~ method() : message
                // Source : source". It is shown in a dialog and written by
                // objLog.WriteExceptionLog, and nothing is rethrown, so callers cannot tell the
                // method failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
