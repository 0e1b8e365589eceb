/*
 * Copies a challan's charge, tax and total footer rows from dataGridView1 into ObjChallan, and
 * handles the grid and form events for editing, deleting and renumbering item rows. The footer is
 * found by fixed offsets from the grid's end: the last 33 rows hold totals, five-row charge and
 * tax blocks, round-off and bill amount. In those rows column 3 is the description and column 35
 * the amount, while SetChargesPerc packs each row's rate details into one comma-separated string.
 * Item rows carry "I" in column 10; Fill_Controls_From_GridView loads one into the entry controls
 * and sets Flag to "E", which blocks row deletion. Grid edits and cell moves rerun
 * AmiGridView.InvoiceGridCalculate when blnGridChanged is set, and deletions renumber column 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallan : Form
    {
        /// <summary>
        /// Reads the 33 footer rows in one pass, from Rows.Count - 33 (TotalAmt01) to Rows.Count -
        /// 1 (BillAmt); with 50 rows, for example, TotalAmt01 comes from row 17 and BillAmt from
        /// row 49. The grid must have at least 33 rows in exactly this footer layout, or the
        /// offsets land on item rows or go negative and throw.
        /// </summary>
        void SetChargesAndTotal()
        {
            // Fields are set top to bottom, so an exception on any row leaves that field and every
            // later one with its earlier value; the catch only reports the error.
            try
            {
                // Only this total, charges 02 to 05 and taxes 01 to 03 treat an empty amount cell
                // as 0; every other amount here calls ToString on the cell value directly, so a
                // null there throws.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                {
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }


                // Charges 01 to 05 occupy Rows.Count - 32 to - 28. SetChargesPerc returns null on
                // its own failure, so a Perc field can end up null without this method seeing an
                // error.
                ObjChallan.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                ObjChallan.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value.ToString());

                ObjChallan.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjChallan.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value == null)
                {
                    ObjChallan.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value.ToString());
                }

                ObjChallan.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjChallan.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);


                if (dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value == null)
                {
                    ObjChallan.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }

                ObjChallan.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjChallan.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value == null)
                {
                    ObjChallan.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }

                ObjChallan.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjChallan.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value == null)
                {
                    ObjChallan.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }

                // TotalAmt02 sits right after the first charges block, at Rows.Count - 27, and has
                // no null check.
                ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value.ToString());


                // Taxes 01 to 05 follow at Rows.Count - 26 to - 22; only the first three default
                // an empty amount to 0.
                ObjChallan.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjChallan.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value == null)
                {
                    ObjChallan.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }


                ObjChallan.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjChallan.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);


                if (dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value == null)
                {
                    ObjChallan.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }




                ObjChallan.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjChallan.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);


                if (dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value == null)
                {
                    ObjChallan.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }

                ObjChallan.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjChallan.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value.ToString());

                ObjChallan.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjChallan.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value.ToString());


                // TotalAmt03 is at Rows.Count - 21, followed by charges 06 to 10 at - 20 to - 16.
                ObjChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value.ToString());

                ObjChallan.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjChallan.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value.ToString());

                ObjChallan.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjChallan.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value.ToString());

                ObjChallan.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjChallan.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value.ToString());

                ObjChallan.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjChallan.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value.ToString());

                ObjChallan.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjChallan.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value.ToString());

                // TotalAmt04 is at Rows.Count - 15, followed by taxes 06 to 10 at - 14 to - 10.
                ObjChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value.ToString());

                ObjChallan.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjChallan.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value.ToString());

                ObjChallan.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjChallan.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value.ToString());

                ObjChallan.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjChallan.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value.ToString());

                ObjChallan.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjChallan.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value.ToString());

                ObjChallan.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjChallan.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value.ToString());

                // TotalAmt05 is at Rows.Count - 9, followed by charges 11 to 15 at - 8 to - 4.
                ObjChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value.ToString());

                ObjChallan.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjChallan.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value.ToString());

                ObjChallan.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjChallan.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value.ToString());

                ObjChallan.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjChallan.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value.ToString());

                ObjChallan.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjChallan.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value.ToString());

                ObjChallan.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjChallan.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value.ToString());

                // The last three rows are TotalAmt06, the round-off and the bill amount; the bill
                // row is also the one the grid handlers copy into txtP and txtTotal.
                ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value.ToString());
                ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value.ToString());
                ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name taken by reflection, the
                // exception message and its source. It is shown to the user and then written to
                // the exception log, after which the method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "type,base,value,valueType,symbol" from one row: column 31, column 5 (0 when
        /// empty), the number parsed from column 34, column 2, and the operator symbol split off
        /// column 34. With type P, base 1000, column 34 "18%" and value type 3, for example, the
        /// result is "P,1000,18,3,%".
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 and column 2 are read without a null check, so an empty cell in either
                // makes the method return null.
                string strPerType = dataGridView1[31, intRow].Value.ToString();
                double dblBase;

                if (dataGridView1[5, intRow].Value == null)
                {
                    dblBase = 0;
                }
                else
                {
                    dblBase = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblPerVal;
                string strPercSign;

                if (dataGridView1[34, intRow].Value == null)
                {
                    strPercSign = "";
                    dblPerVal = 0;
                }
                else
                {
                    strPercSign = dataGridView1[34, intRow].Value.ToString();
                }

                string strSymbol;
                string strValType = dataGridView1[2, intRow].Value.ToString();
                strSymbol = " ";
                // dblPerVal is reset here whichever branch ran above; the value returned comes
                // only from the parsing below.
                dblPerVal = 0;


                string str;


                // With two or more characters, a trailing *, x, X, % or = becomes the symbol and
                // the rest is parsed, so "18%" gives 18 and "%". Any other last character means
                // the whole text must be a number, marked "#", so "250" gives 250 and "#".
                if (strPercSign.Length > 1)
                {
                    str = strPercSign.Substring(strPercSign.Length - 1, 1);

                    // The | operators evaluate every comparison, but the outcome equals that of
                    // ||.
                    if ((((str == "*") | (str == "x")) | (str == "X")) | (str == "%") | (str == "="))
                    {
                        strSymbol = Convert.ToString(str);
                        dblPerVal = double.Parse(strPercSign.Substring(0, strPercSign.Length - 1));
                    }
                    else
                    {
                        strSymbol = "#";
                        dblPerVal = double.Parse(strPercSign.ToString());

                    }
                }
                else if (strPercSign.Length == 1)
                {
                    dblPerVal = double.Parse(strPercSign);

                    strSymbol = "#";
                }

                else
                {
                    // An empty or missing column 34 gives value 0 with symbol "#".
                    dblPerVal = 0;
                    strSymbol = "#";
                }

                string str1 = strPerType + "," + dblBase + "," + dblPerVal + "," + strValType + "," + strSymbol;
                return str1;
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null is the failure result; SetChargesAndTotal stores it in the Perc field
                // without checking.
                return null;
            }
        }


        /// <summary>
        /// Closes the form after a Yes, and No leaves it open; both SaveFlag branches call Close,
        /// so the mode makes no difference here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult _Result;
                _Result = MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (_Result == DialogResult.No)
                {
                    return;
                }
                else
                {
                    if (SaveFlag == "Edit" || SaveFlag == "View")
                    {
                        this.Close();
                    }
                    else
                    {
                        this.Close();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change to txtInvNo. The text is parsed as an integer, or 0 when empty.
        /// ObjChallanDL.GetInvoiceNumber turns that integer into the invoice number that fills both
        /// txtInvoiceNo and txtBaleNo, and txtChallanNo gets the integer's own string.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intNum = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    // Text such as "007" sets txtChallanNo to "7". Non-numeric or out-of-range
                    // text throws here and leaves all three boxes unchanged.
                    intNum = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(intNum);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intNum.ToString();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When blnGridChanged is set, recalculates the grid through
        /// AmiGridView.InvoiceGridCalculate in mode "F", then shows the last row's column 28 in
        /// txtP and column 35 in txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    long intRows = dataGridView1.Rows.Count;
                    // A null in either cell of the last row throws after the recalculation,
                    // leaving the text boxes with their old values.
                    txtP.Text = dataGridView1[28, (int)intRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, (int)intRows - 1].Value.ToString();
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill TextBoxes from the Respective Columns
        public void Fill_Controls_From_GridView()
        {
            // Only item rows are loaded: column 10 must be non-null, non-empty and equal to "I".
            // Column 1 must not contain 'T', and that is checked before column 1 is parsed as an
            // Int64 id. Any other row leaves the controls and Flag untouched.
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                // CurrentRow is null when no row is current; the first r.Index then throws into
                // the catch.
                r = dataGridView1.CurrentRow;

                if (dataGridView1[10, r.Index].Value != null)
                {
                    if (dataGridView1[10, r.Index].Value.ToString() != "")
                    {
                        if (!dataGridView1[1, r.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, r.Index].Value.ToString() == "I")
                            {
                                // IntRow and GvId record the row index and the column 1 id of the
                                // item being edited.
                                IntRow = r.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, r.Index].Value.ToString());

                                // In item rows, columns 2 to 5 hold group id, group name, item id
                                // and item name. SetChargesPerc reads column 2 of footer rows as
                                // value type and column 5 as base, so a column's meaning depends
                                // on the row kind.
                                GrpId = int.Parse(dataGridView1[2, r.Index].Value.ToString());
                                string abc = dataGridView1[3, r.Index].Value.ToString();
                                cmbGroup.Text = abc.ToString();
                                alstItem.SelGroup = abc.ToString();
                                alstItem.SelGroupId = GrpId;

                                int Id = int.Parse(dataGridView1[4, r.Index].Value.ToString());
                                string def = dataGridView1[5, r.Index].Value.ToString();
                                alstItem.SelText = def.ToString();
                                alstItem.SelId = Id;

                                txtDesign.Text = dataGridView1[7, r.Index].Value.ToString();                              
                                txtItemRemarks.Text = dataGridView1[21, r.Index].Value.ToString();
                                txtTrnasBaleNo.Text = dataGridView1[23, r.Index].Value.ToString();

                                txtPcs.Text = dataGridView1[28, r.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, r.Index].Value.ToString();
                                // Column 34 is the item rate here but the percent-and-symbol text
                                // in footer rows.
                                txtRate.Text = dataGridView1[34, r.Index].Value.ToString();

                                // Flag "E" marks an edit in progress;
                                // dataGridView1_UserDeletingRow refuses every deletion while it is
                                // set.
                                Flag = "E";

                            }
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// btnAdd is relabelled "Edit" before the row checks, so double-clicking a footer or other
        /// non-item row changes the caption without loading anything.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

        /// <summary>
        /// Same recalculation and display as dataGridView1_CurrentCellChanged, so totals refresh
        /// both on cell edits and on moving between cells.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    long intRows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, (int)intRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, (int)intRows - 1].Value.ToString();
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid raises this before removing the row; setting e.Cancel and making the row
        /// visible again keeps it. Deletion goes ahead only when Flag is not "E", the row's column
        /// 10 is "I", and the user confirms in Delete_RowFrom_ItemGridView. Footer and other rows
        /// are always kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                else
                {
                    long intRows = dataGridView1.Rows.Count;
                    string Stype = "";
                    // The row kind is read from e.Row, the row being deleted.
                    int intCurRows = e.Row.Index;
                    // A null column 10 in the deleted row throws into the catch, which does not
                    // set e.Cancel, so the row is then removed.
                    if (dataGridView1[10, intCurRows].Value.ToString() == "I")
                    {
                        // Stype only carries this check to the branch below; "T" stands for an
                        // item row here.
                        Stype = "T";                      
                    }

                    if (Stype == "T")
                    {
                        Delete_RowFrom_ItemGridView(sender, e);
                        // This log line runs after the dialog whatever the answer, and records the
                        // current cell's formatted text, which need not be the item name.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                }
                // The End entry is written only on the item-row path, since the other paths return
                // early.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        /// <summary>
        /// Confirms a deletion for dataGridView1_UserDeletingRow. On Yes it recalculates when
        /// blnGridChanged is set; this runs inside the deleting event, so the row is still in the
        /// grid during that calculation. On No it cancels the event and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult _Result = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (_Result)
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into column 0. Item rows at indices 0, 1 and 3, with a
        /// non-item row at 2, get 0, 1 and 3, so numbers start at 0, follow grid position and skip
        /// other rows.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rows = dataGridView1.Rows.Count;
                for (int i = 0; i < rows; i++)
                {
                    // A null column 10 throws here and leaves this row and all following rows
                    // unnumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Raised after the row is gone, so Fill_SequenceNo sees the shifted indices and renumbers
        /// the remaining items.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
    }
}
