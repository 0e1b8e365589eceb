/*
 * Moves a loaded invoice's charge, tax and total figures into the last 33 rows of the invoice
 * grid, and works out the GST figures for the single line being entered. FillSetChargesAndTotal
 * reads ObjInvoice and passes each packed percentage string to ReversSetChargesPerc, which splits
 * it across four grid columns. GST_Fuction runs on each rate text change and derives the line
 * amount, discount, taxable value and per-unit rate. It then calls alstHSNCode_SelIndexChanged, so
 * the HSN slab lookup sees the per-unit rate it has just written before the tax percentages are
 * read back. Key handlers limit what can be typed into the discount and tax percentage boxes, and
 * errors in the larger routines are shown in a message box and written to the exception log,
 * except in the HSN lookup, which ignores them.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reports;
using System.Windows.Forms.DataVisualization.Charting;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {

        #region Controls

        /// <summary>
        /// Rows are addressed from the bottom of the grid, so the grid must already hold at least
        /// 33 trailing summary rows. From Rows.Count - 33 to Rows.Count - 1 they run: total, five
        /// charges, total, five taxes, total, five charges, total, five taxes, total, five charges,
        /// total, round-off and bill amount. Column 3 takes descriptions and column 55 takes
        /// amounts, while total rows get only column 55.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            try
            {
                //Net Figure
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                else
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row is filled in the same three steps: description, then the
                // packed percentage string unpacked by ReversSetChargesPerc, then amount. An
                // exception in any step jumps to the catch, so rows below that point keep whatever
                // they held before.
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

                // The eleventh charge is unpacked from a rewritten copy of its string, in which
                // every "=" becomes "%", every "-" becomes "+" and the text "Charges_11" becomes
                // "TCS". The invoice field itself is left unchanged.
                string strTcsPerc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                strTcsPerc = strTcsPerc.Replace("=", "%");
                strTcsPerc = strTcsPerc.Replace("-", "+");
                strTcsPerc = strTcsPerc.Replace("Charges_11", "TCS");
                // The TCS combo is set to "Yes" only when the stored amount is positive. A zero or
                // negative amount leaves the combo as it was, so an earlier "Yes" is not cleared
                // here.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, strTcsPerc);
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
                // The last three rows hold the final running total, the round-off and the bill
                // amount, and none of them goes through percentage unpacking.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The method name, the message and the exception source go into one string, which
                // is both shown to the user and written to the exception log. LogMessage is a
                // shared field and is overwritten on each error.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a comma-separated string of five or more fields into row intRow. Field one goes
        /// to column 31, field two (parsed as a number) to column 5, field three to column 34 and
        /// field four to column 2, and everything after the fourth comma decides a suffix for
        /// column 34. With fewer than four commas IndexOf returns -1 and Substring throws. Because
        /// every write comes after the parsing, no cell of the row is changed in that case.
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strValue1 = "";

                strValue1 = strPerc;
                // Each step cuts off the text before the next comma and keeps the rest. For
                // "x,5,y,z,#" the first cut gives "x" and keeps Substring(2, 9 - 1 - 1), which is
                // "5,y,z,#".
                string str1 = strValue1.Substring(0, strValue1.IndexOf(','));
                strValue1 = strValue1.Substring(strValue1.IndexOf(',') + 1, strValue1.Length - str1.Length - 1);
                string str2 = strValue1.Substring(0, strValue1.IndexOf(','));
                strValue1 = strValue1.Substring(strValue1.IndexOf(',') + 1, strValue1.Length - str2.Length - 1);

                double db1 = Convert.ToDouble(str2);

                string str3 = strValue1.Substring(0, strValue1.IndexOf(','));
                strValue1 = strValue1.Substring(strValue1.IndexOf(',') + 1, strValue1.Length - str3.Length - 1);
                // str6 receives the whole remainder after the fourth comma, so any further commas
                // stay inside it; for "x,5,y,z,#" it is "#".
                string str6, str4 = strValue1.Substring(0, strValue1.IndexOf(','));
                strValue1 = strValue1.Substring(strValue1.IndexOf(',') + 1, strValue1.Length - str4.Length - 1);
                str6 = strValue1;


                dataGridView1[31, intRow].Value = str1;
                dataGridView1[5, intRow].Value = db1.ToString();
                dataGridView1[34, intRow].Value = str3;
                dataGridView1[2, intRow].Value = (str4);


                // A remainder of exactly "#" leaves column 34 as the third field alone. Any other
                // remainder is appended, so "x,5,y,z,+" puts "y+" in column 34.
                if (str6 == "#")
                {
                    dataGridView1[34, intRow].Value = str3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str3 + str6;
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
        /// Places the HSN list popup 250 right and 150 down from the gbWork group box's location
        /// and sizes it 420 by 350. It then gives the list Program.MyCmp2 as its objCmp.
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
        /// Fills the CGST, SGST and IGST percentage boxes from the slab rows of the selected HSN
        /// code, matching on the rate in txtRate1. GST_Fuction calls this after writing txtRate1,
        /// so the match uses the per-unit rate after discount. With no selection (SelId of zero or
        /// less), all three boxes become "0". Any exception is swallowed without a message, so the
        /// boxes keep whatever was last written.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    // is_State ends true only when the party state code is filled in and differs
                    // from the global state code; IGST then applies, and otherwise CGST and SGST
                    // do. An empty state code counts as the same state.
                    bool is_State = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        is_State = false;

                    DataTable dtbl = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtbl, alstHSNCode.SelId);
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        double sRate = 0, eRate = 0;
                        double nRate = 0;

                        // An empty txtRate1 leaves the rate at 0, so only a slab whose start rate
                        // is 0 or less can match it by range. Text that cannot be converted
                        // throws, and the boxes stay unchanged.
                        if (txtRate1.Text != "")
                        {
                            nRate = Convert.ToDouble(txtRate1.Text.ToString());
                        }

                        sRate = double.Parse(dtbl.Rows[i]["HT_StartRate"].ToString());
                        eRate = double.Parse(dtbl.Rows[i]["HT_EndRate"].ToString());

                        // A slab matches when the rate lies within its start and end rates, both
                        // inclusive. The first match sets the boxes and ends the loop, and a
                        // checked chkIsIGST makes it read the Export columns instead. For a rate
                        // of 95, a 0-to-1000 slab matches and no later slab is examined.
                        if (sRate <= nRate && eRate >= nRate)
                        {
                            if (!is_State)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                }
                                else
                                {
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGSTExport"].ToString();
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                }
                            }
                            break;
                        }
                        else if (eRate == 0)
                        {
                            if (!is_State)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                                else
                                {
                                    txtcgstper.Text = dtbl.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtbl.Rows[i]["HT_SGSTExport"].ToString();
                                    txtIgstPer.Text = "0";
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = "0";
                                    txtsgstper.Text = "0";
                                    txtIgstPer.Text = dtbl.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no HSN code selected, all three percentages are set to "0", so no GST
                    // is charged on the line.
                    txtcgstper.Text = "0"; txtsgstper.Text = "0";
                    txtIgstPer.Text = "0";
                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decides which key is allowed from the text already in the box, not from the caret
        /// position. Digits and backspace always pass, one decimal point is allowed, and one "=" or
        /// "%" marker is allowed but not both. For example, "%" is still accepted in "5.", while
        /// "=" is rejected in "5%".
        /// </summary>
        void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.ToString().Contains('.'))
            {
                // Once a point is present, a second point is refused, and "=" or "%" gets through
                // only while neither marker is in the text yet.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.ToString().Contains('=') || txtDiscper.Text.ToString().Contains('%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.ToString().Contains('='))
            {
                // With a "=" but no point, only digits, backspace and a first point are allowed,
                // so "%" and a second "=" are refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.ToString().Contains('%'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
                // With neither a point nor a marker in the text, the first point or either marker
                // may be typed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Each of the three tax percentage boxes uses the shared KeyPressValidation and passes its
        /// own text box by reference.
        /// </summary>
        void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        /// <summary>
        /// Every change to the rate text reruns the whole line calculation, including the HSN slab
        /// lookup.
        /// </summary>
        void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// GST FUNCTION
        /// </summary>
        public void GST_Fuction()
        {
            // Works out the line in a fixed order: gross amount, discount, taxable amount,
            // per-unit rate after discount, tax percentages from the HSN slab, then tax and net
            // amounts. Example with rate 100, 10 pieces, a "5%" discount and 2.5% CGST and SGST:
            // gross 1000, discount 50, taxable 950, per-unit rate 95, difference 5, each tax
            // 23.75, total GST 47.5 and net 997.5.
            try
            {

                double Pcs = 0;
                double Mts = 0;
                double rate = 0;
                double rate1 = 0;
                double discper = 0;
                double discamt = 0;
                double taxableamt = 0;
                double cgstper = 0;
                double sgstper = 0;
                double igstper = 0;
                double cgstamt = 0;
                double sgstamt = 0;
                double igstamt = 0;
                double gstamt = 0;
                double netamt = 0;


                // Empty quantity or rate boxes count as 0. Text that double.Parse cannot read
                // throws, and the catch reports it while later boxes keep their previous values.
                if (txtPcs.Text.ToString().Trim() != "")
                {

                    Pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtmtrs.Text.ToString().Trim() != "")
                {
                    Mts = double.Parse(txtmtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }
                // For an item in the GST charges group the piece count is forced to 1, so the rate
                // itself becomes the amount. Only the piece count is changed, so this affects the
                // result only when the unit is "PCS".
                if (alstItem.SelGroupId.ToString() == Program.oGlobal.GSTChargesGroup.ToString()) // Charges GST
                {
                    Pcs = 1;
                }

                // Any unit text other than "PCS" multiplies by metres. The gross amount is rounded
                // to 2 places with halves away from zero.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    rate1 = rate * Pcs;
                }
                else
                {
                    rate1 = rate * Mts;
                }
                rate1 = Math.Round(rate1, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = rate1.ToString();

                #region Discount Calculation


                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // With "%", for example "5%", the discount is a percentage of the amount: 5%
                    // of 1000 gives 50. With "=", for example "=50", it is a flat amount. A bare
                    // number is also a percentage; both percentage forms are rounded to 2 places.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string s = txtDiscper.Text.ToString();
                        s = s.Replace("%", string.Empty);
                        if (s.Trim().Length > 0)
                        {
                            discper = double.Parse(s.ToString());
                            discamt = rate1 * discper / 100;
                            discamt = Math.Round(discamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string s = txtDiscper.Text.ToString();
                        s = s.Replace("=", string.Empty);
                        if (s.Trim().Length > 0)
                        {
                            // A flat discount is taken as typed, with no rounding and no check
                            // against the gross. A discount above the gross therefore gives a
                            // negative taxable amount.
                            discamt = double.Parse(s.ToString());
                        }
                    }
                    else
                    {
                        discper = double.Parse(txtDiscper.Text.ToString());
                        discamt = rate1 * discper / 100;
                        discamt = Math.Round(discamt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                #endregion
                // The discount stays 0 when the box is empty or holds only a marker, such as "%"
                // or "=" alone.
                txtDiscAmt.Text = discamt.ToString();
                taxableamt = rate1 - discamt;
                txtTaxableAmt.Text = taxableamt.ToString();

                // The per-unit rate is the taxable amount divided by the quantity, rounded to 2
                // places with the default rule, which rounds halves to even, unlike the other
                // roundings here. txtRD gets the entered rate minus that value. With zero
                // quantity, or a taxable amount of zero or less, txtRate1 and txtRD keep their
                // previous text, and the HSN lookup then matches on that older value.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (taxableamt > 0 && Pcs > 0)
                    {
                        double s = taxableamt / Pcs;
                        s = Math.Round(s, 2);
                        txtRate1.Text = s.ToString();
                        txtRD.Text = (rate - s).ToString();
                    }
                }
                else
                {
                    if (taxableamt > 0 && Mts > 0)
                    {
                        double s = taxableamt / Mts;
                        s = Math.Round(s, 2);
                        txtRate1.Text = s.ToString();
                        txtRD.Text = (rate - s).ToString();
                    }

                }
                // This call must come after txtRate1 is written and before the percentage boxes
                // are read. That way the slab is chosen by the current per-unit rate, and its
                // percentages feed the tax amounts below.
                alstHSNCode_SelIndexChanged();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstper = double.Parse(txtcgstper.Text.ToString());
                }
                // Each tax amount is the taxable amount times its percentage over 100, rounded to
                // 2 places with halves away from zero, and an empty percentage box counts as 0.
                // For example, 950 at 2.5 gives 23.75.
                cgstamt = taxableamt * cgstper / 100;
                cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = cgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstper = double.Parse(txtsgstper.Text.ToString());
                }
                sgstamt = taxableamt * sgstper / 100;
                sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstper = double.Parse(txtIgstPer.Text.ToString());
                }
                igstamt = taxableamt * igstper / 100;
                igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstamt.ToString();

                // All three amounts are added whichever kind of tax applies. The HSN lookup zeroes
                // the unused percentages only when it has selected a code and applied a slab row.
                gstamt = cgstamt + sgstamt + igstamt;
                txtTotalGST.Text = gstamt.ToString();

                // The net amount is the taxable amount plus total GST, written without further
                // rounding, so it shows whatever digits the double sum produces.
                netamt = taxableamt + gstamt;
                txtNetAmt.Text = netamt.ToString();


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
