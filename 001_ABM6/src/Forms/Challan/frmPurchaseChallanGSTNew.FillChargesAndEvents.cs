/*
 * Loads a saved invoice's charges, taxes and totals into fixed summary rows at the bottom of
 * dataGridView1, works out GST percentages and totals from the form's text boxes, and runs the
 * keyword and order pick lists. FillSetChargesAndTotal finds each summary row by its offset from
 * the grid's row count. It passes each charge or tax percentage string to ReversSetChargesPerc,
 * which unpacks it into more columns of the same row. Changes to rate, registration and reverse
 * charge go through the HSN slab lookup and then GST_Fuction and GST_Fuction_Grid. Most try blocks
 * show the error and write it to the exception log; the HSN lookup swallows its errors silently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanGSTNew : Form
    {
        /// <summary>
        /// Copies ObjInvoice's charges, taxes and running totals into the grid's last 33 rows, each
        /// found by offset from Rows.Count. Count-33 holds TotalAmt01, followed by five charge
        /// rows, a subtotal, five tax rows, a subtotal and so on. The gross total sits at Count-3,
        /// the round-off at Count-2 and the bill amount at Count-1. Column 3 takes a description,
        /// column 55 an amount, and ReversSetChargesPerc fills the other columns of the same row.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Any exception stops the fill at the row where it happens, and later rows keep their
            // old values. Causes include a negative row index when the grid has fewer than 33
            // rows, or ToString on a null description. The error is then shown and logged.
            try
            {
                // Column 0 of the round-off row is unchecked only for the exact flag "F"; every
                // other flag value checks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                //Total
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //Charges 01
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc has its own catch, so a malformed percentage string is
                // reported there and the fill still goes on to write the amount on the next line.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                //Charges 02
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //Charges 03
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                //Charges 04
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                //Charges 05
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                //Charges Total 
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //Tax 01
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //Tax 02
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                //Tax 03
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //Tax 04
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //Tax 05
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                //Total
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                //Charges 06
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                //Charges 07
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                //Charges 08
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                //Charges 09
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                //Charges 10
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();


                //Charges Total 
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                //Tax 06
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                //Tax 07
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                //Tax 08
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                //Tax 09
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                //Tax 10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                //Charges Total 
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                //Charges 11
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                //Charges 12
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                //Charges 13
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                //Charges 14
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                //Charges 15
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                //Gross Total
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                //RndOff
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                //Total Amt
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name taken by reflection,
                // and the exception's message and source; it is shown to the user and then written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unpacks a comma-separated string of five fields (description, percentage and three type
        /// parts) into columns 31, 5, 34 and 2 of row intRow. Each step takes the text before the
        /// next comma and keeps the rest after it. Example: "D,12.50,T,U,#" gives strDesc "D",
        /// strPercase "12.50", strTaxType "T", strTaxType1 "U" and strTaxType2 "#", so column 5
        /// shows "12.5" and column 34 shows "T". With "V" in place of "#", column 34 shows "TV".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;
                string strDesc = "";
                string strPercase = "";
                string strTaxType = "";
                string strTaxType1 = "";
                string strTaxType2 = "";
                // With fewer than four commas, IndexOf returns -1 and Substring throws before any
                // cell is written, so the row is left as it was and the catch reports the error; a
                // null strPerc fails at this point too.
                strDesc = strTemp.Substring(0, strTemp.IndexOf(","));
                // The length passed is what is left after removing the field and its comma, so
                // strTemp becomes exactly the tail; this depends on the field having been cut at
                // the first comma.
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - strDesc.Length - 1);
                strPercase = strTemp.Substring(0, strTemp.IndexOf(","));
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - strPercase.Length - 1);
                double dPerc = Convert.ToDouble(strPercase);
                strTaxType = strTemp.Substring(0, strTemp.IndexOf(","));
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - strTaxType.Length - 1);
                strTaxType1 = strTemp.Substring(0, strTemp.IndexOf(","));
                strTemp = strTemp.Substring(strTemp.IndexOf(",") + 1, strTemp.Length - strTaxType1.Length - 1);
                // Everything after the fourth comma, including any further commas, becomes the
                // last field.
                strTaxType2 = strTemp;
                dataGridView1[31, intRow].Value = strDesc;
                // Writing dPerc.ToString() instead of the raw text normalises the number, so
                // "12.50" appears as "12.5".
                dataGridView1[5, intRow].Value = dPerc.ToString();
                dataGridView1[34, intRow].Value = strTaxType;
                dataGridView1[2, intRow].Value = strTaxType1;
                // A last field of "#" leaves column 34 as the bare type; any other last field is
                // appended to it.
                if (strTaxType2 == "#")
                {
                    dataGridView1[34, intRow].Value = strTaxType;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strTaxType + strTaxType2;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        #region GST Invocices Event

        /// <summary>
        /// Places the HSN list relative to the gbWork group box at a fixed 420 by 350 size and
        /// gives it Program.MyCmp2 before it opens.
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
        /// Picks GST percentages for the chosen HSN code from its rate slabs and the entered rate.
        /// All three percentage boxes are reset to "0" first, so having no selection or no matching
        /// slab leaves zeros. When txtGStateCode is blank or equals Program.oGlobal.StateCode, CGST
        /// and SGST are filled and IGST stays "0". For any other state code, only IGST is filled.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            // Errors such as a non-numeric rate or a missing column are swallowed with no message,
            // and the boxes keep whatever they held at that point.
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    // The flag ends up false for a blank or matching state code, and that false
                    // value selects the CGST/SGST branch below.
                    Boolean isSameState = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        isSameState = false;
                    }
                    DataTable dtbl = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtbl, alstHSNCode.SelId);
                    // A slab whose inclusive start–end range holds the rate wins and ends the
                    // loop. A slab with an end rate of 0 sets its values, but the loop continues,
                    // so a later matching slab can replace them. If none matches, the last such
                    // open slab stands. Example: with slabs 0–1000 and 1001–0, a rate of 500 stops
                    // on the first. A rate of 1500 fails both ranges and takes the second through
                    // its end of 0.
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        double values1 = 0;
                        double values2 = 0;
                        double textboxvalue = 0;
                        // A blank rate counts as 0, so it matches any slab that starts at 0.
                        if (txtRate.Text != "")
                        {
                            textboxvalue = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        values1 = double.Parse(dtbl.Rows[i]["HT_StartRate"].ToString());
                        values2 = double.Parse(dtbl.Rows[i]["HT_EndRate"].ToString());

                        // Both bounds are inclusive, so a rate equal to one slab's HT_EndRate and
                        // the next slab's HT_StartRate takes the earlier row.
                        if (values1 <= textboxvalue && values2 >= textboxvalue)
                        {
                            if (!isSameState)
                            {
                                txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();


                            }
                            else
                            {
                                txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (values2 == 0)
                        {
                            if (!isSameState)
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
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes the HSN percentages for the new rate before GST_Fuction runs, so that call
        /// follows the percentage boxes set for the current rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        /// <summary>
        /// A registration change and the reverse-charge checkbox both rerun GST_Fuction and then
        /// GST_Fuction_Grid, in that order.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Rebuilds the displayed invoice number from the numeric box, the "PurchaseGChallanNew"
        /// key and the selected date, and an empty box passes 0. There is no try block here, so
        /// text that Convert.ToInt32 cannot parse throws out of this handler.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int intInvno = 0;
            if (txtInvNo.Text.Length > 0)
            {
                intInvno = Convert.ToInt32(txtInvNo.Text);
            }
            txtInvoiceNo.Text = ObjChallanPDL.GetInvoiceNumber(intInvno, "PurchaseGChallanNew", dtpDate.Value);
        }

        /// <summary>
        /// Recomputes total GST and net amount from the three GST amount boxes and the taxable
        /// amount, and treats any blank box as 0. Example: CGST 9, SGST 9, a blank IGST and a
        /// taxable amount of 100 give a total GST of 18 and a net amount of 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double totalGSTAmt = 0;
                double netAmt = 0;
                double taxableAmt = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(txtigstAmt.Text.ToString());
                }
                // Whitespace-only boxes count as 0 through the Trim checks. A non-numeric entry
                // makes double.Parse throw, and the catch shows and logs it, leaving both totals
                // unchanged.
                totalGSTAmt = cgstAmt + sgstAmt + igstAmt;
                txtTotalGST.Text = totalGSTAmt.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    taxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                netAmt = taxableAmt + totalGSTAmt;
                txtNetAmt.Text = netAmt.ToString();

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
        #endregion


        #region Saved Object for shortcut Key event
        /// <summary>
        /// Each Enter handler stores a code for the list that just took focus in the global
        /// Program.FormTypeFlag: "S" for alstcustomerNew, "B" for alstAgent, "I" for alstItem and
        /// "HC" for alstHSNCode. The list entered last decides the value.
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

        #endregion
        /// <summary>
        /// Toggling reverse charge reruns the same two GST calculations as a registration change.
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
        /// Suppresses three specific grid data errors, matched by exact message text, and only when
        /// the cell's current value is null. Any message worded differently, or a non-null value,
        /// leaves e.ThrowException as the grid set it.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object cellvalue;
            if (((e.Exception) != null) && e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                cellvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if ((cellvalue == null))
                {
                    e.ThrowException = false;
                }
            }
            else if ((e.Exception != null) && e.Exception.Message == " is not a valid value for Boolean.")
            {
                {
                    cellvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if ((cellvalue == null))
                    {
                        e.ThrowException = false;
                        // The return skips the checkbox check below. The first branch falls
                        // through to that check, which cannot match the same message.
                        return;
                    }
                }
            }

            if (e.Exception != null && e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                cellvalue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellvalue == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Any key pressed in txtAttn, letters or not, opens a frmList pick list filled from
        /// keyword list 53 and copies the chosen item's text into the box. A letter A–Z (key codes
        /// 65–90) becomes the starting search text, any other key clears it, and Return sets
        /// EnterKeyPressed.
        /// </summary>
        private void txtAttn_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Haste";
                frm.Text = "Haste";
                frm.intKeyNo = 53;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                // This if/else decides InputText: for letters it writes the same text as the check
                // above, and for all other keys it empties it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {//check key is alphabet
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int k = 0; k < lstkey.Count; k++)
                {
                    // Each keyword becomes a list item that carries its value and its group
                    // number.
                    Myitems.Add(new Weldano.AmisysItem(lstkey[k].KeyValue__Z_KeyValue, lstkey[k].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Myitems;
                // The dialog is placed by gbWork's X and txtTransport's Y, the same spot the other
                // two keyword lists use.
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes; if SelItem is then null, reading its
                // Text throws and the catch reports it.
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                txtAttn.Text = (SelectedItem.Text);
                // Sending a Tab moves focus to the next control once a choice is made.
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
        /// Same flow as txtAttn_KeyDown, drawing from keyword list 97 and filling txtpartyname.
        /// </summary>
        private void txtpartyname_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "PartyName";
                frm.Text = "PartyName";
                frm.intKeyNo = 97;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {//check key is alphabet
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int k = 0; k < lstkey.Count; k++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lstkey[k].KeyValue__Z_KeyValue, lstkey[k].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Myitems;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                txtpartyname.Text = (SelectedItem.Text);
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
        /// Same flow again, drawing from keyword list 98 and filling txtDeliveryschedule.
        /// </summary>
        private void txtDeliveryschedule_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Schedule";
                frm.Text = "Schedule";
                frm.intKeyNo = 98;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {//check key is alphabet
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int k = 0; k < lstkey.Count; k++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lstkey[k].KeyValue__Z_KeyValue, lstkey[k].GrpNo__Z_GrpNo));
                }

                frm.Myitems = Myitems;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                txtDeliveryschedule.Text = (SelectedItem.Text);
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
        /// Every change to the order number text reloads through Fillgv_AgainOrder, including the
        /// clear and reassign done in btnOrde_Click.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            Fillgv_AgainOrder();
        }

        /// <summary>
        /// Opens the order selection dialog held in the form's frm field for the selected supplier
        /// with type "PO". A chosen order's id and number are kept in SelectedOrderId and
        /// SelectedOrderNo, and the number is shown in txtOrderNo.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            try
            {
                // CustId and Type are assigned before the supplier check, so they are set on frm
                // even when the method returns early.
                frm.CustId = alstcustomerNew.SelId;
                string st = "PO";
                frm.Type = st;


                if (alstcustomerNew.SelId <= 0)
                {
                    MessageBox.Show("Please Select Supplier");
                    alstcustomerNew.Focus();
                    return;
                }
                // In Edit mode, EditOrderId ends up holding EdityOrderId, because that is assigned
                // after the parsed txteditOrderId value. Both txteditOrderId and txtid must still
                // hold integers, or Convert.ToInt64 throws to the catch.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = Convert.ToInt64(txteditOrderId.Text);
                    frm.EditOrderId = EdityOrderId;
                    frm.EditITID = Convert.ToInt64(txtid.Text);
                }
                frm.ShowDialog();
                // A SelectedOrderId of 0 or less leaves the current order number and fields as
                // they were.
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing first raises TextChanged for the empty text when the box was not
                    // already empty, and again for the new number, so Fillgv_AgainOrder can run
                    // twice.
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
