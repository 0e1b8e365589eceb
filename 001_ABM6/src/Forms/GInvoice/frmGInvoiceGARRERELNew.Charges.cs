/*
 * Loads a saved invoice's charge, tax and total figures into the fixed block of rows at the bottom
 * of dataGridView1, and fills the item-entry combo boxes and the HSN-based GST percentage boxes.
 * FillSetChargesAndTotal addresses each row by its offset from the grid's last row and hands every
 * charge or tax row's packed setting string to ReversSetChargesPerc, which splits it into four
 * cells of that row. alstHSNCode_SelIndexChanged reads the chosen HSN code's rate bands and picks
 * CGST/SGST or IGST rates for the discounted item rate. The tax type, invoice type and sales
 * account combos depend on each other in that order, and their change handlers chain
 * Fill_CmbInvType1, fill_comboSales1 and Get_InvNo. Some methods show and log their exceptions;
 * the others drop them silently.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ObbeNix;
using LorraTor;
using ABM6_Item;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice;
using ABM6_Reference.Defination;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
        #region "Combo, CheckBox Events & INVOICE Combo Fills"

        /// <summary>
        /// Copies ObjInvoice's stored summary into the last 33 grid rows, so the grid must already
        /// hold at least that many rows; with fewer, a negative row index throws and the catch
        /// below stops the fill part-way. The block runs, from Count-33 down: TotalAmt01,
        /// Charges01-05, TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10,
        /// TotalAmt05, Charges11-15, TotalAmt06, the round-off row, and the bill amount on the last
        /// row. Descriptions go to column 3 and amounts to column 55.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The round-off row's checkbox in column 0 is cleared only for the exact flag "F";
                // any other value, including an empty one, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a badly packed string for one
                // row shows a message but does not stop the remaining rows from being filled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // Charges11's setting string is rewritten before parsing: every "=" becomes "%",
                // every "-" becomes "+", and "Charges_11" becomes "TCS". Because Replace is
                // global, these changes apply to all five comma-separated fields, not just one.
                string strCharges11Perc__IM_Charges11Perc;
                strCharges11Perc__IM_Charges11Perc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                strCharges11Perc__IM_Charges11Perc = strCharges11Perc__IM_Charges11Perc.Replace("=", "%");
                strCharges11Perc__IM_Charges11Perc = strCharges11Perc__IM_Charges11Perc.Replace("-", "+");
                strCharges11Perc__IM_Charges11Perc = strCharges11Perc__IM_Charges11Perc.Replace("Charges_11", "TCS");

                // cmbtcs is only ever set to "Yes" here, when the Charges11 amount is above zero;
                // for zero or a negative amount the combo keeps whatever text it already had.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }


                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, strCharges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off amount shares row Count-2 with the checkbox set at the top of this
                // method, and the final bill amount sits alone on the last row.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                // Any failure after the first few rows leaves the rows above it filled and the
                // rest unchanged; the message is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a packed string of five comma-separated fields (charge code, percentage, sign,
        /// ledger account id, post flag) and writes them into row intRow. For example,
        /// "Frt,5.50,+,102,#" puts "Frt" in column 31, "5.5" in column 5, "+" in column 34 and
        /// "102" in column 2.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string Temp = "";
                Temp = strPerc;
                // Each of the first four fields must be followed by a comma; if one is missing,
                // IndexOf returns -1, Substring throws, and the catch reports it.
                string strCharges = Temp.Substring(0, Temp.IndexOf(','));
                // The remainder length is Length minus field length minus 1, which equals
                // everything after the first comma because the first comma's index is the field's
                // length. For "Frt,5.50,+,102,#" the remainder is "5.50,+,102,#".
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - strCharges.Length - 1);
                string strPerc1 = Temp.Substring(0, Temp.IndexOf(','));
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - strPerc1.Length - 1);
                double dPerc = Convert.ToDouble(strPerc1);
                string strPlusMinus = Temp.Substring(0, Temp.IndexOf(','));
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - strPlusMinus.Length - 1);
                string strLedAccId = Temp.Substring(0, Temp.IndexOf(','));
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - strLedAccId.Length - 1);
                // The post flag takes the whole rest of the string, so any further commas stay
                // inside it.
                string strPostFlg = Temp;
                // All parsing finishes before the first cell is written, so a failing string
                // leaves the whole row untouched rather than half-filled.
                dataGridView1[31, intRow].Value = strCharges;
                dataGridView1[5, intRow].Value = dPerc.ToString();
                dataGridView1[34, intRow].Value = strPlusMinus;
                dataGridView1[2, intRow].Value = strLedAccId;

                // Column 34 already holds the sign from the line above; a "#" flag keeps it as is,
                // and any other flag is appended, so "+" with flag "P" gives "+P".
                if (strPostFlg == "#")
                {
                    dataGridView1[34, intRow].Value = strPlusMinus;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPlusMinus + strPostFlg;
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
        /// Positions the HSN code popup 250 pixels right of and 150 pixels below gbWork's top-left
        /// corner, sizes it to 420 by 350, and points it at Program.MyCmp2.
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
        /// Sets the three GST percentage boxes from the rate bands of the selected HSN code, using
        /// the item rate after discount to choose the band.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three boxes start at "0", so with no HSN selection, no bands, or no matching
                // band the item carries zero rates.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    // Local becomes true only when txtGStateCode is filled in and differs from
                    // Program.oGlobal.StateCode; in that case only the IGST box is set, otherwise
                    // only the CGST and SGST boxes are.
                    bool Local = true; if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode) { Local = false; }
                    DataTable dtbl = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtbl, alstHSNCode.SelId);
                    // dAmount is recomputed on every pass from the same text boxes, so every band
                    // row is compared against the same price; with an empty rate box that price is
                    // 0.
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        double dStartAmount = 0d, dEndAmount = 0d, dAmount = 0d, dValAmount = 0d, dValDiscper = 0d;

                        if (txtRate.Text != string.Empty)
                        {
                            // The price is compared after the discount. A rate of 1000 with a 10
                            // discount percentage checks the bands against 900. An empty discount
                            // box counts as no discount; other text that is not a number makes
                            // Convert throw, and the catch reports the error, leaving the rates at 0.
                            dAmount = Convert.ToDouble(txtRate.Text.ToString());
                            if (txtDiscper.Text.Trim() != string.Empty) { dValDiscper = Convert.ToDouble(txtDiscper.Text.ToString()); }
                            dAmount = dAmount - ((dAmount * dValDiscper) / 100);
                        }

                        // The band limits are parsed from the row's text; an empty or non-numeric
                        // limit throws, and the boxes keep whatever an earlier row had already
                        // set.
                        dStartAmount = double.Parse(dtbl.Rows[i]["HT_StartRate"].ToString());
                        dEndAmount = double.Parse(dtbl.Rows[i]["HT_EndRate"].ToString());

                        // Both ends of a band are inclusive. With bands 0-1000 at 5 and 1001-0 at
                        // 12, a price of 500 matches the first band, takes 5 and stops the loop.
                        if ((dStartAmount <= dAmount) && (dEndAmount >= dAmount))
                        {
                            if (!Local)
                            {
                                // chkIsIGST picks the export columns of the band row instead of
                                // the normal ones, in both the CGST/SGST and IGST branches.
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {

                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                            // Stopping at the first matching band means a later band that also
                            // covers the price is never used.
                            break;
                        }
                        else if (dEndAmount == 0)
                        {
                            // A row whose end limit is 0 applies whatever its start limit is, and
                            // the loop goes on, so a later matching band or another end-0 row
                            // overwrites these rates. With the bands above, a price of 1500 misses
                            // the first band and takes 12 from this branch.
                            if (!Local)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {

                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // A failed rate or discount conversion lands here as well, shown and logged, with
                // the boxes holding their last assigned values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the tax type rebuilds the invoice type list, whose values depend on the
        /// selected tax type.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();

        }

        /// <summary>
        /// Changing the invoice type rebuilds the sales account list, which is filtered by both the
        /// tax type and the invoice type.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Changing the sales account fetches the invoice number through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Binds cmbtaxtype to the tax types read with 10 and preselects the entry with value 10.
        /// An empty result leaves the combo unbound, and any error is dropped without a message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType ObjTax = new TaxType(Program.MyCmp2);
                DataTable dtbl = new DataTable();
                ObjTax.ReadAllTaxType_DataTable(ref dtbl, 10);
                if (dtbl.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtbl;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Binds cmbInvType to the invoice types for the selected tax type and preselects the entry
        /// with value 2. Errors are dropped silently, so with no tax type selected the combo simply
        /// stays as it was.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // SelectedValue must be an integer id; a null or non-numeric value throws here and
                // nothing is rebound.
                int i = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType Obj = new InvoiceType(Program.MyCmp2);
                Obj.Read_InvoiceType_DataTable(i, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception Ex)
            {
            }

        }

        /// <summary>
        /// Binds cmbItemCategory to the item category groups read by Program.ObjItemDL, showing
        /// IM_ItemName and keeping IM_ItemId as the value.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable dtbl = new DataTable();
                Program.ObjItemDL.ReadItem_CategoryGroup(ref dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    cmbItemCategory.DisplayMember = "IM_ItemName";
                    cmbItemCategory.ValueMember = "IM_ItemId";
                    cmbItemCategory.DataSource = dtbl;
                    // A configured CategoryItemGrp above zero is selected by value; otherwise the
                    // first entry is taken. Errors here are shown and logged.
                    if (Program.oGlobal.CategoryItemGrp > 0) { cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp; }
                    else { cmbItemCategory.SelectedIndex = 0; }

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
        /// Binds cmbSales to the sales accounts read for the selected tax type and invoice type,
        /// and needs both combos to hold integer values first.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int Taxi = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int Invi = int.Parse(cmbInvType.SelectedValue.ToString());
                int sel = 0;
                DataTable dtbl = new DataTable();
                // The account group and the sales return account come from Program.oGlobal and are
                // passed as strings, together with the fixed arguments "0" and "G".
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), Taxi, Invi, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtbl;
                }
                // The selection runs even when no rows came back and the combo was not rebound. A
                // configured GSTSalesAcc above zero is chosen by value; otherwise index 0 is used,
                // since sel is always 0. Any error is swallowed.
                if (Program.oGlobal.GSTSalesAcc > 0) { cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc; }
                else { cmbSales.SelectedIndex = sel; }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Binds cmbCategory to the categories read with "A" and 1 and selects the first one; an
        /// empty result leaves the combo unbound, and errors are dropped silently.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable dtblS = new DataTable();

                Program.ObjItemDL.ReadAll_Category("A", 1, ref dtblS);

                if (dtblS.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = dtblS;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception Ex)
            {
            }
        }
        #endregion
    }
}
