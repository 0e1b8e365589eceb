/*
 * Handles this invoice form's HSN tax lookup, discount and GST key filters, a chain of combo
 * refreshes, grid data-error suppression, loading the saved charges and totals into the grid's
 * bottom rows, and building the formatted invoice number. When an HSN code is picked, the form
 * reads that code's rate bands and copies the percentages of the band that holds the current rate
 * into the GST boxes. FillSetChargesAndTotal counts its rows up from the grid's last row, so those
 * 33 rows must already be there. It hands each charge or tax row's packed percentage text to
 * ReversSetChargesPerc, which splits it into cells. Set_strInvoiceNo runs on each prefix edit and
 * fills tokens in a template read from the company INI file.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ObbeNix;
using ClassLibrary1;
using IxveRix.Defination;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew : Form
    {

        #region System Generic Events

        #region alstHSNCode - Event

        /// <summary>
        /// Places the HSN list at a fixed offset from gbWork's position (250 right, 150 down),
        /// gives it a fixed 420 by 350 size, and hands it Program.MyCmp2.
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
        /// Fills the CGST, SGST and IGST boxes from the chosen HSN code's rate bands, using the
        /// band whose start and end hold the value in txtRate.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            // Any failure is shown and logged, and the boxes keep whatever was set before it, at
            // worst the zeros below.
            try
            {
                // All three boxes are reset first, so a switch between local and inter-state never
                // leaves an old rate in the box that no longer applies.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                // With SelId zero or below no rows are read and all three percentages stay at
                // zero.
                if (alstHSNCode.SelId > 0)
                {
                    // Only an empty state code or one that exactly equals the company's own state
                    // code counts as local (CGST plus SGST); any other code takes IGST.
                    bool isInterState = true;
                    if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                    { isInterState = false; }



                    DataTable dtTaxPer = new DataTable();

                    // Fills dtTaxPer with the selected HSN code's rows; each row is expected to
                    // carry HT_StartRate, HT_EndRate, HT_CGST, HT_SGST and HT_IGST.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTaxPer, alstHSNCode.SelId);

                    for (int i = 0; i < dtTaxPer.Rows.Count; i++)
                    {
                        double dStartRange = 0.0;
                        double dEndRange = 0.0;
                        double dRatePerPices = 0.0;
                        // An empty rate is matched as 0, so a band starting at 0 still matches;
                        // non-numeric text throws and ends up in the catch.
                        if (txtRate.Text != "")
                        { dRatePerPices = Convert.ToDouble(txtRate.Text.ToString()); }
                        dStartRange = Double.Parse(dtTaxPer.Rows[i]["HT_StartRate"].ToString());
                        dEndRange = Double.Parse(dtTaxPer.Rows[i]["HT_EndRate"].ToString());
                        // Both ends are inclusive. A match ends the loop, so the first matching
                        // row wins. Example: bands 0–1000 and 1000.01–5000 with rate 1000 take the
                        // first band.
                        if ((dStartRange <= dRatePerPices) && (dEndRange >= dRatePerPices))
                        {
                            if (isInterState == false)
                            {
                                txtcgstper.Text = dtTaxPer.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTaxPer.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTaxPer.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (dEndRange == 0.0)
                        {
                            if (isInterState == false)
                            {
                                txtcgstper.Text = dtTaxPer.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTaxPer.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTaxPer.Rows[i]["HT_IGST"].ToString();
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }


        #endregion


        #region ItemTransactions - Event

        /// <summary>
        /// Filters discount keys by the text already in the box, not by caret position. Allowed are
        /// digits (48–57), backspace (8), one '.', and one '=' or '%' marker, never both.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A decimal point is already present, so another '.' is refused. '=' and '%' may still
            // follow, as in "12.5%", unless one of them is already there.
            if ((txtDiscper.Text).Contains('.'))
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) && ((e.KeyChar != '=' && e.KeyChar != '%') || (txtDiscper.Text).Contains('=') || (txtDiscper.Text).Contains('%')))
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if ((txtDiscper.Text).Contains('='))
            {
                // With '=' present and no '.', only digits, backspace and a first '.' pass; a
                // second '=' or a '%' is refused.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if ((txtDiscper.Text).Contains('%'))
            {
                // Reached only when neither '.' nor '=' is present; like the '=' branch, a second
                // '%' or an '=' is refused.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                // Empty or digits-only text: any of '.', '=' or '%' may be the first marker typed.
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) && (e.KeyChar != '.') && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }


        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The three GST boxes share KeyPressValidation, each passing its own box by ref.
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

        #region Select IndexChanged - Event

        /// <summary>
        /// A new tax type refills the invoice-type list.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();

        }
        /// <summary>
        /// A new invoice type refills the sales list.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// A new sales choice fetches the invoice number for it.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }


        #endregion


        #region Grid Events

        /// <summary>
        /// Suppresses three grid data errors, matched by exact English message text, only when the
        /// cell's value is null; all other errors keep the grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                    e.ThrowException = false;


            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                { e.ThrowException = false; return; }

            }
            // Checked separately, not as else-if; since the three messages differ, at most one
            // branch runs.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                    e.ThrowException = false;
            }

        }
        #endregion
        #endregion

        #region Print Invoice GST

        /// <summary>
        /// Writes the stored invoice's charges, taxes and totals into the last 33 grid rows,
        /// counted up from the bottom. Column 3 takes each description and column 55 each amount.
        /// The pattern runs: total, five charges, total, five taxes, total, five charges, total,
        /// five taxes, total, five charges, total, then round-off and bill amount in the last two
        /// rows. A grid with fewer than 33 rows, or a null property, throws. Rows already written
        /// stay and the rest are skipped.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The round-off row's column 0 is a check box: "F" clears it and any other flag
                // value ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    this.dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;

                }
                else
                {
                    this.dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Count-33 is the top of the summary block; each later group moves one row down as
                // the offset falls to 1.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge and tax row also gets its packed percentage text unpacked into
                // columns 31, 5, 34 and 2.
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

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // Round-off and bill amount take the last two rows, so they must stay the grid's
                // final rows.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        /// <summary>
        /// Splits packed text of five comma-separated parts (percentage, amount, discount, flag,
        /// rest) into the row's cells. Each step takes the text before the first comma and keeps
        /// what follows it. Example: "5,100.50,2.5,Y,%" writes "5" to column 31, "100.5" to column
        /// 5, "2.5%" to column 34 and "Y" to column 2. With fewer than four commas IndexOf gives
        /// -1, and Substring throws before any cell is written.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strInnerString = "";
                strInnerString = strPerc;
                string strPer = strInnerString.Substring(0, strInnerString.IndexOf(','));
                // strPer.Length equals the comma's index, so this length is exactly what is left
                // after the comma.
                strInnerString = strInnerString.Substring(strInnerString.IndexOf(',') + 1, strInnerString.Length - strPer.Length - 1);

                string strActAmount = strInnerString.Substring(0, strInnerString.IndexOf(','));
                strInnerString = strInnerString.Substring(strInnerString.IndexOf(',') + 1, strInnerString.Length - strActAmount.Length - 1);
                // Parsed with the current culture; writing it back through ToString drops trailing
                // zeros, so "100.50" shows as "100.5".
                double dAct = Convert.ToDouble(strActAmount);


                string strDisc = strInnerString.Substring(0, strInnerString.IndexOf(','));
                strInnerString = strInnerString.Substring(strInnerString.IndexOf(',') + 1, strInnerString.Length - strDisc.Length - 1);
                string strAdd;

                string strPstFlag = strInnerString.Substring(0, strInnerString.IndexOf(','));
                strInnerString = strInnerString.Substring(strInnerString.IndexOf(',') + 1, strInnerString.Length - strPstFlag.Length - 1);
                // Whatever follows the fourth comma, further commas included, becomes the text
                // added to the discount.
                strAdd = strInnerString;


                dataGridView1[31, intRow].Value = strPer;
                dataGridView1[5, intRow].Value = dAct.ToString();
                dataGridView1[34, intRow].Value = strDisc;
                dataGridView1[2, intRow].Value = strPstFlag;
                // "#" adds nothing: the discount stays as it was. Any other remainder is appended,
                // such as "%" turning "2.5" into "2.5%".
                if (strAdd == "#")
                {
                    dataGridView1[34, intRow].Value = strDisc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strDisc + strAdd;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }
        #endregion

        #region Write Serial No on Grid
        /// <summary>
        /// Each prefix edit rebuilds the formatted invoice number at once.
        /// </summary>
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }
        /// <summary>
        /// Builds txtStrInvNo by replacing the tokens PFX, INVOICENO, INVNO and SFX in the
        /// company's invoice template. Example with the default "PFX-INVOICENO-SFX", prefix "AB",
        /// number "12": suffix "X" gives "AB-12-X", an empty suffix gives "AB-12".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {

                string strString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strString = strString.Replace("PFX", txtPrefix.Text.ToString());
                strString = strString.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                // INVNO is not part of "INVOICENO", so a template may use either token and each
                // box fills only its own.
                strString = strString.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    strString = strString.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // An empty suffix removes the token only together with its leading dash; a
                    // bare "SFX" in the template stays in the result.
                    strString = strString.Replace("-SFX", "");
                }


                txtStrInvNo.Text = strString;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        #endregion

        /// <summary>
        /// Frees the designer's components only when called with disposing true, then lets Form
        /// release its own resources.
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
