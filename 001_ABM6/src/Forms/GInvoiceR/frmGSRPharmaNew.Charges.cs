/*
 * Handles the charges part of the pharma invoice form: key-press filters for the discount, IGST
 * and discount-amount boxes, a line calculator that reruns when the pieces text or the
 * pieces/metres choice changes, and a routine that copies the summary, charge and tax rows at the
 * bottom of dataGridView1 into ObjInvoice. GST_Fuction reads the text boxes and works out, in
 * order, gross, discount, taxable, three tax amounts, total tax and net, writing each result back
 * to its box. SetChargesAndTotal finds rows by their offset from dataGridView1.Rows.Count, so it
 * needs the grid's last 33 rows in a fixed order, and calls SetChargesPerc to pack five cells of
 * each charge or tax row into one comma-separated string. Each method catches any exception, shows
 * it in a message box and writes it to Program.oGlobal.objLog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using System.Data.SqlClient;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew : Form
    {
        #region Events

        /// <summary>
        /// Hands the IGST rate box to the shared KeyPressValidation, passing the control by ref
        /// together with the key event.
        /// </summary>
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        /// <summary>
        /// Accepts three input forms, which GST_Fuction reads back later: a plain percentage such
        /// as "10", a percentage with a marker such as "10%", or a fixed amount such as "20=". Only
        /// the current Text is checked and not the caret position, so a marker is accepted wherever
        /// it is typed. Key code 8 is Backspace, which every branch lets through so the user can
        /// always delete.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A decimal point has already been typed, so a second '.' is refused. The '=' or '%'
            // marker may still follow the digits while neither is there.
            if (txtDiscper.Text.Contains('.'))
            {
                // Refuses any key that is not a digit and not Backspace, unless it is '=' or '%'
                // and no marker is in the text yet. For example "5.5" followed by '%' is accepted,
                // but "5.5%" followed by '=' is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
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
                // With '=' present and no '.' yet, only digits, Backspace and one '.' get through,
                // so a second marker of either kind is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' )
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
                // Same rule as the '=' branch: with '%' present, a further '%' or '=' is refused,
                // but one decimal point is still allowed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                // Empty text or digits only: digits, Backspace, '.', '=' and '%' are all accepted,
                // so the first marker or decimal point can come here.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && (e.KeyChar != '%'))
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
        /// Passes the discount amount box to the same KeyPressValidation used for the IGST rate.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// Each edit of the pieces text reruns the whole calculation, so every derived box is
        /// rewritten on each keystroke.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Changing between pieces and metres also reruns the calculation, though the method does
        /// not read this combo box itself.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        #endregion


        /// <summary>
        /// Empty boxes count as zero, and text that double.Parse rejects throws and jumps to the
        /// catch, leaving boxes written before the failure updated and later ones stale. Worked
        /// example: Pcs 10, Rate 12.5 gives Total1 125; Discper "10" gives discount 12.5 and
        /// taxable 112.5; CGST 6 and SGST 6 give 6.75 each; IGST empty gives 0; total GST 13.5 and
        /// net 126.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double dblPcs = 0;
                double dblRate = 0;
                double dblTotal1 = 0.0;
                double dblDiscPer = 0;
                double dblDiscAmt = 0.0;
                double dblTaxable = 0.0;
                double dblcGstPer = 0;
                double dblcGstAmt = 0.0;
                double dblsGstPer = 0;
                double dblsGstAmt = 0.0;
                double dblIgstPer = 0;
                double dblIgstAmt = 0.0;
                double dblTotalGST = 0.0;
                double dblNetAmt = 0.0;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    // The whole text is parsed, not the trimmed copy used in the test above.
                    // Padding spaces are allowed by the default number style in double.Parse.
                    dblPcs = double.Parse(txtPcs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    dblRate = double.Parse(txtRate.Text.ToString());
                }

                // Gross is worked out before anything else because the percentage discount and,
                // through taxable, every tax amount depend on it.
                dblTotal1 = dblRate * dblPcs;
                // AwayFromZero sends an exact half upward in size, so 0.125 becomes 0.13 rather
                // than the banker's 0.12. The same rounding is used for every derived amount
                // below.
                dblTotal1 = Math.Round(dblTotal1, 2, MidpointRounding.AwayFromZero);

                txtTotal1.Text = dblTotal1.ToString();

                // Decides how to read the discount text: '%' is tested before '=', and text with
                // neither marker is read as a percentage.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string strDisccount; 
                    if (txtDiscper.Text.Contains('%'))
                    {
                        strDisccount = txtDiscper.Text.ToString();
                        // Strips the marker before parsing; a text of only "%" leaves an empty
                        // string, so the discount stays 0.
                        strDisccount = strDisccount.Replace("%", string.Empty);
                        if (strDisccount.Trim().Length > 0)
                        {
                            dblDiscPer = double.Parse(strDisccount.ToString());
                            // Percentage of the rounded gross, for example "10%" on 125 gives
                            // 12.5.
                            dblDiscAmt = (dblTotal1 * dblDiscPer) / 100;
                            dblDiscAmt = Math.Round(dblDiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        strDisccount = txtDiscper.Text.ToString();
                        // A '=' text is a fixed amount, for example "20=" gives a discount of 20
                        // taken straight from the text, neither rounded nor compared with Total1.
                        strDisccount = strDisccount.Replace("=", string.Empty);
                        if (strDisccount.Trim().Length > 0)
                        {
                            dblDiscAmt = double.Parse(strDisccount.ToString());
                        }
                    }
                    else
                    {
                        // No marker, so the number is a percentage, the same as the '%' case.
                        dblDiscPer = double.Parse(txtDiscper.Text.ToString());
                        dblDiscAmt = (dblTotal1 * dblDiscPer) / 100;
                        dblDiscAmt = Math.Round(dblDiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }


                // The amount box is overwritten with the derived discount on each run, while
                // txtDiscper keeps what the user typed.
                txtDiscAmt.Text = dblDiscAmt.ToString();

                // Taxable is the difference of two already-rounded values and is not rounded
                // again.
                dblTaxable = dblTotal1 - dblDiscAmt;

                txtTaxableAmt.Text = dblTaxable.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dblcGstPer = double.Parse(txtcgstper.Text.ToString());
                }

                // Each tax is taken separately from the same taxable base, so CGST, SGST and IGST
                // can all be non-zero at once if their boxes hold rates.
                dblcGstAmt = (dblTaxable * dblcGstPer) / 100;
                dblcGstAmt = Math.Round(dblcGstAmt, 2, MidpointRounding.AwayFromZero);

                txtcgstAmt.Text = dblcGstAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dblsGstPer = double.Parse(txtsgstper.Text.ToString());
                }

                dblsGstAmt = (dblTaxable * dblsGstPer) / 100;
                dblsGstAmt = Math.Round(dblsGstAmt, 2, MidpointRounding.AwayFromZero);

                txtsgstAmt.Text = dblsGstAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    dblIgstPer = double.Parse(txtIgstPer.Text.ToString());
                }

                dblIgstAmt = (dblTaxable * dblIgstPer) / 100;
                dblIgstAmt = Math.Round(dblIgstAmt, 2, MidpointRounding.AwayFromZero);

                txtigstAmt.Text = dblIgstAmt.ToString();

                // Adds the amounts after rounding, so the total matches the sum of the three boxes
                // shown.
                dblTotalGST = dblcGstAmt + dblsGstAmt + dblIgstAmt;

                txtTotalGST.Text = dblTotalGST.ToString();

                // Net is taxable plus total tax; in the worked example 112.5 + 13.5 = 126.
                dblNetAmt = dblTaxable + dblTotalGST;

                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception Ex)
            {
                // The message carries the form name and the method name taken by reflection, so
                // the one handler text serves every method in this class.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" +
                                            "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies totals from the bottom of the grid into ObjInvoice. Rows counted back from the
        /// end are: Count-33 summary, Count-32 to -28 Charges01-05, -27 TotalAmt02, -26 to -22
        /// Tax01-05, -21 TotalAmt03, -20 to -16 Charges06-10, -15 TotalAmt04, -14 to -10 Tax06-10,
        /// -9 TotalAmt05, -8 to -4 Charges11-15, -3 TotalAmt06, -2 round-off, -1 bill amount.
        /// Column 3 gives a description and column 55 an amount. Any exception stops the remaining
        /// assignments for this call.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Set before reading the grid, so the flag stays "T" when the round-off row's
                // first cell is null or empty.
                ObjInvoice.RndFlag__IM_RndFlag = "T";

                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null)
                {
                    if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                    {
                        // Convert.ToBoolean on a string accepts only "True" or "False", in any
                        // case; any other text throws, and the catch then skips everything below.
                        bool Value = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                        if (Value)
                        {
                            ObjInvoice.RndFlag__IM_RndFlag = "T";
                        }
                        else
                        {
                            ObjInvoice.RndFlag__IM_RndFlag = "F";
                        }
                    }
                }
                
                // Summary-row fields are assigned only when the cell has text, so an empty cell
                // leaves whatever value ObjInvoice already held, not zero.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                
                // TotalAmt01 reads the same cell as GNetAmt, but here null or empty gives 0.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                
                // From here each charge or tax row gives a description, a packed string from
                // SetChargesPerc and an amount. Description cells are read with no null test, so a
                // null cell throws and ends the copy.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                
                // Subtotal rows are read with no null or empty test, so they need a numeric value
                // in column 55.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward no amount cell is tested for null, unlike Charges01-05 and
                // Tax01-03 above.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // Account ids come from global settings, not the grid: Charges11 uses TCSAcc,
                // Tax07 to Tax10 use CESSAcc, CGSTAcc, SGSTAcc and IGSTAcc, and round-off uses
                // RoundOffSales. These lines come last, so a failure earlier in the method leaves
                // them unassigned for that call.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" +
                                            "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds "col31,col5,perc,col2,marker" for one grid row. Column 34 holds a number that may
        /// end with '*', 'x', 'X', '%' or '='; the trailing character becomes the marker, and '#'
        /// is used when there is none. Examples: "5%" gives perc 5 and marker "%"; "12" gives 12
        /// and "#"; null or empty gives 0 and "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with no null test, so a null cell there throws and the
                // method returns null.
                string bolValue = dataGridView1[31, intRow].Value.ToString();
                double bolValue1;
                if (dataGridView1[5, intRow].Value == null)
                {
                    bolValue1 = 0;
                }
                else
                {
                    // A null column 5 becomes 0, but any non-null text must convert to a double or
                    // the method fails.
                    bolValue1 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblPerc;
                string strValue;
                string strValue1;
                string b;
                string StrAddDec;
                if (dataGridView1[34, intRow].Value == null)
                {
                    StrAddDec = "";
                    dblPerc = 0;
                }
                else
                {
                    StrAddDec = dataGridView1[34, intRow].Value.ToString();
                }
                strValue = dataGridView1[2, intRow].Value.ToString();
                // This space is always replaced by one of the three branches below, so it never
                // reaches the result.
                strValue1 = " ";
                dblPerc = 0;
                if (StrAddDec.Length > 1)
                {
                    // Only strings of two or more characters are checked for a marker. A single
                    // character is always parsed as a number, so a lone "%" throws.
                    b = StrAddDec.Substring(StrAddDec.Length - 1, 1);
                    if (b == "*" | b == "x" | b == "X" | b == "%" | b == "=")
                    {
                        strValue1 = b;
                        dblPerc = double.Parse(StrAddDec.Substring(0, StrAddDec.Length - 1));
                    }
                    else
                    {
                        strValue1 = "#";
                        // No recognised marker: the whole text must parse, for example "2.5" gives
                        // perc 2.5 and marker "#".
                        dblPerc = double.Parse(StrAddDec.ToString());
                    }
                }
                else if (StrAddDec.Length == 1)
                {
                    dblPerc = double.Parse(StrAddDec);
                    strValue1 = "#";
                }
                else
                {
                    dblPerc = 0;
                    strValue1 = "#";
                }

                // The doubles are formatted with the current culture, so the fields are split by
                // position only as long as the decimal separator is not a comma.
                string chargesPerc = bolValue + "," + bolValue1 + "," + dblPerc + "," + strValue + "," + strValue1;

                return chargesPerc;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" +
                                            "  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the caller receives null and carries on, so the matching Perc
                // property on ObjInvoice is set to null.
                return null;
            }
        }
    }
}
