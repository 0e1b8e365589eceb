/*
 * Copies the last 33 rows of dataGridView1 (subtotals, charge lines, tax lines, round-off and bill
 * amount) into ObjInvoice fields, and handles a few form events around the grid and the
 * invoice-number boxes. SetChargesAndTotal walks those rows by offsets from the end of the grid,
 * reading a description from column 3 and an amount from column 35. For each charge or tax row it
 * calls SetChargesPerc, which packs the row's code, taxable amount, rate, type and operator into
 * one comma-separated string. When the current cell changes, grid edits are recalculated through
 * Weldano.AmiGridView.InvoiceGridCalculate, and the total box is refreshed from the same last-row
 * cell that SetChargesAndTotal stores as the bill amount. Each handler catches its own exceptions,
 * shows the message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using ABM6_Reference;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceInventory : Form
    {
        /// <summary>
        /// Reads the last 33 rows in a fixed order: row Count-33 is TotalAmt01, Count-32 to
        /// Count-28 are charges 1 to 5, Count-27 is TotalAmt02 and Count-26 to Count-22 are taxes 1
        /// to 5. The pattern of one total followed by five lines repeats up to TotalAmt06 at
        /// Count-3, with round-off at Count-2 and the bill amount at Count-1. With 40 rows, for
        /// example, TotalAmt01 comes from row 7 and BillAmt from row 39. Adding or removing one of
        /// these rows shifts every offset, and a grid with fewer than 33 rows throws on the first
        /// read.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // An exception at any row stops the remaining assignments, so fields after that row
            // keep whatever values ObjInvoice already had.
            try
            {
                //For Total 01 
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null when the row's rate text cannot be parsed. The Perc
                // field then holds null while this method carries on with the next row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // TotalAmt02 has no null check, so a null cell here throws and the catch leaves
                // every later field, including BillAmt, unassigned.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Taxes 4 and 5 and every row after them read column 35 directly. Each of those
                // cells must be non-null and parse as a double in the current culture.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());


                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The last two rows hold the round-off and the bill amount;
                // dataGridView1_CurrentCellChanged shows the same Count-1 cell in txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the running method's name (found through
                // reflection) and the exception's message and source. The same text is shown to
                // the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "taxcode,taxableAmt,rate,chargeType,operator" for one grid row from columns 31,
        /// 5, 34 and 2. Column 34 holds the rate text, which may end in an operator character. For
        /// example, a row with tax code "G1", taxable amount 1000, rate text "18%" and type "T"
        /// returns "G1,1000,18,T,%". Rate text "12.5" gives rate 12.5 with operator "#", and a null
        /// or empty cell gives rate 0 with "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The tax code and charge type cells have no null check; a null in either throws,
                // and the method returns null.
                string strTaxCode = dataGridView1[31, intRow].Value.ToString();
                double dblTaxableAmt = 0;
                // A missing taxable amount counts as 0 rather than failing the row.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblTaxableAmt = 0;
                }
                else
                {
                    dblTaxableAmt = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblRate;
                string calc;
                // A null rate cell becomes an empty string, which the length checks below turn
                // into rate 0.
                if (dataGridView1[34, intRow].Value == null)
                {
                    calc = "";
                    dblRate = 0;
                }
                else
                    calc  = dataGridView1[34, intRow].Value.ToString();
                
                string strOperator;
                string strChrgType = dataGridView1[2, intRow].Value.ToString();
                strOperator = " ";
                dblRate = 0;

                // Only text of two or more characters can carry a trailing operator. A last
                // character of "*", "x", "X", "%" or "=" is stripped off and the rest is parsed as
                // the rate. Any other last character means the whole text is the rate and the
                // operator is "#".
                if (calc.Length > 1)
                {
                    string str = calc.Substring(calc.Length - 1, 1);
                    if (str == "*" | str == "x" | str == "X" | str == "%" | str == "=")
                    {
                        strOperator = str;
                        dblRate = double.Parse(calc.Substring(0, calc.Length - 1));
                    }
                    else
                    {
                        strOperator = "#";
                        dblRate = double.Parse(calc.ToString());
                    }

                }
                else if (calc.Length == 1)
                {
                    // A single character is always parsed as a number, so a lone "%" or "x" fails
                    // to parse and the method returns null.
                    dblRate = double.Parse(calc);
                    strOperator = "#";
                }
                else
                {
                    // Empty text gives rate 0 with the "#" operator, the same operator used for
                    // plain numbers.
                    dblRate = 0;
                    strOperator = "#";

                }
                // The amount and rate are turned into text with default double formatting under
                // the current culture, so 1000.0 appears as "1000".
                string strFinalString = strTaxCode + "," + dblTaxableAmt + "," + dblRate + "," + strChrgType + "," + strOperator;

                return strFinalString;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one returns null, and SetChargesAndTotal stores
                // that null as the Perc value without stopping.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Asks for confirmation before closing only when the CloseWindowProbing setting in the
        /// Common section of the company INI file reads "T". Answering No leaves the form open; any
        /// other setting closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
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
        /// Mirrors the invoice-number box into three others: the text returned by GetInvoiceNumber
        /// goes to both txtInvoiceNo and txtBaleNo, and the plain integer goes to txtChallanNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invc = 0;
                // Empty text counts as 0, so txtChallanNo shows "0". Text that is not a number, or
                // that is too large for an Int32, makes Convert.ToInt32 throw; the catch then
                // reports an error on that keystroke and the other boxes keep their old text. For
                // example, "0042" gives 42, and txtChallanNo shows "42".
                if (txtInvNo.Text.Length > 0) { invc = System.Convert.ToInt32(txtInvNo.Text); }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invc);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = invc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is set. The flag is not cleared here, so as long
        /// as it stays set, each cell move calls InvoiceGridCalculate again.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref, so the callee may replace the reference held in
                    // dataGridView1 before the total is read below.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int ar = dataGridView1.Rows.Count;
                    // Reads the same last-row amount cell that SetChargesAndTotal stores as
                    // BillAmt; a null value there throws and is reported through the catch.
                    txtTotal.Text = dataGridView1[35, ar - 1].Value.ToString();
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
        /// Loads the current row into the group and item selectors only when column 10 is "I" and
        /// column 1 contains no 'T'; other rows are left alone. On success it sets IntRow to the
        /// row's index and Flag to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow ItemDGVRow = new DataGridViewRow();
                ItemDGVRow = dataGridView1.CurrentRow;
                // Column 10 is tested for null and empty first, so the later ToString calls on it
                // cannot throw. Column 1 has no such guard, and a null there is reported through
                // the catch.
                if (dataGridView1[10, ItemDGVRow.Index].Value != null && dataGridView1[10, ItemDGVRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[1, ItemDGVRow.Index].Value.ToString().Contains('T') == false)
                    {
                        if (dataGridView1[10, ItemDGVRow.Index].Value.ToString() == "I")
                        {
                            IntRow = ItemDGVRow.Index;
                            // The group id in column 2 is parsed after IntRow is already set, so a
                            // bad value leaves IntRow changed while the group and item controls
                            // stay as they were.
                            GrpId = int.Parse(dataGridView1[2, ItemDGVRow.Index].Value.ToString());
                            string ITNM = dataGridView1[3, ItemDGVRow.Index].Value.ToString();
                            cmbGroup.Text = ITNM.ToString();
                            alstItem.SelGroup = ITNM.ToString();
                            alstItem.SelGroupId = GrpId;
                            // If the item id in column 4 fails to parse, IntRow and the group
                            // controls are already updated, but the item selection and Flag are
                            // not.
                            int ItmId = int.Parse(dataGridView1[4, ItemDGVRow.Index].Value.ToString());
                            // Column 5 is read here as item text, while SetChargesPerc reads the
                            // same column as a taxable amount on the charge and tax rows.
                            string ItmText = dataGridView1[5, ItemDGVRow.Index].Value.ToString();
                            alstItem.SelText = ItmText.ToString();
                            alstItem.SelId = ItmId;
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
                // Double-click only delegates here; Fill_Controls_From_GridView catches and
                // reports its own errors.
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
    }
}
