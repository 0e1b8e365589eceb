/*
 * Loads a saved invoice's charges, taxes, subtotals, round-off and bill amount from ObjInvoice
 * into fixed summary rows at the bottom of dataGridView1, and splits each stored percentage string
 * across several hidden grid columns. The rest of the form logic reads GST percentages from the
 * HSN slab table for the entered rate and passes a tax-type selection on to the invoice-type
 * combo, then the sales-account combo, then invoice-number lookup. It also builds the display
 * invoice number from an INI format, filters keystrokes in the discount and GST boxes, places the
 * HSN and transport popup lists, and silences a few null-cell grid errors. Most methods log
 * failures and show them in a message box, but the HSN and combo-filling methods discard
 * exceptions silently.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        #region Function For Settings
        #region Functions for get accounts,charges,Tax and Total Amount details from Gridview

        /// <summary>
        /// Summary rows are addressed from the end of the grid: Count-33 total 1, Count-32..-28
        /// charges 1–5, Count-27 total 2, Count-26..-22 taxes 1–5, Count-21 total 3, Count-20..-16
        /// charges 6–10, Count-15 total 4, Count-14..-10 taxes 6–10, Count-9 total 5, Count-8..-4
        /// charges 11–15, Count-3 total 6, Count-2 round-off, Count-1 bill amount. Column 3 holds
        /// the description and column 55 the amount. The grid must hold at least 33 rows. With
        /// fewer, the first negative index throws, and rows written before it keep their new
        /// values.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact value "F" clears the round-off checkbox in column 0 of the
                // Count-2 row. Any other value, including null, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = (false);
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = (true);
                }

                // Total rows get only an amount in column 55. Their description and percentage
                // columns are not touched here.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage helper writes columns 31, 5, 34 and 2 of the same row. It never
                // touches column 3 or 55, so the description and amount writes around it are
                // unaffected. A parse failure inside it shows its own message box and returns, and
                // this method carries on with the next row.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // Calling ToString on a null property throws NullReferenceException. The catch
                // below then stops the fill, and every row after this point keeps its old values.
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // The middle total row at Count-21 sits between the tax 1–5 block and the charges
                // 6–10 block. The row layout repeats five detail rows and one total row, six times
                // over.
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // Round-off and bill amount always occupy the last two rows. Any row added below
                // them would move every offset used above.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();



            }
            catch (Exception Ex)
            {
                // The log line joins the form name, this method's name, the exception message and
                // its source. The same text is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Reverse Functions For Get Accounts and Charges Details From Gridview

        /// <summary>
        /// Parses strPerc as five comma-separated fields, and the last field may itself contain
        /// commas. Fields 1 to 4 are each cut up to the next comma, and the string is then trimmed
        /// to what follows. Example "12,5.00,A,F1,#": column 31 gets "12", column 5 gets "5",
        /// column 34 gets "A" and column 2 gets "F1". If the last field were "X", column 34 would
        /// get "AX".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string lstrCharges01;
                Double lstrCharges01Per;
                string lstrCharges01ExpDes;
                string lstrTmpChrg, lstrTmp, lstrTmp1, lstrFormula;

                lstrTmpChrg = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. A null strPerc throws NullReferenceException.
                // Either way the catch runs before any cell has been written.
                lstrCharges01 = lstrTmpChrg.Substring(0, lstrTmpChrg.IndexOf(','));
                // The length argument equals the characters left after the first comma, so the
                // call keeps exactly the rest of the string.
                lstrTmpChrg = lstrTmpChrg.Substring(lstrTmpChrg.IndexOf(',') + 1, lstrTmpChrg.Length - lstrCharges01.Length - 1);
                lstrTmp = lstrTmpChrg.Substring(0, lstrTmpChrg.IndexOf(','));
                lstrTmpChrg = lstrTmpChrg.Substring(lstrTmpChrg.IndexOf(',') + 1, lstrTmpChrg.Length - lstrTmp.Length - 1);
                lstrCharges01Per = Convert.ToDouble(lstrTmp);
                lstrTmp1 = lstrTmpChrg.Substring(0, lstrTmpChrg.IndexOf(','));
                lstrTmpChrg = lstrTmpChrg.Substring(lstrTmpChrg.IndexOf(',') + 1, lstrTmpChrg.Length - lstrTmp1.Length - 1);
                lstrFormula = lstrTmpChrg.Substring(0, lstrTmpChrg.IndexOf(','));
                lstrTmpChrg = lstrTmpChrg.Substring(lstrTmpChrg.IndexOf(',') + 1, lstrTmpChrg.Length - lstrFormula.Length - 1);
                lstrCharges01ExpDes = lstrTmpChrg;
                dataGridView1[31, intRow].Value = lstrCharges01;
                dataGridView1[5, intRow].Value = lstrCharges01Per.ToString();

                dataGridView1[34, intRow].Value = lstrTmp1;
                dataGridView1[2, intRow].Value = lstrFormula;  // This is formula for calculation
                // Column 34 ends up as field 3 alone when the fifth field is exactly "#".
                // Otherwise field 3 and field 5 are joined with no separator.
                if (lstrCharges01ExpDes == "#")
                {
                    dataGridView1[34, intRow].Value = lstrTmp1;
                }
                else
                {
                    dataGridView1[34, intRow].Value = lstrTmp1 + lstrCharges01ExpDes;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        #endregion

        #region For HSN Code Details

        /// <summary>
        /// Sets the HSN popup's position as an offset of (250, 150) from gbWork's location, its
        /// size as 420×350, and the company connection object it uses.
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
        /// All three GST boxes are reset to "0" first. An unselected HSN code, a code with no
        /// matching slab, or any exception therefore leaves zeros rather than earlier values.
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
                    bool blnGST = true; // for IGST
                    // An empty party state code counts the same as the company's own state. Both
                    // give CGST plus SGST, and only a different state code gives IGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnGST = false;
                    }
                    DataTable lobjHSNMaster = new DataTable();
                    // Loads the rate slabs (HT_StartRate, HT_EndRate and the three GST
                    // percentages) for the selected HSN id into lobjHSNMaster.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref lobjHSNMaster, alstHSNCode.SelId);

                    for (int i = 0; i < lobjHSNMaster.Rows.Count; i++)
                    {
                        Double lstrStartRate = 0, lstrEndRate = 0, lstrRate = 0;
                        if (txtRate.Text != "")
                        {
                            // An empty rate box counts as a rate of 0. Non-numeric text throws
                            // here and is swallowed by the empty catch, so the boxes stay at "0".
                            lstrRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        lstrStartRate = double.Parse(lobjHSNMaster.Rows[i]["HT_StartRate"].ToString());
                        lstrEndRate = double.Parse(lobjHSNMaster.Rows[i]["HT_EndRate"].ToString());
                        // A slab matches when StartRate ≤ rate ≤ EndRate, both ends inclusive. The
                        // first match writes its percentages and stops the scan.
                        if ((lstrStartRate <= lstrRate && lstrEndRate >= lstrRate))
                        {
                            if (blnGST == false)
                            {
                                txtcgstper.Text = lobjHSNMaster.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = lobjHSNMaster.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = lobjHSNMaster.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (lstrEndRate == 0)
                        {
                            if (blnGST == false)
                            {
                                txtcgstper.Text = lobjHSNMaster.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = lobjHSNMaster.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = lobjHSNMaster.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        #endregion

        #region KeyPress Validation Functions
        /// <summary>
        /// Digits and backspace are always accepted. Every other key, including control characters
        /// other than backspace, is rejected unless a branch below allows it. Each branch looks
        /// only at the current text, not at the caret position or selected text.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' is present, a further '.' is refused. One '=' or '%' is still allowed if
            // neither is already in the text, so "10." followed by '%' gives "10.%".
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b' && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%'))))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b' && e.KeyChar != '.'))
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
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b' && e.KeyChar != '.'))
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
                // Empty text, or text with none of the three markers, accepts '.', '=' or '%' as
                // its first marker.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b' && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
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
        /// The three GST percent boxes share KeyPressValidation and pass their own TextBox by
        /// reference.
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

        #endregion

        #region ComboTaxType SelectedIndexChanged
        /// <summary>
        /// Changing the tax type rebuilds the invoice-type list. Rebinding that combo can raise its
        /// own change handler, which in turn rebuilds the sales-account list.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        #endregion

        #region ComboInvoiceType SelectedIndexChanged
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        #endregion

        #region ComboSales SelectedIndexChanged

        /// <summary>
        /// Any selection change on the sales account reloads the invoice number. Failures are
        /// logged and shown, not silently dropped.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill Combo Tax Type

        /// <summary>
        /// Reads tax types with argument 10 and preselects the entry whose Z_Id is 10.
        /// DisplayMember and ValueMember are set before DataSource so the bound list uses those
        /// columns from the start. An empty result leaves the combo as it was, and errors are
        /// discarded.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType ObjTaxType = new TaxType(Program.MyCmp2);
                DataTable lobjTable = new DataTable();


                ObjTaxType.ReadAllTaxType_DataTable(ref lobjTable, 10);
                if (lobjTable.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = lobjTable;
                    cmbtaxtype.SelectedValue = (int)10;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Fill Combo Invoice Type

        /// <summary>
        /// Needs a selected tax type. If SelectedValue is null, ToString throws
        /// NullReferenceException and the empty catch leaves the invoice-type combo unchanged.
        /// After binding, the entry with Z_ID 2 is preselected.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable ldtblBillType = new DataTable();
                int BillTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                InvoiceType objInvType = new InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(BillTypeId, ref ldtblBillType);

                if (ldtblBillType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = ldtblBillType;
                    cmbInvType.SelectedValue = (int)2;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Fill Combo Sales

        /// <summary>
        /// Both the tax-type and invoice-type combos need a selected value, or parsing throws and
        /// the method quietly does nothing.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvType = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable ldtbl = new DataTable();
                int lintCartId = 0;

                // Fetches sales accounts in the sales group, filtered by tax type and invoice
                // type. The call also passes the GST sales-return account id, along with the
                // literal arguments "0" and "G".
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxTypeId, InvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref ldtbl);
                if (ldtbl.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = ldtbl;
                }
                // The selection step runs even when the query returned no rows, so it applies to
                // whatever list the combo already holds. A configured GST sales account id greater
                // than 0 wins; otherwise the first entry is chosen, because lintCartId is always
                // 0.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = lintCartId;
                }

            }
            catch (Exception)
            {
            }

        }

        #endregion
        #region DataGridView Related Functions

        #region DataGridView DataError

        /// <summary>
        /// Only three specific error messages are silenced, and only when the cell's value is null.
        /// Every other data error keeps the grid's default ThrowException behaviour. Matching is on
        /// the exact message text.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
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
                    // Returning here skips the third check. The first and third checks use
                    // separate if statements, so the first one falls through to the third.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        #endregion
        #endregion


        #region For Invoice Details

        /// <summary>
        /// Editing the prefix rebuilds the composed invoice number straight away.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        public void Set_strInvoiceNo()
        {

            try
            {
                // The format comes from the SalesGInvoiceNew section of the company INI file and
                // defaults to "PFX-INVOICENO-SFX". The tokens PFX, INVOICENO, INVNO and SFX are
                // replaced in that order within the running string, so token text inside an
                // entered value can itself be replaced by a later step.
                string StormsFromatString = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                StormsFromatString = StormsFromatString.Replace("PFX", txtPrefix.Text.ToString());
                StormsFromatString = StormsFromatString.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                StormsFromatString = StormsFromatString.Replace("INVNO", txtInvNo.Text.ToString());
                // With prefix "GST", invoice number "15" and an empty suffix, the default format
                // becomes "GST-15-SFX", and removing "-SFX" leaves "GST-15". A suffix "24" gives
                // "GST-15-24". A format with SFX not preceded by a hyphen keeps the literal "SFX"
                // when the suffix is empty.
                if (txtSuffix.Text.Length > 0)
                {
                    StormsFromatString = StormsFromatString.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    StormsFromatString = StormsFromatString.Replace("-SFX", "");
                }
                txtStrInvNo.Text = StormsFromatString;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        #region For Transport
        /// <summary>
        /// Sets the transport popup's position as an offset of (580, 130) from gbWork's location
        /// and its size as 420×350. It also sets the account group it lists, from GrpTransport, and
        /// the "UserAccountList12" settings section.
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 580;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// Copies the chosen transport id into the shared global SelectedSupplierId, so any code
        /// that later reads that field sees this id. The shown name goes into txtTransport.
        /// </summary>
        private void alstTransport_SelIndexChanged()
        {
            Program.oGlobal.SelectedSupplierId = alstTransport.SelId;
            txtTransport.Text = alstTransport.SelText;

        }
        #endregion

    }
}
