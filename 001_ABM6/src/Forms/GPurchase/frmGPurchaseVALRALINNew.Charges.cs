/*
 * Loads a saved invoice's charges and totals into the form and keeps its GST fields up to date.
 * FillSetChargesAndTotal copies the ObjInvoice subtotals, fifteen charges, ten taxes, round-off
 * and bill amount into a fixed 33-row block at the bottom of dataGridView1. It passes each
 * charge's packed comma string to ReversSetChargesPerc, which spreads it across the caption,
 * percentage and ledger columns of that row. The HSN handlers place the pick list and, on a
 * selection, take the CGST/SGST or IGST rate from the slab that matches the entered rate.
 * Key-press handlers filter what can be typed, selection handlers chain refresh calls, and the GST
 * amount handler keeps the total GST and net amount in step. Each try block catches every
 * exception and logs it, and all but the HSN selection handler also show it in a message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using IxveRix.Defination;
using Weldano;
using ABM6_Voucher.Defination;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Reference;
using LorraTor;
using System.Reflection;
using System.Drawing.Printing;
using System.Resources;
using DataTable = System.Data.DataTable;
using Newtonsoft.Json;
using System.Net.Mail;
using CrystalDecisions.Shared;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : System.Windows.Forms.Form
    {
        #region Set Invoice Details
        /// <summary>
        /// Rows are addressed from the bottom as Rows.Count minus an offset, so the 33-row summary
        /// block works however many item rows sit above it. Column 55 holds amounts and column 3
        /// holds descriptions. Subtotals 01 to 05 separate five groups of five rows: charges 01 to
        /// 05, taxes 01 to 05, charges 06 to 10, taxes 06 to 10 and charges 11 to 15. The last
        /// three rows hold subtotal 06, round-off and bill amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact value "F" clears the round-off checkbox, and any other flag value
                // ticks it. The checkbox is column 0 of the second-to-last row, the same row that
                // gets RoundOff further down.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    this.dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    this.dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // With fewer than 33 rows this index goes negative and the indexer throws, so the
                // catch reports the error and none of the amounts below are written. An exception
                // partway down, including ToString called on a null property, leaves every later
                // row with its earlier values.
                this.dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own exceptions. A malformed percentage string
                // therefore leaves only that row's caption, percentage and ledger cells unset, and
                // the amount and the following rows are still filled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows get only an amount in column 55, with no description and no
                // percentage string.
                this.dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Tax rows use the same three steps as charge rows: description, then the unpacked
                // percentage string, then the amount.
                this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                this.dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                this.dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                this.dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                this.dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                this.dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The message names the form and the failing method, followed by the exception
                // message and its source. It is shown to the user first and then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                String strPerc_S = "";
                strPerc_S = strPerc;
                // The caption ends at the first comma, so a caption can never contain a comma.
                String strCaption = strPerc_S.Substring(0, strPerc_S.IndexOf(','));      //Caption
                // Each step removes the consumed field and its comma from the front, because
                // Length minus the field length minus 1 is exactly what remains after that comma.
                // For "Freight,5,L12,A7,#" (18 characters), IndexOf gives 7, so Substring(8, 10)
                // leaves "5,L12,A7,#".
                strPerc_S = strPerc_S.Substring(strPerc_S.IndexOf(',') + 1, strPerc_S.Length - strCaption.Length - 1);
                String strChargePerc = strPerc_S.Substring(0, strPerc_S.IndexOf(','));       //Charger Percentage
                strPerc_S = strPerc_S.Substring(strPerc_S.IndexOf(',') + 1, strPerc_S.Length - strChargePerc.Length - 1);
                double pChargePerc = Convert.ToDouble(strChargePerc);
                String strLedgerId = strPerc_S.Substring(0, strPerc_S.IndexOf(','));        //Ledger Id
                strPerc_S = strPerc_S.Substring(strPerc_S.IndexOf(',') + 1, strPerc_S.Length - strLedgerId.Length - 1);
                string pLedgerId;
                String strAcLedgerId = strPerc_S.Substring(0, strPerc_S.IndexOf(','));  //Account Ledger Id
                strPerc_S = strPerc_S.Substring(strPerc_S.IndexOf(',') + 1, strPerc_S.Length - strAcLedgerId.Length - 1);
                // Everything after the fourth comma becomes the suffix, including any further
                // commas.
                pLedgerId = strPerc_S;

                // For "Freight,5,L12,A7,#" this writes "Freight" to column 31, "5" to column 5,
                // "L12" to column 34 and "A7" to column 2.
                this.dataGridView1[31, intRow].Value = strCaption;
                this.dataGridView1[5, intRow].Value = pChargePerc.ToString();
                this.dataGridView1[34, intRow].Value = strLedgerId;
                this.dataGridView1[2, intRow].Value = strAcLedgerId;
                // With "#" column 34 keeps the bare ledger id. Any other final field, even an
                // empty one, is appended with no separator, so a final "9" turns "L12" into
                // "L129".
                if (pLedgerId == "#")
                {
                    this.dataGridView1[34, intRow].Value = strLedgerId;

                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strLedgerId + pLedgerId;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set Ledger Info

        /// <summary>
        /// Positions the HSN pick list 250 to the right of and 150 below gbWork's location, sizes
        /// it to 420 by 350, and assigns Program.MyCmp2 to its objCmp.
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
        /// The three percentage boxes are zeroed first. So if nothing is selected (SelId 0 or
        /// less), there are no slabs, or no slab matches, all three stay at "0". Only one set of
        /// boxes is filled. CGST and SGST are filled when txtGStateCode is blank or equals
        /// Program.oGlobal.StateCode, and IGST is filled otherwise.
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
                    Boolean pSetFlag = true;
                    if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                    {
                        pSetFlag = false;
                    }

                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    // Slabs are tried in table order. The first slab whose range contains the rate
                    // wins and ends the search. A slab with end rate 0 is taken as a fallback, but
                    // the search continues, so a later containing slab overrides it; if there are
                    // several such fallbacks, the last one wins. Example with slabs [0 to 1000,
                    // CGST 2.5] and [1001 to 0, CGST 6]: rate 500 matches the first slab and stops
                    // at 2.5. Rate 1500 misses the first slab, fails the range test on the second,
                    // and takes 6 through the end-rate-0 branch.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double HSStartRate = 0;
                        double HSEndRate = 0;
                        double FindRate = 0;

                        // A blank rate counts as 0. A non-numeric rate, or a slab bound that
                        // cannot be parsed, throws and is only logged, which can leave the boxes
                        // at "0".
                        if (txtRate.Text != "")
                        {
                            FindRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        HSStartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        HSEndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive, so a rate on a boundary shared by two slabs
                        // goes to the earlier slab.
                        if ((HSStartRate <= FindRate) && (HSEndRate >= FindRate))
                        {
                            if (pSetFlag == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (HSEndRate == 0)
                        {
                            if (pSetFlag == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, a failure is only logged and no message box is
                // shown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Filters keys based on the text already in the box, not on the caret position or
        /// selection. Digits and backspace (8) are always accepted. Once the text contains '.',
        /// another '.' is refused. Once it contains '=' or '%' but no '.', only '.' joins the
        /// digits, so neither '=' nor '%' can be typed again. With none of the three symbols
        /// present, all three are allowed. Every other character, including control characters such
        /// as Ctrl+V, is refused.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The '.' test runs first, so text such as "5.5=" still accepts further '=' and '%'
            // keys.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '=') && e.KeyChar != '%')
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.' )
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                { e.Handled = false; }
            }
            else
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                { e.Handled = false; }

            }
        }

        /// <summary>
        /// The three percentage boxes and the three GST amount boxes all pass themselves, by
        /// reference, and the event to the shared KeyPressValidation.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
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

        /// <summary>
        /// These three handlers form a one-way chain. Tax type calls Fill_CmbInvType1, invoice type
        /// calls fill_comboSales1 and sales calls Get_InvNo, and nothing here runs the chain in
        /// reverse.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Adds the three GST amounts into the total GST, then adds the taxable amount to give the
        /// net amount, treating blank boxes as 0. Example: CGST 9, SGST 9, IGST blank and taxable
        /// 100 give a total GST of 18 and a net amount of 118. double.Parse uses the current
        /// culture, and text it cannot read throws and is reported.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double value1 = 0;
                double value2 = 0;
                double value3 = 0;
                double gstvalue = 0;
                double NetAmount = 0;
                double taxableamt = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    value1 = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    value2 = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    value3 = double.Parse(txtigstAmt.Text.ToString());
                }
                // The total is written before the taxable amount is read. A taxable amount that
                // cannot be parsed therefore leaves an updated total GST next to the earlier net
                // amount.
                gstvalue = value1 + value2 + value3;
                txtTotalGST.Text = gstvalue.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    taxableamt = double.Parse(txtTaxableAmt.Text.ToString());
                }

                NetAmount = taxableamt + gstvalue;
                txtNetAmt.Text = NetAmount.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGodwon_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing registration status or reverse charge runs the same pair of calls, GST_Fuction
        /// first and then GST_Fuction_Grid.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Suppresses three data errors, matched by their exact message text, and only when the
        /// cell's value is null. Any other message, or a non-null value, returns without setting
        /// e.ThrowException. The Boolean message is compared including its leading space.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == @"Formatted value of the cell has a wrong type.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false; return;
                }
            }
            if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false; return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false; return;
                }
            }

        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose and only when
        /// it exists, then lets the base form release its own resources.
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
