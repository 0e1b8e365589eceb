/*
 * Copies the fixed block of footer rows at the bottom of dataGridView1 into the charge, tax,
 * subtotal, round-off and bill-amount fields of ObjInvoice, and handles the form's cancel,
 * invoice-number and grid events. SetChargesAndTotal walks the last 33 rows by fixed offsets from
 * Rows.Count and calls SetChargesPerc on each charge and tax row, which packs that row's id,
 * quantity, value and operator into one comma-separated string. A change of current cell reruns
 * AmiGridView.InvoiceGridCalculate and copies the last row's figures into txtP and txtTotal. A
 * double-click loads an item row back into the entry controls and can set Flag to "E". Every
 * method with a body catches all exceptions, shows the built message in a MessageBox and writes it
 * to the exception log instead of passing it on.
 */
#region namespaces
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using Weldano;
using System.Data.SqlClient;
using ABM_6.Forms;
using ABM6_Invoice.Defination;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderNew : Form
    {
        #region Methods

        #region SetChargesAndTotal

        /// <summary>
        /// Reads column 3 as the description and column 35 as the amount of each footer row,
        /// counting back from the end: Rows.Count-33 is TotalAmt01, -32 to -28 Charges01-05, -27
        /// TotalAmt02, -26 to -22 Tax01-05, -21 TotalAmt03, -20 to -16 Charges06-10, -15
        /// TotalAmt04, -14 to -10 Tax06-10, -9 TotalAmt05, -8 to -4 Charges11-15, -3 TotalAmt06, -2
        /// round-off and -1 the bill amount. The grid needs at least 33 rows in this order; fewer
        /// gives a negative index that throws into the catch.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Example: with 40 rows this reads row 7, and the bill amount later comes from row
                // 39; a null amount here counts as 0.00.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.00;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The description cell in column 3 is never null-checked on any footer row, so a
                // null description throws.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field receives the packed text from SetChargesPerc, not a number,
                // and receives null when that call fails.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // Only TotalAmt01, Charges01 to 05 and Tax01 to 03 fall back to 0.00 on a null
                // amount; every other row calls ToString on the cell value directly, so a null
                // there throws and jumps to the catch.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // The TotalAmt rows sit between the five-row groups of charges and taxes; their
                // values are copied from the grid as they are, and nothing in this method adds the
                // groups up.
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
                // Round-off and bill amount are the last two rows; the bill amount cell is the
                // same one dataGridView1_CurrentCellChanged shows in txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception e)
            {
                // A failure stops the copy partway: fields already set keep their new values and
                // the rest keep their old ones. The message names the form and the current method,
                // is held in the shared LogMessage field, shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion SetChargesAndTotal

        #region SetChargesPerc

        /// <summary>
        /// Packs one charge or tax row into the text "chargeId,qty,value,dealType,operator", using
        /// column 31, column 5, the number part of column 34, column 2 and the operator at the end
        /// of column 34. Example: id 7, a null quantity, column 34 "12.5%" and column 2 "A" give
        /// "7,0,12.5,A,%"; column 34 "18" gives "7,0,18,A,#". The numbers are turned into text with
        /// the current culture when concatenated.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so a null id throws and the method
                // returns null.
                string strChargesId = dataGridView1[31, intRow].Value.ToString();

                double doubleQty = 0.00;
                // A null quantity becomes 0.00, which prints as 0 in the result.
                if (dataGridView1[5, intRow].Value == null)
                {
                    doubleQty = 0.00;
                }
                else
                {
                    doubleQty = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double Data;
                string flag;

                // An empty column 34 leaves flag as an empty string, which reaches the final else
                // branch: value 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    flag = "";
                    Data = 0.00;
                }
                else
                {
                    flag = dataGridView1[34, intRow].Value.ToString();
                }
                string stringChargesflagselect;


                // On these footer rows columns 2, 5, 31 and 34 hold deal type, quantity, charge id
                // and value text, while Fill_Controls_From_GridView reads the same columns on item
                // rows as group id, item name, unit code and rate.
                string strDescealtype = dataGridView1[2, intRow].Value.ToString();
                Data = 0.00;
                string flagselect;
                // An operator is only looked for in text longer than one character, so a lone "%"
                // or "x" goes to the single-character branch, where double.Parse throws and the
                // method returns null.
                if (flag.Length > 1)
                {
                    flagselect = flag.Substring(flag.Length - 1, 1);

                    // The accepted trailing operators are *, x, X, % and =, and the text before
                    // the operator is parsed, so "2x" gives value 2 and operator "x".
                    if (flagselect == "*" || flagselect == "x" || flagselect == "X" || flagselect == "%" || flagselect == "=")
                    {
                        stringChargesflagselect = flagselect;
                        Data = double.Parse(flag.Substring(0, flag.Length - 1));
                    }
                    else
                    {
                        // Without a recognised operator the whole text must be a number and is
                        // marked "#"; text such as "5kg" makes double.Parse throw.
                        stringChargesflagselect = "#";
                        Data = double.Parse(flag.ToString());

                    }
                }
                else if (flag.Length == 1)
                {
                    Data = double.Parse(flag);
                    stringChargesflagselect = "#";
                }
                else
                {
                    Data = 0.00;
                    stringChargesflagselect = "#";
                }

                // The five parts are joined with plain commas and nothing is escaped, so a part
                // that contains a comma adds an extra field to the text.
                string strResult = strChargesId + "," + doubleQty + "," + Data + "," + strDescealtype + "," + stringChargesflagselect;
                return strResult;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null leaves the caller's percentage field null, and SetChargesAndTotal
                // carries on with the next row because the exception was handled here.
                return null;
            }
        }

        #endregion SetChargesPerc

        #region Button Events

        /// <summary>
        /// Closes the invoice form, first asking for confirmation when the CloseWindowProbing key
        /// in the Common section of the company INI file is "T".
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The default "T" means a missing key also asks; any other value closes without
                // asking.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Reached after the user answers Yes, or straight away when asking is turned off.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Runs on every change to txtInvNo: the text is parsed as an integer, with empty text
        /// counting as 0; the number returned by ObjInvoiceDL.GetInvoiceNumber goes to txtInvoiceNo
        /// and txtBaleNo, and the plain integer goes to txtChallanNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvoiceNo = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not an integer, or one outside the int range, throws, so each
                    // such keystroke shows the error box and leaves the three target boxes
                    // unchanged.
                    intInvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvoiceNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // Example: typing 42 sets txtChallanNo to "42" while txtInvoiceNo and txtBaleNo
                // get whatever GetInvoiceNumber(42) returns; clearing the box sets txtChallanNo to
                // "0".
                txtChallanNo.Text = intInvoiceNo.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recalculates the whole grid when the current cell moves, then copies the last row's
        /// column 28 and column 35 into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // blnGridChanged gates all the work, so while it is false moving between cells
                // recalculates nothing.
                if (blnGridChanged)
                {
                    #region CheckInitialization

                    // BaleNo is only updated when txtNoOfBales has text; int.Parse throws on
                    // non-numeric text, which skips the recalculation for this move.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    #endregion

                    // The grid is passed by ref, and the flag depends on the mode: EditDirectFlag
                    // while SaveFlag is "Edit", DirectFlag otherwise.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    // Read after the recalculation so the boxes show the new figures; column 35 of
                    // the last row is the bill amount that SetChargesAndTotal stores in
                    // BillAmt__IM_BillAmt.
                    int RowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row back into the entry controls for editing, but only when its
        /// column 10 is "I" and its column 1 has no 'T'. When any check fails nothing changes, Flag
        /// included, so Flag keeps its earlier value.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {

            try
            {

                // The new row object is replaced at once by CurrentRow; with no current row dr is
                // null and dr.Index throws into the catch.
                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;

                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // The test is case-sensitive on the char 'T', so a lowercase 't' does not
                    // exclude the row.
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            IntRow = dr.Index;
                            // Column 2 must hold an integer group id here; int.Parse throws
                            // otherwise, after only IntRow has been set.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string GrpListText = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = GrpListText.ToString();
                            // Group name and id go to alstItem as well as cmbGroup, and item name
                            // and id go to alstItem, so the list's group and item selection match
                            // the row.
                            alstItem.SelGroup = GrpListText.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string ItemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // Column 31 "P" maps to PCS; any other value, empty included, maps to
                            // MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }

                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // Flag is set last, so it only becomes "E" once every field above has
                            // loaded without an exception.
                            Flag = "E";
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs Fill_Controls_From_GridView and then checks Flag; Flag is not reset before the
        /// call, so an "E" left by an earlier load also switches the caption.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption reads "Edit" only when a row was loaded for editing.
                Fill_Controls_From_GridView();
                if (Flag == "E") btnAdd.Text = "Edit";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler: loading alstTrasport does nothing here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty, so the text that txtInvNo_TextChanged writes into txtChallanNo triggers no
        /// further work.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion Event Methods

        #endregion Methods
    }
}
