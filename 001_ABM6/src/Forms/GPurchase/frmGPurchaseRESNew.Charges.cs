/*
 * Loads a saved invoice's charge, tax and total figures into the bottom rows of the purchase grid,
 * and recalculates the GST figures for the item being entered. FillSetChargesAndTotal writes each
 * bottom row by its distance from the end of dataGridView1, and ReversSetChargesPerc unpacks a
 * comma-joined setting string into that row's code, percent, label and GL cells. GST_Fuction turns
 * pieces or metres times rate into a taxable amount and a per-unit rate in txtRate1, then calls
 * alstHSNCode_SelIndexChanged, which picks the HSN rate slab for that per-unit rate and fills the
 * CGST, SGST and IGST percent boxes before the tax amounts are worked out. The key-press handlers
 * limit what can be typed into the discount and GST percent boxes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Reflection;
using ExpandableGridView;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : Form 
    {
        #region Set Charges and Bottom Chrges
        /// <summary>
        /// Fills the fixed block of 33 rows at the end of dataGridView1 from ObjInvoice, so the
        /// grid must already hold at least 33 rows. Counting back from the end, the rows are: first
        /// total, charges 1 to 5, second total, taxes 1 to 5, third total, charges 6 to 10, fourth
        /// total, taxes 6 to 10, fifth total, charges 11 to 15, sixth total, round-off, bill
        /// amount. For example, with 40 rows the first total lands in row 7 and the bill amount in
        /// row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The round-off row (second from the end) is counted in the total only when the
                // invoice's round flag is exactly "F". Any other value, including an empty one,
                // marks it as ignored.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    this.dataGridView1[(int)EnumDGVP.IgnoreInTotal, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    this.dataGridView1[(int)EnumDGVP.IgnoreInTotal, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Each charge or tax row gets its description first, then its Perc, ActCode, Desc2
                // and GLCode cells from the packed setting string, and finally its amount.
                // Subtotal rows receive only an amount. If ReversSetChargesPerc fails on one row,
                // it reports the error itself and the loop of assignments here carries on.
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows sit between each group of five, at offsets 33, 27, 21, 15, 9 and 3
                // from the end. Inserting or removing a bottom row shifts every offset in this
                // method.
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Desc1, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off and bill amount take the last two rows. Any row added below the
                // bill row would leave the bill amount one row too high.
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[(int)EnumDGVP.Total, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Any exception, such as a grid with fewer than 33 rows or a null invoice field,
                // is shown to the user and logged in the form "Err ~ form ~ method() : message
                // Source : source". The rows written before the failure keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Expects strPerc in the form "code,percent,label,gl,suffix", with at least four commas.
        /// The suffix is everything after the fourth comma, so it may itself contain commas. For
        /// example, "A1,5,Freight ,G10,%" writes ActCode "A1", Perc "5", GLCode "G10" and Desc2
        /// "Freight %".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPerc1 = "";


                strPerc1 = strPerc;

                // Each step takes the text up to the next comma, then keeps the remainder after
                // it. The length argument, current length minus the taken part minus one, equals
                // the characters left after that comma. When a comma is missing, IndexOf returns
                // -1 and Substring throws, which the catch reports.
                string code = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - code.Length - 1);
                string perc = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - perc.Length - 1);
                // The percent must parse as a number under the current culture, or a
                // FormatException is raised. All parsing finishes before any cell is written, so a
                // malformed string leaves the row's cells unchanged.
                double dblPerc = Convert.ToDouble(perc);
                string btnltext = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - btnltext.Length - 1);
                string desc = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - desc.Length - 1);
                // The suffix "#" means no suffix is shown. Any other text, including an empty
                // suffix after a trailing comma, is appended to the label in Desc2.
                string percent = strPerc1;

                this.dataGridView1[(int)EnumDGVP.ActCode, intRow].Value = code;
                // The percent goes back through double, so "5.00" is shown as "5".
                this.dataGridView1[(int)EnumDGVP.Perc, intRow].Value = dblPerc.ToString();

                this.dataGridView1[(int)EnumDGVP.Desc2, intRow].Value = btnltext;
                this.dataGridView1[(int)EnumDGVP.GLCode, intRow].Value = desc;

                if (percent == "#")
                {
                    this.dataGridView1[(int)EnumDGVP.Desc2, intRow].Value = btnltext;
                }
                else
                {
                    this.dataGridView1[(int)EnumDGVP.Desc2, intRow].Value = btnltext + percent;
                }
            }

            catch (Exception ex)
            {
                // Errors from a malformed setting string are shown and logged here. The caller
                // then continues with the next row.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region  HSN Code calculation

        /// <summary>
        /// Sets where the HSN code pick list opens, offset 250 right and 150 down from the gbWork
        /// group box, and its 420 by 350 size. It also passes the company context the list uses for
        /// its data.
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
        /// Looks up the GST slabs of the selected HSN code and copies the percentages of the slab
        /// that matches the per-unit rate in txtRate1 into the three percent boxes. It does nothing
        /// when no code is selected (SelId of 0 or less).
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    bool IsCheckOutSide = true;
                    // A blank party state code, or one equal to the company's own state code, is
                    // treated as within the state, so CGST and SGST are filled and IGST is set to
                    // 0. Any other state code fills IGST only and zeroes CGST and SGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IsCheckOutSide = false;
                    }
                    DataTable dt = new DataTable();
                    // Each row is one rate slab with start and end rates and a CGST, SGST and IGST
                    // percentage, plus an Export variant of each. When chkIsIGST is checked, the
                    // Export columns are read instead.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double startrt = 0;
                        double endrt = 0;
                        double rt = 0;
                        // A blank txtRate1 gives a rate of 0, so only a slab starting at 0 or
                        // below can match.
                        if (txtRate1.Text != "")
                        {
                            rt = Convert.ToDouble(txtRate1.Text.ToString());
                        }

                        startrt = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        // A slab value that is empty or not numeric makes double.Parse throw. The
                        // catch below discards that exception silently and leaves the boxes as
                        // this loop last set them.
                        endrt = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());

                        // Both bounds are inclusive. For example, slabs 0 to 1000 and 1000 to 5000
                        // both contain a rate of 1000, and the earlier row in the table wins
                        // because of the break.
                        if (startrt <= rt && endrt >= rt)
                        {
                            if (!IsCheckOutSide)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                }
                                else
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                }
                            }
                            // The first slab that contains the rate ends the search, so later rows
                            // cannot override it.
                            break;
                        }
                        // A slab with an end rate of 0 is treated as open-ended and is applied
                        // whatever its start rate. The loop does not stop there, so a later
                        // matching slab still replaces it. For example, with slabs 0 to 1000 and
                        // 1000.01 to 0, a rate of 1500 fails the first slab's range test and takes
                        // the second slab through this branch.
                        if(endrt == 0)
                        {
                            if (!IsCheckOutSide)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                                
                            }
                        }                        
                    }
                    
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region  Keypress Event

        /// <summary>
        /// Allows digits and backspace (char 8), plus '.', '=' and '%' depending on what the box
        /// already contains. Every other key is blocked, including control characters such as
        /// Ctrl+V. The checks look at the whole current text, not at the caret position.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The '.' test comes first, so once a dot is present a second dot is refused but '='
            // and '%' are still accepted, even if one of them is already in the text.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // When the text has '=' and no '.', a dot is still allowed, but a further '=' or a
                // '%' is not.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                // When the text has '%' and neither '.' nor '=', a dot is allowed, but '=' and a
                // further '%' are not.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

            else
            {
                // Empty or digits-only text accepts any one of '.', '=' or '%' as the next marker.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The shared KeyPressValidation decides which keys the CGST box accepts, and it
            // receives the control by reference. The SGST and IGST boxes below use it the same
            // way.
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
        #endregion

        #region  GST and Total Calculation
        /// <summary>
        /// Each change to the rate text recomputes the whole GST block, so every keystroke
        /// refreshes the taxable amount, the slab percentages and the net amount.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Computes the taxable amount, the per-unit rate, the three GST amounts, the total GST and
        /// the net amount, and writes each to its text box. For example, with the unit set to
        /// metres, 10 metres at 105 gives a taxable amount of 1050 and a txtRate1 of 105. A 2.5
        /// plus 2.5 slab then gives 26.25 each, a total GST of 52.5 and a net amount of 1102.5.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double pcs = 0;
                double mtr = 0;
                double rate = 0;
                double tot = 0;
                double totTax = 0;
                double cgstper = 0;
                double sgstper = 0;
                double igstper = 0;
                double ctax = 0;
                double stax = 0;
                double itax = 0;

                // A blank quantity or rate counts as 0. Text that is not numeric makes
                // double.Parse throw, and the catch reports it with nothing after that point
                // recalculated.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtmtrs.Text.ToString().Trim() != "")
                {
                    mtr = double.Parse(txtmtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }

                // For items in the configured GST charges group, both quantities are forced to 1,
                // so the taxable amount equals the rate entered.
                if (alstItem.SelGroupId.ToString() == Program.oGlobal.GSTChargesGroup.ToString())
                {
                    pcs = 1;
                    mtr = 1;
                }

                // Only the exact combo text "PCS" multiplies by pieces. Any other text, including
                // an empty combo, multiplies by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    tot = rate * pcs;
                }
                else
                {
                    tot = rate * mtr;
                }
                // Amounts are rounded to 2 places with midpoint away from zero, so 10.125 becomes
                // 10.13.
                tot = Math.Round(tot, 2, MidpointRounding.AwayFromZero);

                totTax = tot;

                txtTaxableAmt.Text = totTax.ToString();
                // txtRate1 is updated only when both the taxable amount and the chosen quantity
                // are above 0. Otherwise it keeps its previous value, and that old value then
                // drives the slab lookup.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (totTax > 0 && pcs > 0)
                    {
                        double DisRate = totTax / pcs;
                        // This rounding uses Math.Round's default midpoint-to-even rule, unlike
                        // the amounts, so 2.125 becomes 2.12 here.
                        DisRate = Math.Round(DisRate, 2);
                        txtRate1.Text = DisRate.ToString();
                    }

                }
                else
                {
                    if (totTax > 0 && mtr > 0)
                    {
                        double DisRate = totTax / mtr;
                        DisRate = Math.Round(DisRate, 2);
                        txtRate1.Text = DisRate.ToString();
                    }

                }

                // This call must come after txtRate1 is set and before the percent boxes are read.
                // The slab is chosen from the per-unit rate, and the percentages it fills in are
                // what the tax amounts below are based on.
                alstHSNCode_SelIndexChanged();

                // A blank percent box counts as 0%, which is how the GST types the slab lookup
                // zeroed, or never filled, contribute nothing.
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstper = double.Parse(txtcgstper.Text.ToString());
                }
                // Each tax is a percentage of the same taxable amount, rounded on its own, so the
                // total GST is the sum of three already-rounded figures.
                ctax = totTax * cgstper / 100;
                ctax = Math.Round(ctax, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = ctax.ToString();
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstper = double.Parse(txtsgstper.Text.ToString());
                }
                stax = totTax * sgstper / 100;
                stax = Math.Round(stax, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = stax.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstper = double.Parse(txtIgstPer.Text.ToString());
                }

                itax = totTax * igstper / 100;
                itax = Math.Round(itax, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = itax.ToString();

                // The net amount is the taxable amount plus all three taxes. No discount is
                // applied in this calculation.
                double totalgst = ctax + stax + itax;
                txtTotalGST.Text = totalgst.ToString();
                double nettot = totTax + totalgst;
                txtNetAmt.Text = nettot.ToString();

            }
            catch (Exception ex)
            {
                // A parse failure or any other error is shown to the user and logged. The boxes
                // written before the failure keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
