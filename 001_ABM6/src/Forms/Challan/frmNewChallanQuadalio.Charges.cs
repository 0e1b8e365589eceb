/*
 * Copies the fixed block of summary rows at the bottom of the item grid into ObjChallan, and
 * handles the grid's edit, delete and total events. Each charge or tax row's rate formula is
 * turned into one packed comma-separated string. The summary rows are found by offsets from
 * Rows.Count, so item rows sit above a tail of 33 rows: column 3 holds a description, 34 a rate
 * formula and 35 an amount. Column 10 marks a row's type, and only rows marked "I" can be loaded
 * into the entry controls or deleted. Cell edits and current-cell moves recalculate the grid
 * through Weldano.AmiGridView.InvoiceGridCalculate when blnGridChanged is set, then copy the last
 * row's columns 28 and 35 into txtP and txtTotal. Each non-empty method catches its own
 * exceptions, shows the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanQuadalio : Form
    {
        #region Set Charges & Total  To Object

        /// <summary>
        /// To Set charges and total amount to object
        /// </summary>
        void SetChargesAndTotal()
        {
            // The offsets map the tail of the grid one row per field: Count-33 is TotalAmt01, -32
            // to -28 are charges 1 to 5, -27 TotalAmt02, -26 to -22 taxes 1 to 5, -21 TotalAmt03,
            // -20 to -16 charges 6 to 10, -15 TotalAmt04, -14 to -10 taxes 6 to 10, -9 TotalAmt05,
            // -8 to -4 charges 11 to 15, -3 TotalAmt06, -2 round-off and -1 bill amount. With 40
            // rows, TotalAmt01 is row 7 and the bill amount is row 39. With fewer than 33 rows the
            // first index is negative and the indexer throws.
            try
            {
                // A null amount cell becomes 0 only for this total, charges 1 to 5 and taxes 1 to
                // 3. The remaining amounts and totals call Value.ToString() directly, so a null
                // there throws.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Description cells are read without a null check, so an empty one throws into the
                // catch. Fields assigned before the failing row keep their new values, and the
                // fields after it keep whatever they held before.
                ObjChallan.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field does not get a number. It gets the packed string built by
                // SetChargesPerc from the same row, or null if that method failed.
                ObjChallan.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjChallan.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjChallan.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjChallan.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjChallan.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjChallan.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjChallan.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjChallan.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjChallan.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjChallan.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjChallan.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjChallan.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjChallan.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjChallan.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // Subtotal rows carry only an amount in column 35, which is read with no null
                // fallback.
                ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjChallan.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjChallan.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjChallan.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjChallan.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjChallan.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjChallan.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjChallan.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjChallan.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjChallan.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjChallan.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjChallan.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjChallan.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjChallan.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // The second group of charges repeats the same three-field pattern, one row
                // further down per charge.
                ObjChallan.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjChallan.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjChallan.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjChallan.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjChallan.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjChallan.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjChallan.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjChallan.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjChallan.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjChallan.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // The second group of taxes uses the same layout as charges: description, packed
                // percentage string, then amount.
                ObjChallan.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjChallan.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjChallan.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjChallan.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjChallan.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjChallan.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjChallan.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjChallan.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjChallan.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjChallan.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // The third group of charges ends just above the last three rows.
                ObjChallan.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjChallan.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjChallan.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjChallan.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjChallan.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjChallan.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjChallan.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjChallan.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjChallan.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjChallan.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The final three rows are read by amount only: the sixth subtotal, then the
                // round-off, then the bill amount in the grid's very last row.
                ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form Name> ~  SetChargesAndTotal()  :
                // <message> Source : <source>". The same line is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To Set Charges Percentage
        /// </summary>
        /// <param name="intRow"></param>
        /// <returns></returns>
        string SetChargesPerc(int intRow)
        {
            // Builds "sign,amount,rate,gridName,operator" from one row. The sign comes from column
            // 31, the amount from column 5 (null becomes 0), the rate and operator from the
            // formula in column 34, and gridName from column 2. For example, sign "S", amount 250,
            // formula "5%" and grid name "G1" give "S,250,5,G1,%".
            try
            {
                // Column 31 is read without a null check, so a row with no sign throws, and the
                // method returns null from the catch.
                string strSign = dataGridView1[31, intRow].Value.ToString();
                double dblChargesPercentAmount;
                if (dataGridView1[5, intRow].Value == null)
                    dblChargesPercentAmount = 0;
                else
                    dblChargesPercentAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double dblChargesPerc;
                string strRateFOrmula;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strRateFOrmula = "";
                    dblChargesPerc = 0;
                }
                else
                    strRateFOrmula = dataGridView1[34, intRow].Value.ToString();
                string strChargesOperator;
                // Column 2 is copied as text into the fourth field. A comma inside it would shift
                // the positions of the fields after it.
                string strAmisysGridName = (dataGridView1[2, intRow].Value.ToString());
                // Each of the three branches below overwrites this default, so the returned
                // operator is always one of "*", "x", "X", "%", "=" or "#".
                strChargesOperator = " ";
                dblChargesPerc = 0;
                // Formulas longer than one character may end in an operator sign, which is split
                // off. "18%" gives operator "%" and rate 18, while "12.5" ends in a digit and
                // gives operator "#" and rate 12.5.
                if (strRateFOrmula.Length > 1)
                {
                    string strLastChar = strRateFOrmula.Substring(strRateFOrmula.Length - 1, 1);
                    // The single bar evaluates every comparison instead of stopping at the first
                    // match. The result is the same as with ||.
                    if (strLastChar == "*" | strLastChar == "x" | strLastChar == "X" | strLastChar == "%" | strLastChar == "=")
                    {
                        strChargesOperator = strLastChar;
                        // The text before the trailing sign must parse as a double. "abc%" throws
                        // FormatException and the method returns null.
                        dblChargesPerc = System.Double.Parse((strRateFOrmula.Substring(0, strRateFOrmula.Length - 1)));
                    }
                    else
                    {
                        strChargesOperator = "#";
                        dblChargesPerc = System.Double.Parse((strRateFOrmula.ToString()));
                    }
                }
                else if (strRateFOrmula.Length == 1)
                {
                    dblChargesPerc = System.Double.Parse((strRateFOrmula));
                    strChargesOperator = "#";
                }
                else
                {
                    dblChargesPerc = 0;
                    strChargesOperator = "#";
                }
                string strChargesPerc = strSign.ToString() + "," + dblChargesPercentAmount.ToString() + "," + dblChargesPerc + "," + strAmisysGridName.ToString() + "," + strChargesOperator.ToString();
                return strChargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The callers in SetChargesAndTotal store this null directly in the challan's
                // percentage field.
                return null;
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit No keeps the form open. Any other dialog result goes on to
                // close it.
                DialogResult DlgRes = MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DlgRes != DialogResult.No) { } else return;

                if (SaveFlag == "Edit" || SaveFlag == "View")
                    this.Close();
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text is treated as invoice number 0 rather than skipped, so the lookup
                // below still runs and refills the linked boxes.
                int intInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number, such as "12a", makes Convert.ToInt32 throw.
                    // The message is shown, and the three boxes below keep their old text.
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The string returned for the number fills both the invoice number and the bale
                // number. The challan number echoes the parsed integer, so "0042" becomes "42".
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(intInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation and the copy to the text boxes happen only while blnGridChanged is
                // true. Otherwise, moving between cells leaves the totals untouched.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRowCount = dataGridView1.Rows.Count;

                    // The last grid row is the bill-amount row read by SetChargesAndTotal. Its
                    // column 28 feeds txtP and its column 35 feeds txtTotal. A null in either cell
                    // throws into the catch.
                    txtP.Text = dataGridView1[28, intRowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Gridview Fill & Grid Row Delete

        /// <summary>
        /// Loads the current row into the entry controls for editing, but only when column 10 is
        /// non-null, non-empty and exactly "I", and column 1 does not contain 'T'. Any other row
        /// changes nothing except the Add button's caption.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The caption changes to "Edit" before any of the row checks, so double-clicking a
                // summary row still relabels the button.
                btnAdd.Text = "Edit";
                DataGridViewRow gridSelectedRow = new DataGridViewRow();

                // CurrentRow is null when the grid has no current cell. The next line then throws
                // and the error is shown.
                gridSelectedRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, gridSelectedRow.Index].Value != null)
                {
                    if (dataGridView1[10, gridSelectedRow.Index].Value.ToString() != "")
                    {
                        // Column 1 is read without a null check, so an item row with an empty
                        // column 1 throws here.
                        if (!dataGridView1[1, gridSelectedRow.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, gridSelectedRow.Index].Value.ToString() == "I")
                            {
                                IntRow = gridSelectedRow.Index;

                                // Column 1 must parse as a long and column 2 as an int. A
                                // non-numeric value throws after the earlier fields are set, so
                                // the controls are left partly filled.
                                GvId = Convert.ToInt64(dataGridView1[1, gridSelectedRow.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, gridSelectedRow.Index].Value.ToString());

                                String Item_Group = dataGridView1[3, gridSelectedRow.Index].Value.ToString();

                                cmbGroup.Text = Item_Group.ToString();
                                // The group name and id are also pushed into alstItem's selection,
                                // keeping the item list in step with cmbGroup.
                                alstItem.SelGroup = Item_Group.ToString();
                                alstItem.SelGroupId = GrpId;

                                // The bar code box is set only when the cell has text. Otherwise
                                // it keeps whatever it showed before.
                                if (dataGridView1[9, gridSelectedRow.Index].Value != null)
                                {
                                    if (dataGridView1[9, gridSelectedRow.Index].Value.ToString() != "")
                                    {
                                        txtBarCode.Text = dataGridView1[9, gridSelectedRow.Index].Value.ToString();

                                    }

                                }

                                int IntItemId = int.Parse(dataGridView1[4, gridSelectedRow.Index].Value.ToString());
                                String strItem_Name = dataGridView1[5, gridSelectedRow.Index].Value.ToString();
                                alstItem.SelText = strItem_Name.ToString();
                                alstItem.SelId = IntItemId;

                                // In item rows, column 31 holds the unit: "P" selects PCS and any
                                // other value selects MTRS. In summary rows, SetChargesPerc reads
                                // the same column as the sign.
                                if (dataGridView1[31, gridSelectedRow.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }

                                txtDesign.Text = dataGridView1[7, gridSelectedRow.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, gridSelectedRow.Index].Value.ToString();

                                txtTrnasBaleNo.Text = dataGridView1[23, gridSelectedRow.Index].Value.ToString();

                                // The godown is the only field here with a null guard. Design,
                                // remarks, bale, pieces, cut and rate cells must all be non-null
                                // or the load stops with an error.
                                if (dataGridView1[24, gridSelectedRow.Index].Value != null)
                                {
                                    cmbGoDown.Text = dataGridView1[24, gridSelectedRow.Index].Value.ToString();
                                }
                                txtPcs.Text = dataGridView1[28, gridSelectedRow.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, gridSelectedRow.Index].Value.ToString();

                                txtRate.Text = dataGridView1[34, gridSelectedRow.Index].Value.ToString();
                                // While Flag is "E", dataGridView1_UserDeletingRow refuses every
                                // row deletion.
                                Flag = "E";
                                cmbGroup.Focus();
                            }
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
                // Any double-click is passed on. The guards inside Fill_Controls_From_GridView
                // decide whether the row is loaded.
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

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // Same gate and same copy to txtP and txtTotal as
                // dataGridView1_CurrentCellChanged, so an edited value and a cell move both
                // refresh the totals.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The start entry is always written. The matching end entry is written only when
                // an item row goes on to the confirmation step.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // A pending edit blocks deletion. The row is cancelled and kept visible, and the
                // user is told to add the edited record first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long TotalGVRows = dataGridView1.Rows.Count;

                string snoTribute = "";
                // The row is identified by e.Row, not the current cell. With a multi-row
                // selection, every row is judged on its own.
                int currentGVIndex = e.Row.Index;

                /** Further Operations if Current Index is of Item Row.  **/
                if (dataGridView1[10, currentGVIndex].Value.ToString() == "I")
                {
                    // Only rows marked "I" in column 10 may be deleted. Subtotal, charge and tax
                    // rows fall to the else branch and are silently kept. A null in column 10
                    // throws, and the catch cancels the deletion.
                    snoTribute = "T";
                }

                if (snoTribute == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation may set e.Cancel. When it does, the grid keeps the row, and
                    // dataGridView1_UserDeletedRow does not run for it.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any failure cancels the deletion, so the grid keeps the row whenever the checks
                // cannot finish.
                e.Cancel = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }

        /// <summary>
        /// Confirm deletion of an item row and recalculate the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // Runs inside the UserDeletingRow event, before the grid removes the row. Yes lets
                // the deletion go ahead; No cancels it and keeps the row visible.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        if (blnGridChanged)
                        {

                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                            // DeleteFlag is set to "T" only when blnGridChanged is also true. A
                            // confirmed deletion with the flag off leaves DeleteFlag unchanged.
                            DeleteFlag = "T";
                        }
                        break;

                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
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
        /// Fill Sequence No. of item rows.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Each item row gets its own zero-based grid index in column 0, and other rows are
                // left alone. After deleting the middle item of rows 0, 1 and 2, the two remaining
                // items are numbered 0 and 1.
                long rowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    // Column 10 is read without a null check, so a row with no type throws and
                    // stops the renumbering at that row.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    { dataGridView1[0, i].Value = i; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the grid has removed the row, so renumbering sees the final row
                // positions.
                Fill_SequenceNo();
                TextboxFalg = "Y";
                // Nothing here changes txtTotal.Text, so its TextChanged event does not fire by
                // itself. When the total shows "0", the handler is called directly.
                if (txtTotal.Text == "0")
                {
                    txtTotal_TextChanged(sender, e);
                }
                // The entry boxes are reset and the category refreshed only after renumbering and
                // the flag, so both work on the grid as it stands after the deletion.
                Clear_GridTextBoxes();
                Set_Category();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
