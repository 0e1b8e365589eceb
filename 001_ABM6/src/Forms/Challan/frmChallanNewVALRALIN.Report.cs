/*
 * Moves invoice figures between the form's grid, its edit controls and the ObjChallan object, and
 * handles the grid's edit, delete and recalculation events. SetChargesAndTotal reads a fixed block
 * of 33 summary rows at the bottom of dataGridView1 into ObjChallan. For each charge and tax row
 * it calls SetChargesPerc, which packs that row's code, quantity, rate, group and operator into
 * one comma-separated string. Double-clicking a row marked "I" in column 10 loads it into the
 * controls through Fill_Controls_From_GridView and sets Flag to "E", which blocks row deletion
 * while it stays "E". Cell changes and confirmed deletions run InvoiceGridCalculate when
 * blnGridChanged is set, and after a deletion Fill_SequenceNo renumbers the rows and the grid text
 * boxes are cleared.
 */
namespace ABM_6.Forms.Challan
{
    using Weldano;
    using ObbeNix;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmChallanNewVALRALIN : Form
    {
        /// <summary>
        /// Copies the bottom block of the grid into ObjChallan by fixed offsets from Rows.Count.
        /// Offset 33 (0x21) gives TotalAmt01, 32 to 28 the first five charges, 27 TotalAmt02, 26 to
        /// 22 Tax01 to Tax05, 21 TotalAmt03, and so on down to offset 1, the BillAmt row. Column 3
        /// holds each description and column 35 (0x23) each amount. With 40 rows, TotalAmt01 comes
        /// from row 7 and BillAmt from row 39. With fewer than 33 rows the first index is negative
        /// and the catch runs.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Only some amount cells are checked for null and set to 0. An empty cell among
                // the unchecked ones throws, and the rest of the block is skipped, so every field
                // after it keeps its previous value.
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x21].Value == null)
                {
                    this.ObjChallan.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    this.ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                // Descriptions are read with ToString on the cell value, so a null description in
                // any summary row also stops the fill at that point.
                this.ObjChallan.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x20].Value.ToString();
                // If SetChargesPerc fails, it shows and logs its own message and returns null, so
                // the field is set to null and filling carries on with the next row.
                this.ObjChallan.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x20);
                this.ObjChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x20].Value.ToString());
                this.ObjChallan.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1f].Value.ToString();
                this.ObjChallan.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1f);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1f].Value == null)
                {
                    this.ObjChallan.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1f].Value.ToString());
                }
                this.ObjChallan.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjChallan.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    this.ObjChallan.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 30].Value.ToString());
                }
                this.ObjChallan.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1d].Value.ToString();
                this.ObjChallan.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1d);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1d].Value == null)
                {
                    this.ObjChallan.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1d].Value.ToString());
                }
                this.ObjChallan.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1c].Value.ToString();
                this.ObjChallan.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1c);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1c].Value == null)
                {
                    this.ObjChallan.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1c].Value.ToString());
                }
                // Offset 27 is a subtotal row between the first five charges and the first five
                // taxes. Its amount is converted without a null check.
                this.ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1b].Value.ToString());
                this.ObjChallan.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x1a].Value.ToString();
                this.ObjChallan.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x1a);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1a].Value == null)
                {
                    this.ObjChallan.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x1a].Value.ToString());
                }
                this.ObjChallan.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x19].Value.ToString();
                this.ObjChallan.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x19);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x19].Value == null)
                {
                    this.ObjChallan.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x19].Value.ToString());
                }
                this.ObjChallan.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x18].Value.ToString();
                this.ObjChallan.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x18);
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x18].Value == null)
                {
                    this.ObjChallan.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    this.ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x18].Value.ToString());
                }
                this.ObjChallan.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x17].Value.ToString();
                this.ObjChallan.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x17);
                // From Tax04 down to BillAmt, every amount is converted without a null check.
                this.ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x17].Value.ToString());
                this.ObjChallan.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x16].Value.ToString();
                this.ObjChallan.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x16);
                this.ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x16].Value.ToString());
                this.ObjChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x15].Value.ToString());
                this.ObjChallan.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                this.ObjChallan.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                this.ObjChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 20].Value.ToString());
                this.ObjChallan.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x13].Value.ToString();
                this.ObjChallan.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x13);
                this.ObjChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x13].Value.ToString());
                this.ObjChallan.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x12].Value.ToString();
                this.ObjChallan.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x12);
                this.ObjChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x12].Value.ToString());
                this.ObjChallan.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x11].Value.ToString();
                this.ObjChallan.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x11);
                this.ObjChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x11].Value.ToString());
                this.ObjChallan.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 0x10].Value.ToString();
                this.ObjChallan.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 0x10);
                this.ObjChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x10].Value.ToString());
                this.ObjChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 15].Value.ToString());
                this.ObjChallan.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                this.ObjChallan.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                this.ObjChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 14].Value.ToString());
                this.ObjChallan.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjChallan.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                this.ObjChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 13].Value.ToString());
                this.ObjChallan.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjChallan.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                this.ObjChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 12].Value.ToString());
                this.ObjChallan.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjChallan.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                this.ObjChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 11].Value.ToString());
                this.ObjChallan.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjChallan.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                this.ObjChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 10].Value.ToString());
                this.ObjChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 9].Value.ToString());
                this.ObjChallan.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                this.ObjChallan.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                this.ObjChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 8].Value.ToString());
                this.ObjChallan.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjChallan.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                this.ObjChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 7].Value.ToString());
                this.ObjChallan.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjChallan.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                this.ObjChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 6].Value.ToString());
                this.ObjChallan.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjChallan.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                this.ObjChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 5].Value.ToString());
                this.ObjChallan.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjChallan.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                this.ObjChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 4].Value.ToString());
                this.ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 3].Value.ToString());
                // The last two rows give the round-off and the final bill amount, read from column
                // 35 like the totals above them.
                this.ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 2].Value.ToString());
                this.ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception exception)
            {
                // The message names the form and the running method, is shown to the user and is
                // written to the exception log. The exception is not rethrown, so the caller
                // carries on as if the method had returned normally.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the string "code,quantity,rate,group,operator" for one grid row from columns 31
        /// (0x1f), 5, 34 (0x22) and 2. For example, a row with code A, column 5 value 2, rate text
        /// 18% and group 4 returns "A,2,18,4,%". Any failure is shown and logged, and null is
        /// returned; examples are a null code or group cell, or a rate or quantity that does not
        /// parse.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            double num;
            string str;
            try
            {
                string columnCode = this.dataGridView1[0x1f, intRow].Value.ToString();
                // An empty column 5 counts as 0. A value that does not convert to a number throws,
                // which leads to the null result.
                if (this.dataGridView1[5, intRow].Value == null)
                {
                    num = 0.0;
                }
                else
                {
                    num = Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                }
                double rate;
                string rateText;
                // A null rate cell becomes empty text, which later takes the zero-rate branch.
                if (this.dataGridView1[0x22, intRow].Value == null)
                {
                    rateText = "";
                    rate = 0.0;
                }
                else
                {
                    rateText = this.dataGridView1[0x22, intRow].Value.ToString();
                }
                string operatorSymbol;
                string groupId = this.dataGridView1[2, intRow].Value.ToString();
                operatorSymbol = " ";
                rate = 0.0;
                // A rate text of two or more characters may end in *, x, X, % or =. That last
                // character becomes the operator and the rest is parsed as the rate, so "18%"
                // gives rate 18 with operator % and "3x" gives 3 with x. Without such an ending,
                // the whole text is parsed and the operator is #, so "250" gives 250 with #.
                if (rateText.Length > 1)
                {
                    string lastChar = rateText.Substring(rateText.Length - 1, 1);
                    if ((((lastChar != "*") && (lastChar != "x")) && (lastChar != "X")) && ((lastChar != "%") && (lastChar != "=")))
                    {
                        operatorSymbol = "#";
                        rate = double.Parse(rateText.ToString());
                    }
                    else
                    {
                        operatorSymbol = lastChar;
                        rate = double.Parse(rateText.Substring(0, rateText.Length - 1));
                    }
                }
                else if (rateText.Length == 1)
                {
                    rate = double.Parse(rateText);
                    operatorSymbol = "#";
                }
                else
                {
                    rate = 0.0;
                    operatorSymbol = "#";
                }
                // The numbers are turned into text using the invariant culture, so the decimal
                // separator is always a point and adds no commas to the comma-separated result.
                string result = columnCode + ',' + num.ToString(CultureInfo.InvariantCulture) + ',' + rate.ToString(CultureInfo.InvariantCulture) + ',' + groupId + ',' + operatorSymbol;
                return result;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                str = null;
            }
            return str;
        }

        /// <summary>
        /// Asks for confirmation. Answering No leaves the form open, and Yes closes it whatever
        /// SaveFlag holds.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                if ((this.SaveFlag == "Edit") || (this.SaveFlag == "View"))
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Each edit of txtInvNo looks up the invoice number for the typed value through
        /// ObjChallanDL and copies the result into both txtInvoiceNo and txtBaleNo. Empty text is
        /// treated as 0. Text that is not an integer throws, so the error box appears on that
        /// keystroke and the three boxes keep their old text.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int num = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    num = Convert.ToInt32(this.txtInvNo.Text);
                }
                this.txtInvoiceNo.Text = this.ObjChallanDL.GetInvoiceNumber((long)num);
                this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();
                // The challan number shows the parsed integer, so leading zeros are dropped: "007"
                // becomes "7".
                this.txtChallanNo.Text = num.ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs only while blnGridChanged is true. InvoiceGridCalculate is run on the grid, passed
        /// by reference with "F". Then the last row's column 28 (0x1c) is copied into txtP and its
        /// column 35 (0x23) into txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int index = this.dataGridView1.Rows.Count;
                    // The last row is found as Rows.Count - 1, so an empty grid gives index -1 and
                    // the catch reports it.
                    this.txtP.Text = this.dataGridView1[0x1c, index - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, index - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the item controls and the alstItem selection so it can be
        /// edited. A row is loaded only when column 10 is "I" and column 1 does not contain T. Any
        /// other row leaves the controls and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                // Column 10 is tested for null before use, but column 1 is not, so a null in
                // column 1 throws here and the catch runs.
                if (((this.dataGridView1[10, currentRow.Index].Value != null) && (this.dataGridView1[10, currentRow.Index].Value.ToString() != "")) && !this.dataGridView1[1, currentRow.Index].Value.ToString().Contains<char>('T'))
                {
                    if (this.dataGridView1[10, currentRow.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the index of the loaded row, and GrpId the group id from
                        // column 2. Column 2 must hold an integer, or int.Parse throws.
                        this.IntRow = currentRow.Index;
                        this.GrpId = int.Parse(this.dataGridView1[2, currentRow.Index].Value.ToString());
                        string str = this.dataGridView1[3, currentRow.Index].Value.ToString();
                        this.cmbGroup.Text = str.ToString();
                        this.alstItem.SelGroup = str.ToString();
                        this.alstItem.SelGroupId = this.GrpId;
                        // Column 4 becomes alstItem.SelId and column 5 its SelText. Column 4 must
                        // parse as an integer.
                        int selId = int.Parse(this.dataGridView1[4, currentRow.Index].Value.ToString());
                        string text = this.dataGridView1[5, currentRow.Index].Value.ToString();
                        this.alstItem.SelText = text.ToString();
                        this.alstItem.SelId = selId;
                        // The cells in columns 6, 7, 8, 9, 11 and 14 are copied only when
                        // non-empty, so an empty cell leaves the matching control's existing text
                        // in place.
                        if ((this.dataGridView1[6, currentRow.Index].Value != null) && (this.dataGridView1[6, currentRow.Index].Value.ToString() != ""))
                        {
                            this.txtCategory.Text = this.dataGridView1[6, currentRow.Index].Value.ToString();
                        }
                        if ((this.dataGridView1[7, currentRow.Index].Value != null) && (this.dataGridView1[7, currentRow.Index].Value.ToString() != ""))
                        {
                            this.cmbGodwon.Text = this.dataGridView1[7, currentRow.Index].Value.ToString();
                        }
                        // Fill_ListBox runs after the godown text is set and before lstCaseNo.Text
                        // is assigned. The case number is therefore applied after whatever
                        // Fill_ListBox loads.
                        this.Fill_ListBox();
                        if ((this.dataGridView1[8, currentRow.Index].Value != null) && (this.dataGridView1[8, currentRow.Index].Value.ToString() != ""))
                        {
                            this.lstCaseNo.Text = this.dataGridView1[8, currentRow.Index].Value.ToString();
                        }
                        if ((this.dataGridView1[9, currentRow.Index].Value != null) && (this.dataGridView1[9, currentRow.Index].Value.ToString() != ""))
                        {
                            this.txtRollNo.Text = this.dataGridView1[9, currentRow.Index].Value.ToString();
                        }
                        if ((this.dataGridView1[11, currentRow.Index].Value != null) && (this.dataGridView1[11, currentRow.Index].Value.ToString() != ""))
                        {
                            this.txtBox.Text = this.dataGridView1[11, currentRow.Index].Value.ToString();
                        }
                        if ((this.dataGridView1[14, currentRow.Index].Value != null) && (this.dataGridView1[14, currentRow.Index].Value.ToString() != ""))
                        {
                            this.cmbUnit.Text = this.dataGridView1[14, currentRow.Index].Value.ToString();
                        }
                        // Columns 29 (0x1d) and 34 (0x22) are read without a null check. A null in
                        // either throws before Flag is set.
                        this.txtMeterQty.Text = this.dataGridView1[0x1d, currentRow.Index].Value.ToString();
                        this.txtRate.Text = this.dataGridView1[0x22, currentRow.Index].Value.ToString();
                        // Flag becomes "E" only when every step above has succeeded. The
                        // double-click and row-deleting handlers test this value.
                        this.Flag = "E";
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The meter quantity is set to "0" first. The button reads Edit only once a row
                // has been loaded and Flag is set.
                this.txtMeterQty.Text = "0";
                this.Fill_Controls_From_GridView();
                // Flag is not reset in this handler. An "E" left from an earlier load therefore
                // also sets the Edit caption, even when this load changed nothing.
                if (this.Flag == "E")
                {
                    this.btnAdd.Text = "Edit";
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
        /// Repeats the steps of dataGridView1_CurrentCellChanged, so both changing a cell value and
        /// moving to another cell refresh txtP and txtTotal while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int index = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[0x1c, index - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[0x23, index - 1].Value.ToString();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes the row. While Flag is "E" the deletion is cancelled.
        /// Otherwise only rows whose column 10 is "I" go on to the confirmation in
        /// Delete_RowFrom_ItemGridView, and every other row is kept without a message.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting Cancel keeps the row in the grid, and making it visible again keeps
                    // it on screen.
                    e.Cancel = true;
                    e.Row.Visible = true;
                }
                else
                {
                    string str = "";
                    // Checks the row being deleted, which can differ from the row of the current
                    // cell if the user selected another row before pressing Delete.
                    int rowIndex = e.Row.Index;
                    // A null in column 10 of this row throws here and the catch shows the error.
                    // Cancel is still false at that point, so the grid goes ahead with the
                    // deletion.
                    if (this.dataGridView1[10, rowIndex].Value.ToString() == "I")
                    {
                        str = "T";
                    }
                    if (str == "T")
                    {
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                        this.Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                    }
                    // The end entry is logged only after the confirmation path. Both cancelled
                    // paths finish without it.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        /// <summary>
        /// Asks the user to confirm the deletion. No cancels it and keeps the row visible. Yes lets
        /// the grid delete the row and, when blnGridChanged is true, runs InvoiceGridCalculate and
        /// sets DeleteFlag to "T". This recalculation happens while the row is still in the grid,
        /// before UserDeletedRow fires.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                    case DialogResult.Yes:
                        if (this.blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                            this.DeleteFlag = "T";
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes each row's own zero-based index into column 0, but only for rows whose column 10
        /// is "I". Other rows keep whatever column 0 holds, so the numbers skip them: with "I" rows
        /// at indexes 0, 1 and 3, the numbers are 0, 1 and 3. A null in column 10 stops the loop at
        /// that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long num = this.dataGridView1.Rows.Count;
                for (int i = 0; i < num; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row. The rows are renumbered, TextboxFalg is set to
        /// "Y" and the grid text boxes are cleared.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                this.Fill_SequenceNo();
                this.TextboxFalg = "Y";
                // txtTotal_TextChanged is called directly only when the total already reads "0",
                // and it is passed this event's sender and arguments.
                if (this.txtTotal.Text == "0")
                {
                    this.txtTotal_TextChanged(sender, e);
                }
                this.Clear_GridTextBoxes();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
