/*
 * Copies the summary block at the bottom of the invoice grid into ObjInvoice and handles the
 * form's grid, number and close events. SetChargesAndTotal reads totals, charges, taxes, round-off
 * and bill amount from the last 33 rows by fixed offsets. For each charge or tax row it calls
 * SetChargesPerc, which packs that row's sign, base amount, rate and operator into one
 * comma-joined string. The cell-change handler recalculates the grid and shows the last row's
 * values, and a double-click loads an item row into the entry controls and sets Flag to "E". Every
 * non-empty method catches its own exceptions, shows the message and writes it to the exception
 * log.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
	public partial class frmInvoiceGARRERELNew : Form
    {
        /// <summary>
        /// Addresses every summary cell relative to Rows.Count, so the grid must end with exactly
        /// this 33-row layout. Count-33 is the first total (with pieces and metres), Count-32 to
        /// -28 are charges 1-5 and Count-27 is total 2. Count-26 to -22 are taxes 1-5, Count-21 is
        /// total 3, Count-20 to -16 are charges 6-10 and Count-15 is total 4. Count-14 to -10 are
        /// taxes 6-10, Count-9 is total 5 and Count-8 to -4 are charges 11-15. Count-3 is total 6,
        /// Count-2 is round-off and Count-1 is the bill amount. With 40 rows, row 7 is the first
        /// summary row and row 39 is the bill amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Pieces and metres are assigned only when the cell holds non-empty text;
                // otherwise ObjInvoice keeps whatever value it already had, rather than being
                // reset to zero.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Column 3 holds the description and column 35 the amount for every summary row.
                // The description is read without a null check, so an empty description cell
                // raises an exception into the catch block. Fields assigned before that point stay
                // set on ObjInvoice and later ones are left untouched.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each rate is stored as the descriptor string built by SetChargesPerc for the
                // same row, not as a number; it can be null if that call failed.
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

                // The subtotal rows are converted with no null guard, so they must always be
                // filled before this runs or the remaining assignments are skipped.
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
                // From Tax04 onward the amounts have no null guard, unlike charges 1-5 and taxes
                // 1-3, so these rows need a value in column 35.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Total 3 sits directly after tax 5, at offset Count-21.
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

                // Total 4 closes the charges 6-10 group at Count-15, one row above the tax 6-10
                // block.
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
                // Total 5 closes the tax 6-10 group at Count-9.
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

                // The last three rows are fixed as total 6, round-off and bill amount, so the bill
                // amount is always taken from the grid's final row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Log text is built from the form Name, the current method name, the exception
                // message and its source, joined with tildes. The same text is shown to the user
                // and then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns "Sign,OrgAmt,ChargeAmt,HeadDesc,SignValue" for one grid row, built from columns
        /// 31, 5, 34 and 2. A trailing *, x, X, % or = in the column 34 text is split off as the
        /// operator and the rest is parsed as the amount. Text "18%" gives ChargeAmt 18 and
        /// SignValue "%", text "250" gives 250 and "#", and an empty cell gives 0 and "#". With
        /// sign S, base 1000, head H and "18%", the result is "S,1000,18,H,%". Returns null after
        /// logging if any read or parse fails.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Sign and HeadDesc are read with ToString and no null check, so null in column 31
                // or 2 sends the call to the catch block and returns null.
                string Sign = dataGridView1[31, intRow].Value.ToString();
                double OrgAmt;
                // A null base amount becomes 0 instead of failing, so rows without a base still
                // produce a descriptor.
                if (dataGridView1[5, intRow].Value == null)
                {
                    OrgAmt = 0;
                }
                else
                {
                    OrgAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double ChargeAmt;
                string Charges;
                // A null rate cell becomes an empty string, which later falls through to the
                // zero-length branch and yields 0 with "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Charges = "";
                    ChargeAmt = 0;
                }
                else
                {
                    Charges = dataGridView1[34, intRow].Value.ToString();
                }

                string SignValue;
                string HeadDesc = dataGridView1[2, intRow].Value.ToString();

                // SignValue and ChargeAmt are reset here on every path, so the value set in the
                // null branch above has no effect on the result.
                SignValue = " ";
                ChargeAmt = 0;
                // Only text longer than one character is checked for an operator suffix, so a lone
                // "%" goes to double.Parse and fails, returning null. A single digit such as "5"
                // parses to 5 with "#".
                if (Charges.Length > 1)
                {
                    string chr = Charges.Substring(Charges.Length - 1, 1);
                    if (chr == "*" | chr == "x" | chr == "X" | chr == "%" | chr == "=")
                    {
                        SignValue = chr;
                        ChargeAmt = double.Parse(Charges.Substring(0, Charges.Length - 1));
                    }
                    else
                    {
                        // With no recognised operator, the whole text must parse as a number; text
                        // like "12a" throws and the method returns null.
                        SignValue = "#";
                        ChargeAmt = double.Parse(Charges.ToString());
                    }
                }
                else if (Charges.Length == 1)
                {
                    ChargeAmt = double.Parse(Charges);
                    SignValue = "#";
                }
                else
                {
                    ChargeAmt = 0;
                    SignValue = "#";
                }

                // The numbers are turned into text by string concatenation, so a fractional
                // ChargeAmt appears in its default double format inside the comma-separated
                // result.
                string TempString = "" + Sign + "," + OrgAmt + "," + ChargeAmt + "," + HeadDesc + "," + SignValue + "";
                return TempString;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal go on with the next row, so that row's
                // rate property receives null while the other rows are still processed.
                return null;
            }
        }
        /// <summary>
        /// Asks for confirmation only when CloseWindowProbing in the Common section of the company
        /// INI reads "T"; a missing key defaults to "T", so the prompt shows unless it is set
        /// otherwise. Answering No leaves the form open; any other path closes it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgBtn = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgBtn == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every edit of txtInvNo. Empty text is treated as challan 0, and non-numeric text
        /// throws inside Convert.ToInt32 and is only logged, leaving the three target fields
        /// unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intChallanNo = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    intChallanNo = Convert.ToInt32(txtInvNo.Text);
                }

                // The invoice number comes from the data layer for the parsed challan number and
                // is copied into the bale number field as well.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intChallanNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan field shows the parsed integer, not the typed text, so "007" is
                // displayed as "7".
                txtChallanNo.Text = intChallanNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is set; otherwise moving between cells has no
        /// effect.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count is pushed into AmiGridView.BaleNo before the recalculation so
                    // the calculation sees the current value; non-numeric text throws and skips
                    // the recalculation.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // Edit mode passes EditDirectFlag and any other SaveFlag passes DirectFlag, so
                    // each mode controls the calculation through its own flag.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    // After recalculation the final grid row, which SetChargesAndTotal treats as
                    // the bill amount row, supplies the pieces count in column 28 and the total in
                    // column 35. Either cell being null throws and is logged.
                    int intLastRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intLastRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intLastRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the entry controls only when column 10 is exactly "I" and
        /// column 1 does not contain "T". Any other row is ignored with no message. It records the
        /// row index in IntRow and the group id in GrpId and sets Flag to "E", so a later add or
        /// edit can target this row.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is null when no cell is selected, in which case row.Index throws and
                // the exception is logged.
                row = dataGridView1.CurrentRow;

                // The null test comes before ToString so that an empty type cell skips the row
                // instead of throwing.
                if (dataGridView1[10, row.Index].Value != null)
                {
                    if (dataGridView1[10, row.Index].Value.ToString() != "")
                    {
                        if (!(dataGridView1[1, row.Index].Value.ToString().Contains("T")))
                        {
                            if (dataGridView1[10, row.Index].Value.ToString() == "I")
                            {
                                IntRow = row.Index;
                                // Group id in column 2 must be an integer; a non-numeric value
                                // throws before any control is filled.
                                GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());

                                string group = dataGridView1[3, row.Index].Value.ToString();
                                cmbGroup.Text = group.ToString();
                                // The group and item selections are set both on cmbGroup and on
                                // alstItem so the item list shows the same group and item as the
                                // grid row.
                                alstItem.SelGroup = group.ToString();
                                alstItem.SelGroupId = GrpId;

                                int intId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                                string strText = dataGridView1[5, row.Index].Value.ToString();
                                alstItem.SelText = strText.ToString();
                                alstItem.SelId = intId;

                                txtDesign.Text = dataGridView1[7, row.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, row.Index].Value.ToString();
                                txtTrnasBaleNo.Text = dataGridView1[23, row.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, row.Index].Value.ToString();

                                // Column 31 holds the unit: "P" selects PCS and every other value
                                // selects MTRS.
                                if (dataGridView1[31, row.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }

                                // Rate text is copied unchanged from column 34, so an operator
                                // suffix such as "%" reappears in txtRate for editing.
                                txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The button caption is changed to "Edit" before the row is checked, so it changes even
        /// when the double-clicked row is not an item row and nothing is loaded.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; raising the load event performs no action.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; changes to the challan text trigger nothing, including when
        /// txtInvNo_TextChanged sets it.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
