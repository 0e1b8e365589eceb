/*
 * Moves the charge and tax lines of a jobwork purchase between ObjInvoice and the bottom rows of
 * dataGridView1, and drives the form's HSN lookup and its account combos. SetChargesPerc packs one
 * grid row into a five-field comma string, and ReversSetChargesPerc splits such a string back into
 * the same four cells. FillSetChargesAndTotal relies on ReversSetChargesPerc for each charge and
 * tax row. The HSN selection fills the GST percentage boxes from rate slabs. The three
 * SelectedIndexChanged handlers cascade from tax type to invoice type to sales account to invoice
 * number.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
       /// <summary>
       /// Builds "id,amount,percent,col2,operator" from one grid row, using columns 31, 5, 34 and
       /// 2, plus an operator split off the end of the column 34 text. For example, cells "12",
       /// 100, "18%" and "+" give "12,100,18,+,%". ReversSetChargesPerc reads this same field
       /// order, so the two methods must change together.
       /// </summary>
       private string SetChargesPerc(int intRow)
        {
            try
            {
                string strID = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                if (dataGridView1[5, intRow].Value == null)
                {
                    Amt = 0;
                }
                else
                {
                    Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblPerc;
                string strPerc;
                // A null percentage cell becomes empty text, which the final else branch turns
                // into 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerc = "";
                    dblPerc = 0;
                }
                else
                {
                    strPerc = dataGridView1[34, intRow].Value.ToString();
                }
                string Sign, strsign ;

                strsign = dataGridView1[2, intRow].Value.ToString();
                Sign = " ";
                dblPerc = 0;
                // With two or more characters, a trailing *, x, X, % or = becomes the operator and
                // the text before it is parsed, so "18%" gives 18 and "%". Other text is parsed
                // whole with operator "#", so "7.5" gives 7.5 and "#". A single character is
                // parsed as a number, so a lone "%" throws.
                if (strPerc.Length > 1)
                {
                    string strBy = strPerc.Substring(strPerc.Length - 1, 1);
                    if ((strBy == "*" | strBy == "x" | strBy == "X" | strBy == "%" | strBy == "="))
                    {
                        Sign = strBy;
                        dblPerc = Double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else
                    {
                        Sign = "#";
                        dblPerc = Double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    dblPerc = Double.Parse(strPerc);
                    Sign = "#";
                }
                else
                {
                    dblPerc = 0;
                    Sign = "#";
                }
                string temp = "";
                // Amount and percent use double's default text form, so 100.0 is written as "100".
                // No field may itself contain a comma, because the reverse split stops at each
                // comma.
                temp = strID + "," + Amt + "," + dblPerc + "," + strsign + "," + Sign;
                return temp;
            }
            catch (Exception ex)
            {
                // On any failure the message is shown and logged, and null is returned, so callers
                // get no string for that row.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

      /// <summary>
      /// Writes the saved invoice totals into the grid's last 33 rows, counting back from
      /// Rows.Count. Each band of five charge or tax rows is followed by a subtotal row, ending
      /// with the round-off row and the bill amount row. The grid must already have at least 33
      /// rows; otherwise the row index is negative and the catch below runs.
      /// </summary>
      private void FillSetChargesAndTotal()
        {
            try
            {                
                // The round-off flag drives the checkbox in column 0 of the round-off row. Only
                // "F" clears it; any other value, including empty, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true; 
                }

                // TotalAmt01 sits at Count-33, the topmost row this method touches. Subtotals use
                // only column 55.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row gets the account id in column 4 and the description in
                // column 3. The packed percentage string is then unpacked into columns 31, 5, 34
                // and 2, and the amount goes into column 55.
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // TotalAmt02 sits at Count-27, between charges 1 to 5 and the first tax band.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Taxes 1 to 5 fill rows Count-26 down to Count-22 in the same column layout as
                // the charge rows.
                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // TotalAmt03 at Count-21 closes the first tax band.
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges 6 to 10 fill rows Count-20 down to Count-16.
                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // TotalAmt04 sits at Count-15. Taxes 6 to 10 follow in rows Count-14 down to
                // Count-10.
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // TotalAmt05 sits at Count-9. Charges 11 to 15 follow in rows Count-8 down to
                // Count-4.
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // TotalAmt06 sits at Count-3, the last subtotal before round-off.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off row, Count-2, gets only an account and an amount. Its checkbox was
                // set at the start.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The final row holds the bill amount.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // A null invoice property stops the fill at that line. Rows already written keep
                // their new values, and later rows keep what they had.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a string made by SetChargesPerc and writes it back into row intRow. For
        /// "12,100,18,+,%", column 31 gets "12", column 5 gets "100", column 2 gets "+" and column
        /// 34 gets "18%". All five fields are parsed before any cell is written, so a malformed
        /// string leaves the row unchanged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string temp = "";
                temp = strPerc;
                // With fewer than four commas, IndexOf returns -1 at some step and Substring
                // throws. A null string throws here.
                string strID = temp.Substring(0, temp.IndexOf(','));

                // Drops the first field and its comma. For "12,100,18,+,%", length 13, this takes
                // 13-2-1=10 characters from index 3, giving "100,18,+,%".
                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - strID.Length - 1);
                string strDesc = temp.Substring(0, temp.IndexOf(','));
                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - strDesc.Length - 1);
                // The amount field must be numeric. Otherwise the catch runs before any cell is
                // touched.
                double dbl = Convert.ToDouble(strDesc);
                string strPerce = temp.Substring(0, temp.IndexOf(','));
                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - strPerce.Length - 1);
                string strsigns = temp.Substring(0, temp.IndexOf(','));
                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - strsigns.Length - 1);
                // The last field is everything after the fourth comma.
                string strsign = temp;

                dataGridView1[31, intRow].Value = strID;
                dataGridView1[5, intRow].Value = dbl.ToString();
                // This plain value is replaced just below, once the operator is known.
                dataGridView1[34, intRow].Value = strPerce;
                dataGridView1[2, intRow].Value = strsigns;
                // "#" marks a percentage with no operator, so column 34 shows just the number. Any
                // other operator is appended, as in "18" + "%" = "18%", which SetChargesPerc can
                // split again.
                if (strsign == "#")
                {

                    dataGridView1[34, intRow].Value = strPerce;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerce + strsign;
                }

            }
            catch (Exception ex)
            {
                // A failure here is shown and logged, and the grid row is left as it was if
                // parsing had not finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Places the HSN list offset from the gbWork group box, at 250 and 150 pixels, sized 420
        /// by 350, and gives it Program.MyCmp2.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Sets the GST percentage boxes from the HSN rate slab that contains the rate in txtRate.
        /// It uses CGST plus SGST for a blank or home state code, and IGST for any other state.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three start at "0", so the pair not chosen below stays "0". With no matching
                // slab, all three stay "0".
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                // A SelId of 0 or less means no HSN code is chosen, and only the reset applies.
                if (alstHSNCode.SelId > 0)
                {
                    bool blnStateFlag = true;
                    // blnStateFlag true means the party's state code differs from
                    // Program.oGlobal.StateCode.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnStateFlag = false;
                    }

                    DataTable dtHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSN, alstHSNCode.SelId);

                    for (int i = 0; i < dtHSN.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;

                        double tot = 0;
                        // A blank rate counts as 0, so it falls into a slab that starts at 0.
                        if (txtRate.Text != "")
                        {
                            tot = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        StartRate = double.Parse(dtHSN.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dtHSN.Rows[i]["HT_EndRate"].ToString());

                        // Bounds are inclusive. With slabs 0–1000 and 1000–0, a rate of 500
                        // matches the first slab and stops. A rate of 1500 fails the range test on
                        // both slabs and reaches the EndRate 0 case on the second.
                        if (StartRate <= tot && EndRate >= tot)
                        {
                            //CGST,SGST Or IGST Calculation
                            if (!blnStateFlag)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                            }
                            // The first slab whose range contains the rate wins and ends the
                            // search.
                            break;
                        }
                        else if (EndRate == 0)
                        {
                            //CGST,SGST Or IGST Calculation
                            if (!blnStateFlag)
                            {
                                // A slab with EndRate 0 is applied without stopping the loop. A
                                // later range match overrides it, and among several such slabs the
                                // last one wins.
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// A tax type change reloads the invoice types for that tax type.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Fill_CmbInvType1();
        }
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An invoice type change reloads the sales accounts for the current tax type and
            // invoice type.
            fill_comboSales1();
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change of sales account calls Get_InvNo.
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types for value 10 into cmbtaxtype, showing z_taxtype with Z_Id as the value.
        /// When no rows come back, the combo is left unchanged. Errors are ignored.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtbl = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtbl, 10);
                if (dtbl.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtbl;
                    // Preselects the entry whose Z_Id is 10.
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the selected tax type's Z_Id and binds the matching invoice types to cmbInvType.
        /// If no tax type is selected, the parse throws, the empty catch ends the method, and the
        /// combo keeps its old list.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtbl = new DataTable();
                int taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(taxtype, ref dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtbl;
                    // Preselects the invoice type whose Z_ID is 2.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Binds accounts for the selected tax type and invoice type to cmbSales, showing
        /// AM_AccName with AM_AccId as the value. It passes the purchase group and two account
        /// settings from Program.oGlobal along with "G". Both combos need a selected value, or the
        /// parse ends the method silently.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvType = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtbl = new DataTable();
                int tckLdgrvaluesss = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), taxtype, InvType, Program.oGlobal.GSTJobPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtbl;
                }
                // Always selects the first account, since tckLdgrvaluesss stays 0. When the query
                // finds no rows, the combo keeps its earlier list.
                cmbSales.SelectedIndex = tckLdgrvaluesss;

            }
            catch (Exception)
            {

            }
        }
    }
}
