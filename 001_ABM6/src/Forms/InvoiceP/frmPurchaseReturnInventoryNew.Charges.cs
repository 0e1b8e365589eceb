/*
 * Copies the invoice footer rows of the item grid into ObjInvoice: charge and tax descriptions, a
 * packed percentage string per row, amounts, running totals, round-off and bill amount.
 * SetChargesAndTotal finds the last 33 grid rows by offset from the row count and calls
 * SetChargesPerc on each charge or tax row, which packs columns 31, 5, 34 and 2 into one
 * comma-separated string. The grid event handlers recalculate the grid through
 * InvoiceGridCalculate and show the last row's column 35 as the total, or copy an item row's group
 * and item back into the pickers for editing. Every method catches its own exceptions, shows the
 * message and writes it to the exception log, so failures are reported rather than thrown to the
 * caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ObbeNix;
using System.Data.SqlClient;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnInventoryNew : Form
    {
        /// <summary>
        /// Footer rows sit at fixed offsets from Rows.Count: -33 TotalAmt01, -32 to -28
        /// Charges01-05, -27 TotalAmt02, -26 to -22 Tax01-05, -21 TotalAmt03, -20 to -16
        /// Charges06-10, -15 TotalAmt04, -14 to -10 Tax06-10, -9 TotalAmt05, -8 to -4 Charges11-15,
        /// -3 TotalAmt06, -2 round-off, -1 bill amount. Column 3 holds the description and column
        /// 35 the amount. For example, with 40 rows, row 7 is TotalAmt01 and row 39 is the bill
        /// amount. With fewer than 33 rows the first index is negative and the grid throws.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Only the amount cells of TotalAmt01, Charges01-05 and Tax01-03 are checked for
                // null, and a null there becomes 0. Every other column 35 read and every column 3
                // read calls ToString on the value directly. A null in one of those cells throws,
                // the catch reports it, and the fields after it keep whatever values they held
                // before.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns the packed "label,value,perc,name,operator" string, or
                // null if that row could not be parsed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);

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

                // Each subtotal row sits between two blocks of five charge or tax rows and is read
                // straight from column 35 with no null check.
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
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 to the bill amount, no amount cell is null-checked, so each of these
                // footer cells must hold a numeric value.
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

                // The bill amount is the last row's column 35. That is the same cell
                // dataGridView1_CurrentCellChanged shows in txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". It is shown to the user first and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one comma-separated string for a footer row from column 31 (label name), column 5
        /// (value, null as 0), the number parsed from column 34 and column 2 (charge name),
        /// followed by the operator. The operator is the trailing character of column 34 when that
        /// character is *, x, X, % or =, and "#" otherwise. Example: label "L1", value 100, column
        /// 34 "5%" and name "C" give "L1,100,5,C,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {

                // Column 31 and column 2 are read with ToString directly, so a null in either
                // throws and the method returns null.
                string strLblName = dataGridView1[31, intRow].Value.ToString();
                double dblLblValue;

                if (dataGridView1[5, intRow].Value == null)
                    dblLblValue = 0;
                else
                    dblLblValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());


                Double dblLblPerc;
                string strLblOperator;

                // A null operator cell becomes the empty string, which falls to the last branch
                // below and gives a percentage of 0 with "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strLblOperator = "";
                    dblLblPerc = 0;
                }
                else
                    strLblOperator = dataGridView1[34, intRow].Value.ToString();


                string strChrgName = dataGridView1[2, intRow].Value.ToString();
                string strChrgOpr, strDesc;
                strChrgOpr = " ";
                dblLblPerc = 0;
                // Parsing by length. "5%" gives operator "%" and 5. "12.5" ends in '5', which is
                // not an operator, so it gives "#" and 12.5 from the whole text. A single
                // character such as "7" gives "#" and 7. A lone "%" reaches the length-1 branch,
                // where double.Parse throws, so the method returns null.
                if (strLblOperator.Length > 1)
                {
                    strDesc = strLblOperator.Substring((strLblOperator.Length - 1), 1);
                    // The non-short-circuit | evaluates all five comparisons, but the result is
                    // the same as with ||.
                    if (strDesc == "*" | strDesc == "x" | strDesc == "X" | strDesc == "%" | strDesc == "=")
                    {
                        strChrgOpr = strDesc;
                        // Everything before the operator must parse as a double under the current
                        // culture. For example, "2.5x" gives 2.5, while "a%" throws.
                        dblLblPerc = double.Parse(strLblOperator.Substring(0, (strLblOperator.Length - 1)));
                    }
                    else
                    {
                        strChrgOpr = "#";
                        dblLblPerc = double.Parse(strLblOperator.ToString());
                    }
                }
                else if (strLblOperator.Length == 1)
                {
                    dblLblPerc = double.Parse(strLblOperator);
                    strChrgOpr = "#";
                }
                else
                {
                    dblLblPerc = 0;
                    strChrgOpr = "#";
                }

                string returnData;
                // The doubles are turned into text with the current culture's formatting. The
                // field order is label, value, percentage, charge name, operator.
                returnData = strLblName + "," + dblLblValue + "," + dblLblPerc + "," + strChrgName + "," + strChrgOpr;
                return returnData;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // This null is assigned unchanged to the matching ObjInvoice percentage property
                // by SetChargesAndTotal.
                return null;
            }
        }

        /// <summary>
        /// Closes the invoice form, first asking for confirmation when the company INI setting
        /// calls for it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Yes/No prompt appears only when the CloseWindowProbing value in the Common
                // section of the company INI file reads "T". Answering No leaves the form open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No) { return; }
                }

                // Both branches call Close, so the form closes whatever SaveFlag holds.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                    this.Close();
                else
                    this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills the invoice, bale and challan boxes from the typed invoice number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvNo = 0;
                // Empty text keeps 0, and GetInvoiceNumber is still called with 0. Text that is
                // not an integer makes Convert.ToInt32 throw, which is reported on that keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The bale number copies the string returned for the invoice number.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan box gets the parsed integer, not the typed text, so "007" becomes
                // "7".
                txtChallanNo.Text =intInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Recalculates the grid and refreshes the total box whenever the current cell moves while
        /// blnGridChanged is set.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler does not reset blnGridChanged, so the recalculation repeats on
                // every cell move while the flag stays true.
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref together with the "F" argument, and the total is
                    // read only after the recalculation returns.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rCnt = dataGridView1.Rows.Count;
                    // The last row's column 35 is the bill amount cell that SetChargesAndTotal
                    // stores as BillAmt.
                    txtTotal.Text = dataGridView1[35, rCnt-1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row back into the group and item pickers for editing, but only
        /// for rows whose column 10 is "I" and whose column 1 contains no 'T'.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // When there is no current row, CurrentRow is null and dr.Index throws, which the
                // catch reports.
                dr = dataGridView1.CurrentRow;

                if (dataGridView1[10, dr.Index].Value != null)
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        // Column 1 is read with ToString directly, so a null there throws once
                        // column 10 has passed its checks.
                        if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                        {

                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                // IntRow is set before the parses below, so if column 2 or 4 is
                                // not an integer, IntRow already points at this row while GrpId
                                // and the pickers are left unchanged.
                                IntRow = dr.Index;
                                GrpId = int.Parse((dataGridView1[2, dr.Index].Value.ToString()));
                                string txtGrpVal = dataGridView1[3, dr.Index].Value.ToString();
                                // The group name from column 3 goes both to the combo box text and
                                // to alstItem, paired with the group id from column 2.
                                cmbGroup.Text = txtGrpVal.ToString();
                                alstItem.SelGroup = txtGrpVal.ToString();
                                alstItem.SelGroupId = GrpId;

                                int id = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                                string text = dataGridView1[5, dr.Index].Value.ToString();

                                // Column 4 supplies the item id and column 5 the item text shown
                                // in alstItem.
                                alstItem.SelText = text.ToString();
                                alstItem.SelId = id;

                                // Flag becomes "E" only after every value has been copied, so a
                                // failure part way through leaves Flag as it was.
                                Flag = "E";
                            }
                        }
                      
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A double-click loads the current row into the editing controls.
        /// Fill_Controls_From_GridView handles and reports its own errors.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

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
