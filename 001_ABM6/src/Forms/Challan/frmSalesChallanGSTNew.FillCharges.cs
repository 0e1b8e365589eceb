/*
 * Copies a stored invoice's charges, taxes, subtotals, round-off and bill amount into a fixed
 * block of 33 rows at the bottom of dataGridView1, looks up GST percentages for the chosen HSN
 * code and rate, keeps the GST total and net amount in step with the amount boxes, and opens
 * keyword pick lists and the order picker. FillSetChargesAndTotal calls ReversSetChargesPerc for
 * each charge or tax row, which unpacks a comma-separated setting string into four grid columns.
 * Changes to rate, registration or reverse charge re-run the HSN lookup and the GST routines.
 * Choosing an order writes txtOrderNo, whose change handler reloads the order grid. Every try
 * block here reports a failure the same way: it builds a message from the form and method name,
 * shows it, and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ABM_6.MDI;
namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew : Form
    {

        /// <summary>
        /// All rows are addressed from the end of the grid: Rows.Count-33 holds TotalAmt01,
        /// -32..-28 charges 1–5, -27 TotalAmt02, -26..-22 taxes 1–5, -21 TotalAmt03, -20..-16
        /// charges 6–10, -15 TotalAmt04, -14..-10 taxes 6–10, -9 TotalAmt05, -8..-4 charges 11–15,
        /// -3 TotalAmt06, -2 round-off and -1 bill amount. The grid therefore needs at least 33
        /// rows, or the first negative index throws and lands in the catch. Writes made before a
        /// failure stay in the grid.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact value "F" clears the check box in the round-off row; any other
                // flag value, including an empty one, sets it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Subtotal rows only receive an amount in column 55; they get no description and
                // no percentage setting.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row is filled in the same three steps: description in column
                // 3, the unpacked percentage setting via ReversSetChargesPerc, then the amount in
                // column 55.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed setting string for
                // one row shows a message but does not stop the rows after it from being filled.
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
                // The block of taxes 1–5 starts after the second subtotal and uses the same
                // three-step pattern.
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
                // Charges 6–10 follow the third subtotal, in the same layout as charges 1–5.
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
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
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
                // The last three rows hold the sixth subtotal, the round-off amount (the same row
                // whose column 0 was set from RndFlag) and the final bill amount.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message names the form and the failing method so the log entry can be traced
                // back to this handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// strPerc must hold five comma-separated fields: calculation pattern, percentage, an
        /// include value, a second calculation type and a trailing type. For example "A,5,B,C,#"
        /// gives pattern "A", percentage 5, include "B", type "C" and trailing "#". With fewer than
        /// four commas, IndexOf returns -1 and Substring(0, -1) throws, so nothing is written to
        /// the row.
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strVal = "";
                strVal = strPerc;
                // Each step takes the text before the next comma as one field, then keeps only the
                // rest after that comma. For "A,5,B,C,#" the remainder goes "5,B,C,#", then
                // "B,C,#", then "C,#", then "#".
                string strCalPattern = strVal.Substring(0, strVal.IndexOf(','));
                // The length passed is the old length minus the field and its comma, so the
                // remainder runs exactly to the end of the string.
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strCalPattern.Length - 1);
                string strVal1 = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strVal1.Length - 1);
                double intPerc = Convert.ToDouble(strVal1);
                string strWithInclude = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strWithInclude.Length - 1);
                string strCalType;
                string strPrsCalType = strVal.Substring(0, strVal.IndexOf(','));
                strVal = strVal.Substring(strVal.IndexOf(',') + 1, strVal.Length - strPrsCalType.Length - 1);
                strCalType = strVal;

                // Pattern goes to column 31, percentage (re-formatted from the parsed double, so
                // "5.0" becomes "5") to column 5, include value to column 34 and the second type
                // to column 2.
                dataGridView1[31, intRow].Value = strCalPattern;
                dataGridView1[5, intRow].Value = intPerc.ToString();
                dataGridView1[34, intRow].Value = strWithInclude;
                dataGridView1[2, intRow].Value = strPrsCalType;

                // The trailing field decides the final value of column 34. "#" leaves the include
                // value alone, while anything else is appended to it: "B" with trailing "X"
                // becomes "BX".
                if (strCalType == "#")
                {
                    dataGridView1[34, intRow].Value = strWithInclude;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strWithInclude + strCalType;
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
        /// Places the HSN list relative to the gbWork group box, fixes its size at 420 by 350, and
        /// gives it the company object Program.MyCmp2.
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
        /// Resets all three GST percentage boxes, then fills either CGST and SGST or IGST from the
        /// HSN slab rows that match the current rate. With no selection (SelId 0 or less) the boxes
        /// are left at "0".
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

                    // IGST is used only when the party state code is filled in and differs from
                    // the company's own state code. An empty code or a matching one selects the
                    // CGST/SGST pair instead, and the pair not chosen stays at "0".
                    bool IgstEnable = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IgstEnable = false;
                    }

                    DataTable dtbl = new DataTable();

                    // The table is filled by reference with the slab rows for the selected HSN id;
                    // if it has no rows, the percentages stay at "0".
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtbl, alstHSNCode.SelId);


                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        double startRate = 0.0;
                        double endRate = 0.0;
                        double currentRate = 0.0;

                        // An empty rate box counts as rate 0. Non-numeric text throws here, but
                        // only when at least one slab row exists.
                        if (txtRate.Text != "")
                        {
                            currentRate = Convert.ToDouble(txtRate.Text.ToString());
                        }



                        startRate = Double.Parse(dtbl.Rows[i]["HT_StartRate"].ToString());
                        endRate = Double.Parse(dtbl.Rows[i]["HT_EndRate"].ToString());

                        // A slab matches when the rate lies within its start and end, both
                        // inclusive, and the first match ends the search. For slabs 0–1000 and
                        // 1000–0, a rate of 1000 matches the first slab.
                        if (startRate <= currentRate && endRate >= currentRate)
                        {
                            if (!IgstEnable)
                            {
                                txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                            }
                            // Stopping here means an earlier in-range slab wins over any later
                            // one.
                            break;
                        }

                        // A slab with end rate 0 is applied whenever it is reached, but the loop
                        // goes on, so a later in-range slab overwrites it. For slabs 0–1000 and
                        // 1000–0, a rate of 1500 misses the first slab and takes its percentages
                        // from the second.
                        if (endRate == 0)
                        {
                            if (!IgstEnable)
                            {
                                txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                            }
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

        /// <summary>
        /// The HSN percentages are refreshed before GST_Fuction runs, so that routine runs after
        /// the rate boxes have been reset and refilled for the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// A change of registration re-runs both GST routines, the form-level one first and then
        /// the grid one.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Rebuilds the document number from the typed serial and the document date. An empty box
        /// is sent as serial 0. Any non-digit text makes Convert.ToInt32 throw, and the error is
        /// shown and logged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int strText = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    strText = Convert.ToInt32(txtInvNo.Text);
                }

                // The serial is widened to Int64 only after Convert.ToInt32, so a serial above
                // Int32.MaxValue throws OverflowException instead of reaching GetInvoiceNumber.
                // The number is rebuilt from the serial, the key "SalesGChallanNew" and the date
                // picker's value.
                txtInvoiceNo.Text = ObjChallanPDL.GetInvoiceNumber(Convert.ToInt64(strText), "SalesGChallanNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the three GST amount boxes into txtTotalGST, then adds the taxable amount to give
        /// txtNetAmt. For amounts 9, 9 and empty, with taxable 100, the total is 18 and the net is
        /// 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double igstAMt = 0;
                double sgsatAmt = 0;
                double cgstAmt = 0;
                double TotalGSTAmt = 0;
                double NetAmt = 0;
                double TaxableAMt = 0;

                // A blank or whitespace-only box counts as 0. Non-numeric text throws
                // FormatException, and then neither total box is updated.
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    igstAMt = Double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgsatAmt = Double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = Double.Parse(txtigstAmt.Text.ToString());
                }

                // Each box is read into its own local and only their sum is used, so which local
                // holds which box does not change the result.
                TotalGSTAmt = igstAMt + sgsatAmt + cgstAmt;

                txtTotalGST.Text = TotalGSTAmt.ToString();


                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxableAMt = Double.Parse(txtTaxableAmt.Text.ToString());
                }

                // The taxable amount is read fresh on each change, and a blank taxable box makes
                // the net amount equal to the GST total.
                NetAmt = TaxableAMt + TotalGSTAmt;

                txtNetAmt.Text = NetAmt.ToString();




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each of these four Enter handlers stores its own code in the shared
        /// Program.FormTypeFlag: "S", "B", "I" or "HC". Entering one of these lists leaves the flag
        /// holding that list's code.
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

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Suppresses a grid data error only when its message equals one of three exact texts and
        /// the cell's value is null. Any other message, or a non-null cell, leaves ThrowException
        /// as the grid set it.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridViewCell cell;
            // Matching is done on the full message text, so a message worded any other way is not
            // suppressed.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }

            // This test runs whenever the Boolean branch above did not return, including after the
            // first branch, although a message cannot equal both texts.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell.Value == null)
                {
                    e.ThrowException = false;
                }


            }
        }

        /// <summary>
        /// Opens the keyword pick list for key number 53 on any key press in txtAttn, not only on
        /// letters, and writes the chosen text back. The dialog is modal, so the lines after
        /// ShowDialog wait until it closes.
        /// </summary>
        private void txtAttn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList FrmList = new frmList();
                FrmList.strKeyCode = "Haste";
                FrmList.Text = "Haste";
                FrmList.intKeyNo = 53;

                // The second test below decides the starting text: a letter key A–Z (codes 65–90)
                // seeds the list with that letter, while any other key leaves it empty. Pressing K
                // (75) gives "K"; pressing 5 (Keys.D5, 53) gives "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    FrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    FrmList.InputText = "";
                }

                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                // Keywords are loaded for the list's key number, and each one becomes an item
                // carrying its text and its group number cast to long.
                MyList = Program.ObjKeywordDL.FillList(FrmList.intKeyNo);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(MyList[i].KeyValue__Z_KeyValue, (long)MyList[i].GrpNo__Z_GrpNo));
                }
                FrmList.Myitems = MyItems;
                // The list is placed relative to gbWork horizontally and just above txtTransport
                // vertically.
                FrmList.X_Axis = gbWork.Location.X + 115;
                FrmList.Y_Axis = txtTransport.Location.Y - 5;
                FrmList.W_Width = 320;
                FrmList.H_Height = 350;
                // EnterKeyPressed tells the list that the press that opened it was Return.
                if (e.KeyCode == Keys.Return)
                    FrmList.EnterKeyPressed = true;
                else
                    FrmList.EnterKeyPressed = false;
                FrmList.ShowDialog();
                SelItem = FrmList.SelItem;
                // If the list returns no selected item, reading Text throws and the catch reports
                // it, leaving txtAttn unchanged.
                txtAttn.Text = SelItem.Text;
                // Sends a Tab so focus moves on to the next control after a pick.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list steps as txtAttn_KeyDown, but for key number 97, and the result goes into
        /// txtpartyname.
        /// </summary>
        private void txtpartyname_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList FrmList = new frmList();
                FrmList.strKeyCode = "PartyName";
                FrmList.Text = "PartyName";
                FrmList.intKeyNo = 97;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    FrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    FrmList.InputText = "";
                }

                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                MyList = Program.ObjKeywordDL.FillList(FrmList.intKeyNo);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(MyList[i].KeyValue__Z_KeyValue, (long)MyList[i].GrpNo__Z_GrpNo));
                }
                FrmList.Myitems = MyItems;
                FrmList.X_Axis = gbWork.Location.X + 115;
                FrmList.Y_Axis = txtTransport.Location.Y - 5;
                FrmList.W_Width = 320;
                FrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    FrmList.EnterKeyPressed = true;
                else
                    FrmList.EnterKeyPressed = false;
                FrmList.ShowDialog();
                SelItem = FrmList.SelItem;
                txtpartyname.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list steps as txtAttn_KeyDown, but for key number 98, and the result goes into
        /// txtDeliveryschedule.
        /// </summary>
        private void txtDeliveryschedule_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList FrmList = new frmList();
                FrmList.strKeyCode = "Schedule";
                FrmList.Text = "Schedule";
                FrmList.intKeyNo = 98;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    FrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    FrmList.InputText = "";
                }

                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                MyList = Program.ObjKeywordDL.FillList(FrmList.intKeyNo);
                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItems.Add(new Weldano.AmisysItem(MyList[i].KeyValue__Z_KeyValue, (long)MyList[i].GrpNo__Z_GrpNo));
                }
                FrmList.Myitems = MyItems;
                FrmList.X_Axis = gbWork.Location.X + 115;
                FrmList.Y_Axis = txtTransport.Location.Y - 5;
                FrmList.W_Width = 320;
                FrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    FrmList.EnterKeyPressed = true;
                else
                    FrmList.EnterKeyPressed = false;
                FrmList.ShowDialog();
                SelItem = FrmList.SelItem;
                txtDeliveryschedule.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the order grid on every text change, so clearing and then setting the box in
        /// btnOrde_Click runs Fillgv_AgainOrder twice.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            Fillgv_AgainOrder();
        }

        /// <summary>
        /// Opens the order picker for the selected customer and, if it returns an order id above
        /// zero, stores the id and number and shows the number in txtOrderNo.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker's customer id and type "O" are set before the selection check, so
                // they are assigned even when the method then returns.
                frm.CustId = alstcustomerNew.SelId;
                string str = "O";
                frm.Type = str;
                // A SelId of zero or less stops here with a prompt and moves focus back to the
                // customer list.
                if (!(alstcustomerNew.SelId > 0))
                {
                    MessageBox.Show("Please Select Supplier");
                    alstcustomerNew.Focus();
                    return;
                }

                // Only the exact SaveFlag value "Edit" passes the order and line ids being edited
                // to the picker.
                if (SaveFlag == "Edit")
                {
                    // The parsed text id is overwritten at once by EdityOrderId, so the picker
                    // receives EdityOrderId. The parse still throws if txteditOrderId is not
                    // numeric, which stops the picker from opening.
                    frm.EditOrderId = Convert.ToInt64(txteditOrderId.Text);
                    frm.EditOrderId = EdityOrderId;
                    frm.EditITID = Convert.ToInt64(txtid.Text);
                }

                frm.ShowDialog();

                // An id of zero or less from the picker leaves the current order fields untouched.
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing first makes the box fire a change even when the same order number
                    // is chosen again.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;
                    txtOrderNo.Text = SelectedOrderNo.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtOrefNo_TextChanged(object sender, EventArgs e)
        {
        }


    }
}
