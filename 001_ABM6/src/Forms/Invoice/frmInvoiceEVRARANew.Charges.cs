/*
 * Moves the invoice grid's values into the shared ObjInvoice object and drives the invoice form's
 * controls from that grid. SetChargesAndTotal reads a fixed block of summary rows at the bottom of
 * dataGridView1: section totals, charges, taxes, round off and bill amount. For each charge or tax
 * row it calls SetChargesPerc, which packs the row's flag, base amount, rate, name and operator
 * into one comma-separated string. Grid events recalculate the grid through Weldano.AmiGridView
 * and copy the last row into the total boxes. They also load an item row back into the entry
 * controls for editing. Every method catches its own exceptions, shows the message and writes it
 * to the exception log instead of rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        #region =========== Method - 0 =================
        /// <summary>
        /// Reads the bottom 33 grid rows by their offset from the end. Descriptions come from
        /// column 3 and amounts from column 35, so the grid must end with exactly this layout. With
        /// 40 rows, TotalAmt01 comes from row 7 and BillAmt from row 39. Fewer than 33 rows gives a
        /// negative index, which throws into the catch block.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Offset 33 is the first summary row, TotalAmt01. A null amount is stored as 0
                // rather than parsed.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Offsets 32 to 28 are charges 1 to 5. Each row gives a description, the
                // SetChargesPerc string and an amount.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt =
                        Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // Offset 27 is the second section total. It is parsed directly, so a null cell
                // throws here.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Offsets 26 to 22 are taxes 1 to 5. Taxes 1 to 3 map a null amount to 0; taxes 4
                // and 5 parse the amount directly.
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
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Offset 21 is the third section total, which follows the first tax block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Offsets 20 to 16 are charges 6 to 10. All three cells of each row must be
                // non-null or the whole method stops in the catch.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20); ;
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

                // Offset 15 is the fourth section total, which sits between charges 6 to 10 and
                // taxes 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Offsets 14 to 10 are taxes 6 to 10, read with the same three-cell pattern as the
                // charges.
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

                // Offset 9 is the fifth section total, before the last charge block.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Offsets 8 to 4 are charges 11 to 15.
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

                // Offset 3 is the sixth and last section total.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The second to last row holds the round-off amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The last row holds the final bill amount. dataGridView1_CurrentCellChanged also
                // shows this row's column 35 in txtTotal.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                }
            catch (Exception ex)
            {
                // An exception leaves ObjInvoice half updated. Fields assigned before the failing
                // row hold new values, and later fields keep whatever they held before.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function is used to Return as string with the Elements of grid Column
        /// 31- Amount flag
        /// 5 - Basic Amount
        /// 34- Express like 10.25%
        /// 2 - Charge or Expense name
        /// Trailing *, x, X, %, = - operator of the expression
        /// # - no operator given
        /// </summary>
        /// <param name="intRow">Grid row of the charge or tax</param>
        /// <returns>Comma separated flag, basic amount, rate, name and operator; null on error</returns>
        private string SetChargesPerc(int intRow)
        {
            // Any parse or null failure below ends in the catch, which returns null. The caller
            // then stores null in the Perc property.
            try
            {
                // Column 31 is the amount flag. It is copied as text and must be non-null.
                string strAmtFlag = dataGridView1[31, intRow].Value.ToString();

                double dblBasicAmt;
                // A missing base amount in column 5 is treated as 0 so rows without a base still
                // produce a string.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblBasicAmt = 0;
                }
                else
                {
                    dblBasicAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblRate = 0;

                String strExpressMinus;
                // A null expression becomes an empty string, which the length tests below route to
                // the zero-rate branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strExpressMinus = "";
                    dblRate = 0;
                }
                else
                {
                    strExpressMinus = dataGridView1[34, intRow].Value.ToString();

                }

                // strAttachMinus starts as a space, but each of the three branches below
                // overwrites it, so the space never reaches the result unless a parse throws
                // first.
                String strAttachMinus, strAttachMinusChar;

                string strChargeName = dataGridView1[2, intRow].Value.ToString();

                strAttachMinus = " ";
                dblRate = 0;
                // With two or more characters, the last character is tested as an operator.
                // "10.25%" gives rate 10.25 and operator "%". "3x" gives rate 3 and operator "x".
                if (strExpressMinus.Length > 1)
                {
                    strAttachMinusChar = strExpressMinus.Substring(strExpressMinus.Length - 1, 1);
                    if (strAttachMinusChar == "*" | strAttachMinusChar == "x" | strAttachMinusChar == "X" | strAttachMinusChar == "%" | strAttachMinusChar == "=")
                    {
                        strAttachMinus = strAttachMinusChar;
                        dblRate = double.Parse(strExpressMinus.Substring(0, strExpressMinus.Length - 1));
                    }
                    else
                    {
                        // When the last character is not an operator, the whole text is parsed as
                        // the rate and "#" marks the missing operator. "18" gives rate 18 and
                        // operator "#".
                        strAttachMinus = "#";

                        dblRate = double.Parse(strExpressMinus.ToString());

                    }
                }
                else if (strExpressMinus.Length == 1)
                {
                    // A single character is parsed whole as the rate, so "5" gives rate 5 with
                    // "#".
                    dblRate = double.Parse(strExpressMinus);
                    strAttachMinus = "#";
                }
                else
                {
                    // An empty expression gives rate 0 with operator "#".
                    dblRate = 0;
                    strAttachMinus = "#";
                }

                // Result layout is flag, base, rate, name, operator. Flag "A", base 1000,
                // expression "10.25%" and name "Freight" give "A,1000,10.25,Freight,%". The
                // numbers use the current culture's default double formatting.
                string strRetChrg = strAmtFlag + "," + dblBasicAmt + "," + dblRate + "," + strChargeName + "," +
                                    strAttachMinus;

                return strRetChrg;
            }
            catch (Exception ex)
            {
                // Returning null lets SetChargesAndTotal carry on with the remaining rows after
                // this one failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

       

        #endregion 

        #region ======== Controls Method =============

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The company INI setting Common/CloseWindowProbing defaults to "T". With "T" the
                // user must confirm before the form closes.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult Dlgs = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No leaves the form open and skips Close.
                    if (Dlgs == DialogResult.No)
                    { return; }
                }

                // Reached with no prompt when the INI value is anything other than "T", or after
                // the user answers Yes.
                this.Close();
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
                int intInvoiceNo = 0;
                // An empty box is treated as invoice 0. Non-numeric text makes Convert.ToInt32
                // throw, and the catch leaves the three dependent boxes unchanged.
                if (txtInvNo.Text.Length>0)
                {
                    intInvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }
                
                // The invoice number shown comes from the data layer's GetInvoiceNumber for the
                // typed number. It runs again on every change to txtInvNo.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvoiceNo).ToString();
                // The bale number is set to the same text as the looked-up invoice number.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan number is the raw typed number, not the looked-up one. Typing "12"
                // sets txtChallanNo to "12".
                txtChallanNo.Text = intInvoiceNo.ToString();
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
                // Recalculation runs only while blnGridChanged is set; this handler does not clear
                // it.
                if (blnGridChanged)
                {
                    // A blank bale count leaves AmiGridView.BaleNo at its previous value.
                    // Non-numeric text throws, and the catch skips the recalculation.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // Edit mode passes EditDirectFlag, and any other SaveFlag passes DirectFlag.
                    // The grid is passed by ref, so InvoiceGridCalculate works on the form's own
                    // grid.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // After recalculation the last row is the bill amount row. Its column 28 fills
                    // txtP and its column 35 fills txtTotal.
                    int intlastrow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intlastrow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intlastrow - 1].Value.ToString();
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
        /// Copies the current grid row into the item entry controls and marks the form as editing
        /// that row through IntRow and Flag "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow SelectedRow = new DataGridViewRow();
                SelectedRow = dataGridView1.CurrentRow;
                // Rows whose column 10 is null or empty are ignored, so the method returns without
                // changing any control.
                if (dataGridView1[10, SelectedRow.Index].Value != null && dataGridView1[10, SelectedRow.Index].Value.ToString() != "")
                {
                    // Rows whose column 1 text contains 'T' are skipped even when column 10 is
                    // "I".
                    if (!dataGridView1[1, SelectedRow.Index].Value.ToString().Contains('T'))
                    {
                        // Only rows whose column 10 is "I" are loaded; any other type code leaves
                        // the controls unchanged.
                        if (dataGridView1[10, SelectedRow.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited, so a later update can
                            // write back to the same row.
                            IntRow = SelectedRow.Index;
                            // The group id is parsed from column 2, while column 3 holds the group
                            // text. Both are passed to alstItem along with the item id and name
                            // from columns 4 and 5.
                            GrpId = int.Parse(dataGridView1[2, SelectedRow.Index].Value.ToString());
                            String StrGrp = dataGridView1[3, SelectedRow.Index].Value.ToString();
                            cmbGroup.Text = StrGrp.ToString();
                            alstItem.SelGroup = StrGrp.ToString();
                            alstItem.SelGroupId = GrpId;
                            int intitemid = int.Parse(dataGridView1[4, SelectedRow.Index].Value.ToString());
                            String strItemname = dataGridView1[5, SelectedRow.Index].Value.ToString();
                            alstItem.SelText = strItemname.ToString();
                            alstItem.SelId = intitemid;
                            txtDesign.Text = dataGridView1[7, SelectedRow.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, SelectedRow.Index].Value.ToString();
                            txtRemarks2.Text = dataGridView1[23, SelectedRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, SelectedRow.Index].Value.ToString();
                            txtCut.Text = dataGridView1[29, SelectedRow.Index].Value.ToString();
                            // Column 31 set to "P" selects PCS; any other value, including an
                            // empty one, selects MTRS.
                            if (dataGridView1[31, SelectedRow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // Column 34 holds the item rate here, the same column SetChargesPerc
                            // reads as a rate expression on charge rows.
                            txtRate.Text = dataGridView1[34, SelectedRow.Index].Value.ToString();
                            // Flag "E" is set last, only after every control has been filled
                            // without an exception.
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button reads "Edit" before the row is checked, so it changes even when
                // Fill_Controls_From_GridView loads nothing.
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

        #endregion

        /// <summary>
        /// Has no body, so any event routed to it has no effect.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has no body. Setting txtChallanNo.Text in txtInvNo_TextChanged causes nothing further
        /// through this method.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
