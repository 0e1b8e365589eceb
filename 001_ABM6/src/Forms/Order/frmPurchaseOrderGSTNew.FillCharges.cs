/*
 * Copies a saved invoice's charge, tax and total figures back into a fixed block of summary rows
 * at the end of dataGridView1. It splits each stored comma-packed percentage string into separate
 * grid cells. It picks GST percentages for the selected HSN code from that code's rate slabs and
 * sums the CGST, SGST and IGST amount boxes into total GST and net amount. It also opens a keyword
 * picker dialog from three text boxes. Several event handlers rerun GST_Fuction and
 * GST_Fuction_Grid whenever an input that affects GST changes. Summary rows are addressed from the
 * end of the grid, so the grid must already have its 33 summary rows when the invoice is loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM_6.MDI;
namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {
        #region --GSTFormulas--
        /// <summary>
        /// Fills the last 33 grid rows from ObjInvoice, counting back from Rows.Count: -33 total 1,
        /// -32..-28 charges 1–5, -27 total 2, -26..-22 taxes 1–5, -21 total 3, -20..-16 charges
        /// 6–10, -15 total 4, -14..-10 taxes 6–10, -9 total 5, -8..-4 charges 11–15, -3 total 6, -2
        /// round-off, -1 bill amount. Column 3 holds the description and column 55 the amount.
        /// ReversSetChargesPerc fills columns 2, 5, 31 and 34. With 40 rows, total 1 lands on row 7
        /// and the bill amount on row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Any exception here, such as fewer than 33 rows (negative index), stops the fill at
            // that point, so the rows after it keep their old values.
            try
            {
                // Column 0 of the round-off row receives the rounding flag. Only the exact string
                // "F" clears it; any other value, including an empty string, sets it to true.
                if (this.ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = false;
                }
                else
                {
                    dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = true;
                }

                // The first total row has only an amount. Total rows have no description or
                // percentage cells written.
                dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own exceptions. A malformed percentage string
                // shows a message for that row, but this method carries on filling the remaining
                // rows.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32),this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31),this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30),this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29),this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28),this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The next subtotal row after charges 1–5. The same pattern of five entries plus
                // one total repeats down the block.
                dataGridView1[55, (dataGridView1.Rows.Count - 27)].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows use the same three-step write as charge rows: description, decoded
                // percentage, then amount.
                dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26),this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25),this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24),this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23),this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 23)].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22),this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 22)].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 21)].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20),this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 20)].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19),this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 19)].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18),this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 18)].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17),this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 17)].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16),this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 16)].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 15)].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6–10 are read through properties whose names start with lower-case "tax"
                // for the description but upper-case "Tax" for the percentage and amount.
                dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14),this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 14)].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13),this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 13)].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12),this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 12)].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11),this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 11)].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10),this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 10)].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 9)].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8),this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 8)].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7),this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 7)].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6),this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 6)].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5),this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 5)].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4),this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, (dataGridView1.Rows.Count - 4)].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count - 3)].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off amount goes in column 55 of the same row whose column 0 got the
                // rounding flag above.
                dataGridView1[55, (dataGridView1.Rows.Count - 2)].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always occupies the very last grid row.
                dataGridView1[55, (dataGridView1.Rows.Count - 1)].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ <form name> ~ <method name>() : <exception message>
                // Source : <source>". It is stored in LogMessage, shown to the user, then written
                // to the exception log, in that order.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Decodes a packed string of the form id,groupPerc,perc,separateBy,minMax into row intRow.
        /// Everything after the fourth comma is kept whole as minMax. Example "7,18.50,9,X,#":
        /// column 31 gets "7", column 5 "18.5", column 2 "X", and column 34 "9". With
        /// "7,18.50,9,X,&gt;100" column 34 becomes "9&gt;100".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string s = "";
                s = strPerc;
                // Each step takes the text before the next comma, then keeps the rest. The length
                // s.Length - field.Length - 1 is exactly what follows that comma. Tracing
                // "7,18.50,9,X,#" (length 13): strId "7", then Substring(2, 11) gives
                // "18.50,9,X,#".
                string strId = s.Substring(0, s.IndexOf(','));
                s = s.Substring((s.IndexOf(',') + 1), s.Length - strId.Length - 1);

                // A string with fewer than four commas makes IndexOf return -1 at one of these
                // steps. Substring then throws and is caught below.
                string strGroupPerc = s.Substring(0, s.IndexOf(','));
                s = s.Substring((s.IndexOf(',') + 1), s.Length - strGroupPerc.Length - 1);
                // The group percentage is parsed with the current culture. Because every parse
                // happens before the first grid write, a failure anywhere leaves the whole row
                // unchanged.
                double dblGroupPerc = Convert.ToDouble(strGroupPerc);

                string strPerce = s.Substring(0, s.IndexOf(','));
                s = s.Substring((s.IndexOf(',') + 1), s.Length - strPerce.Length - 1);

                string strMinMax;
                string strSeparateBy = s.Substring(0, s.IndexOf(','));
                s = s.Substring((s.IndexOf(',') + 1), s.Length - strSeparateBy.Length - 1);
                strMinMax = s;

                dataGridView1[31, intRow].Value = strId;
                // Round-tripping through double normalises the text, so "18.50" is shown as
                // "18.5".
                dataGridView1[5, intRow].Value = dblGroupPerc.ToString();
                // This value is always replaced by the branch below. Column 34 ends up either as
                // perc alone or as perc with minMax appended.
                dataGridView1[34, intRow].Value = strPerce;
                dataGridView1[2, intRow].Value = strSeparateBy;
                // "#" marks an empty min/max part. Any other remainder, even an empty one after a
                // trailing comma, is appended to the percentage.
                if (strMinMax == "#")
                {
                    dataGridView1[34, intRow].Value = strPerce;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerce + strMinMax;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        #region --alstHSNCode--
        /// <summary>
        /// Positions the HSN code list 250 px right and 150 px below the gbWork group box at 420 by
        /// 350. It attaches Program.MyCmp2 as the list's company object.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = this.gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = this.gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }
        /// <summary>
        /// Resets the three GST percentage boxes to "0" and then, for a selected HSN code (SelId
        /// &gt; 0), loads its slab rows. It applies the first slab whose start ≤ rate ≤ end and
        /// stops there. A slab with end rate 0 acts as an open-ended fallback; it is applied, but
        /// the scan continues, so a later matching slab overrides it. Example at rate 1200 with
        /// slabs [0–1000] and [1001–0]: the first slab does not match, and the second is applied
        /// through the end-rate-0 rule.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    // bFlag false means CGST plus SGST; true means IGST. A blank party state code
                    // is treated the same as the company's own state.
                    bool bFlag = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        bFlag = false;
                    else
                        bFlag = true;
                    DataTable dtblHSNTran = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtblHSNTran, alstHSNCode.SelId);
                    for (int i = 0; i < dtblHSNTran.Rows.Count; i++)
                    {
                        double dblStartRate = 0;
                        double dblEndRate = 0;
                        double dblRate = 0;
                        // An empty rate counts as 0. Non-numeric rate text throws, and the empty
                        // catch below swallows it silently, leaving all three boxes at "0".
                        if (txtRate.Text != "")
                        {
                            dblRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        dblStartRate = double.Parse(dtblHSNTran.Rows[i]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dtblHSNTran.Rows[i]["HT_EndRate"].ToString());
                        // On a match only the relevant boxes are written. The others keep the "0"
                        // set at the top, so CGST/SGST and IGST are never both non-zero from one
                        // selection.
                        if (dblStartRate <= dblRate && dblEndRate >= dblRate)
                        {
                            if (bFlag == false)
                            {
                                txtcgstper.Text = dtblHSNTran.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtblHSNTran.Rows[i]["HT_SGST"].ToString();
                            
                            }
                            else
                            {
                                txtIgstPer.Text = dtblHSNTran.Rows[i]["HT_IGST"].ToString();
                            }

                            break;
                        }
                        // This is reached only when the range test failed, because a match breaks
                        // out of the loop. With start 0, end 0 and rate 0, the range test itself
                        // matches first.
                        if (dblEndRate == 0)
                        {
                            if (bFlag == false)
                            {
                                txtcgstper.Text = dtblHSNTran.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtblHSNTran.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtblHSNTran.Rows[i]["HT_IGST"].ToString();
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
        /// The slab lookup runs before GST_Fuction, so GST_Fuction sees the percentages for the new
        /// rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
       
        #endregion

        /// <summary>
        /// A change of registration type reruns both GST calculations, first GST_Fuction and then
        /// GST_Fuction_Grid.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Empty text is looked up as invoice number 0. The formatted number returned by
        /// GetInvoiceNumber replaces the contents of txtInvoiceNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int inNo = 0;
            if (txtInvNo.Text.Length > 0)
                inNo = Convert.ToInt32(txtInvNo.Text);
            txtInvoiceNo.Text = this.ObjOrderDL.GetInvoiceNumber(inNo);
        }
        /// <summary>
        /// Blank amount boxes count as 0. Total GST is CGST + SGST + IGST, and net is taxable
        /// amount + total GST. Example: CGST 90, SGST 90, IGST blank, taxable 1000 gives total GST
        /// 180 and net 1180. A non-numeric box throws, and the catch shows and logs the error,
        /// leaving both result boxes unchanged.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblcgst = 0;
                double dblsgst = 0;
                double dblIgst = 0;
                double dblGstAmt = 0;
                double dblGrandAmt = 0;
                double dblAmt = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    dblcgst = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    dblsgst = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    dblIgst = double.Parse(txtigstAmt.Text.ToString());
                }
                dblGstAmt = dblcgst + dblsgst + dblIgst;
                txtTotalGST.Text = dblGstAmt.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    dblAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                dblGrandAmt = dblAmt + dblGstAmt;
                txtNetAmt.Text = dblGrandAmt.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each list's Enter handler overwrites the shared Program.FormTypeFlag ("S", "B", "I",
        /// "HC"), so the flag reflects whichever of these lists last gained focus.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggling reverse charge recalculates GST for both the form fields and the grid.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Suppresses a grid data error only when the cell's current Value is null and the
        /// exception message equals one of three exact texts. Every other error keeps the default
        /// ThrowException setting.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                // The value is read fresh from the row and column named in the event arguments. A
                // non-null value lets the error through even when the message matches.
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            // This check also runs after the first branch, but its message text differs from both
            // earlier ones, so at most one of the three branches can match.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Opens a modal keyword picker for keyword list 53 on any key press in txtAttn. The
        /// pressed letter seeds the picker's search text, and the item picked is written back. The
        /// dialog always appears at gbWork's X + 115 and txtTransport's Y − 5, sized 320 by 350.
        /// </summary>
        private void txtAttn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem _Item;
                frmList frmAttn = new frmList();
                frmAttn.strKeyCode = "Haste";
                frmAttn.Text = "Haste";
                frmAttn.intKeyNo = 53;
                // For letter keys KeyValue and KeyCode give the same number. This first assignment
                // is always overwritten by the check below, which decides InputText alone.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmAttn.InputText = e.KeyCode.ToString();
                }
                // KeyCode excludes modifier flags, so Shift+A still counts as 65 and seeds "A".
                // Digits, Enter and any other key give an empty search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    frmAttn.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmAttn.InputText = "";
                }
                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                // Each keyword becomes a list item built from its value text and its group number,
                // in the order FillList returns them.
                KeyList = Program.ObjKeywordDL.FillList(frmAttn.intKeyNo);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                frmAttn.Myitems = Myitems;
                frmAttn.X_Axis = this.gbWork.Location.X + 115;
                frmAttn.Y_Axis = this.txtTransport.Location.Y - 5;
                frmAttn.W_Width = 320;
                frmAttn.H_Height = 350;
                // EnterKeyPressed tells the picker the dialog was opened with Enter rather than by
                // typing a letter.
                if (e.KeyCode == Keys.Return)
                    frmAttn.EnterKeyPressed = true;
                else
                    frmAttn.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes. SelItem is read before Dispose, and
                // its Text then replaces txtAttn.
                frmAttn.ShowDialog();
                _Item = frmAttn.SelItem;
                frmAttn.Dispose();

                txtAttn.Text = _Item.Text;
                // Sending Tab moves focus on to the next control after the selection is written.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same flow as txtAttn_KeyDown, but against keyword list 97. The title and key code are
        /// "PartyName", and the result goes into txtpartyname.
        /// </summary>
        private void txtpartyname_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem _Item;
                frmList frmPartyName = new frmList();
                frmPartyName.strKeyCode = "PartyName";
                frmPartyName.Text = "PartyName";
                frmPartyName.intKeyNo = 97;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmPartyName.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    frmPartyName.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmPartyName.InputText = "";
                }
                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(frmPartyName.intKeyNo);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                frmPartyName.Myitems = Myitems;
                frmPartyName.X_Axis = this.gbWork.Location.X + 115;
                frmPartyName.Y_Axis = this.txtTransport.Location.Y - 5;
                frmPartyName.W_Width = 320;
                frmPartyName.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmPartyName.EnterKeyPressed = true;
                else
                    frmPartyName.EnterKeyPressed = false;
                frmPartyName.ShowDialog();
                _Item = frmPartyName.SelItem;
                frmPartyName.Dispose();

                txtpartyname.Text = _Item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same flow as txtAttn_KeyDown, but against keyword list 98. The title and key code are
        /// "Schedule", and the result goes into txtDeliveryschedule.
        /// </summary>
        private void txtDeliveryschedule_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem _Item;
                frmList frmDelSchedule = new frmList();
                frmDelSchedule.strKeyCode = "Schedule";
                frmDelSchedule.Text = "Schedule";
                frmDelSchedule.intKeyNo = 98;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmDelSchedule.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    frmDelSchedule.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmDelSchedule.InputText = "";
                }
                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(frmDelSchedule.intKeyNo);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                frmDelSchedule.Myitems = Myitems;
                frmDelSchedule.X_Axis = this.gbWork.Location.X + 115;
                frmDelSchedule.Y_Axis = this.txtTransport.Location.Y - 5;
                frmDelSchedule.W_Width = 320;
                frmDelSchedule.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmDelSchedule.EnterKeyPressed = true;
                else
                    frmDelSchedule.EnterKeyPressed = false;
                frmDelSchedule.ShowDialog();
                _Item = frmDelSchedule.SelItem;
                frmDelSchedule.Dispose();

                txtDeliveryschedule.Text = _Item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose(true) and only when it
        /// exists. The base Form cleanup then runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
