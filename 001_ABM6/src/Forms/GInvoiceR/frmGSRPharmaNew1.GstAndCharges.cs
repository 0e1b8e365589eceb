/*
 * Key-press handlers filter what can be typed into the IGST, discount and discount-amount boxes,
 * and the pieces and unit controls rerun GST_Fuction. GST_Fuction reads pieces, rate, discount and
 * three tax percentages from text boxes and writes gross, discount, taxable, each tax, total tax
 * and net back to boxes. SetChargesAndTotal copies the goods totals row and the summary rows at
 * the foot of dataGridView1 into ObjInvoice fields. For each charge or tax row it calls
 * SetChargesPerc to pack that row's detail into one comma-separated string. All three methods
 * report failures through LogMessage, a message box and the exception log, then return normally,
 * so a partly updated result can remain.
 */
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data.SqlClient;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;
using ABM6_Reports.Defination;
using ABM6_Invoice.Defination;



namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew1: Form
    {

        /// <summary>
        /// The box is passed by reference to KeyPressValidation together with the event arguments;
        /// txtDiscAmt below uses the same routine.
        /// </summary>
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared validation for numeric boxes. The discount box below uses its own rules
            // because it also takes suffixes.
            KeyPressValidation(ref txtIgstPer, e);
        }

        /// <summary>
        /// One of four rule sets is chosen from what the text already holds, tested in the order
        /// '.', '=', '%'. Backspace passes in every branch. Other control characters, such as the
        /// one Ctrl+V sends, are refused in every branch. For example, an empty box accepts digits,
        /// '.', '=' and '%', while "10%" accepts only digits, backspace and '.'.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The discount box accepts a number followed by either "%" (percent) or "=" (fixed
            // amount). Once the text holds a '.', another '.' is refused, but a suffix is still
            // allowed while neither suffix is there.
            if (txtDiscper.Text.Contains('.'))
            {
                // For example, "12.5" still accepts '%' and becomes "12.5%", but "12.5%" then
                // refuses '=' and a second '.'.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
                {
                    // Setting Handled to true stops the character from reaching the box.
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // With '=' present and no '.' yet, digits, backspace and a single '.' pass, and a
                // second suffix of either kind is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.' )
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
                // This is the same rule as the '=' branch: with '%' present and no '.', only
                // digits, backspace and '.' pass.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.' )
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
                // Empty or digits-only text reaches this branch, so it is the only state in which
                // a suffix can be typed without a '.' first.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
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
        /// GST_Fuction rewrites this box from the discount box each time it runs, so an amount
        /// typed here lasts only until the next recompute.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// TextChanged fires on every edit, including each keystroke and any assignment to Text, so
        /// partial entries are recomputed as well.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Any change to pieces or unit recomputes the whole line at once.
            GST_Fuction();
        }

        /// <summary>
        /// GST_Fuction reads no value from this combo, so a new selection recomputes with the same
        /// inputs and gives the same figures.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Recomputes the line from pieces/metres and rate and writes every derived box. Example: 3
        /// x 12.50 = 37.50; discount "10" gives 3.75; taxable 33.75. Blank pieces or rate count as
        /// 0. Text that does not parse is reported and logged by the catch, and boxes not yet
        /// written keep their old values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

                // Every working value starts at 0, so a blank input adds nothing: a blank rate
                // gives a gross of 0, and every value after it is 0 too.
                double PCSorMTRS = 0;
                double Rate = 0;
                double TotalAmt = 0;
                double DisPer1 = 0; 
                double DisAmt = 0;
                double Taxable = 0;
                double sgstPer1=0,cgstper1=0,igstper1=0;

                double cgstAmt1 = 0;
                double sgstAmt1 = 0;
                double igstAmt1 = 0;

                double Totaltaxamt,Nestamt;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    // Double.Parse follows the current culture, so the decimal mark it expects
                    // depends on system settings. Text it can't read throws into the catch before
                    // any box is written.
                    PCSorMTRS = Double.Parse(txtPcs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = Double.Parse(txtRate.Text.ToString());
                }

                // Gross is rate times quantity, for example 2.5 x 4 = 10.
                TotalAmt = Rate * PCSorMTRS;
                // Amounts are rounded half away from zero, so 2.675 becomes 2.68 rather than the
                // banker's 2.68/2.67 choice. Each tax is rounded on its own before summing.
                TotalAmt = Math.Round(TotalAmt, 2, MidpointRounding.AwayFromZero);
                
                // ToString with no format drops trailing zeros, so 37.50 shows as "37.5" and 10.00
                // as "10".
                txtTotal1.Text = TotalAmt.ToString();
        
                // A blank discount box leaves DisAmt at 0, so taxable equals gross.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string discountper;
                    // "%" suffix: percent of the line total, rounded to two places as in the
                    // plain-number case. For example, 10% of 33.33 gives 3.33.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        discountper = txtDiscper.Text.ToString();
                        discountper = discountper.Replace("%", string.Empty);
                        // A box holding only "%" is left with nothing after the strip, so the
                        // discount stays 0 and no error is raised.
                        if (discountper.Trim().Length > 0)
                        {
                            DisPer1 = Double.Parse(discountper.ToString());
                            // The percentage is applied to the rounded gross, not to the taxable
                            // value.
                            DisAmt = ((TotalAmt * DisPer1) / 100);
                            DisAmt = Math.Round(DisAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        discountper = txtDiscper.Text.ToString();
                        // The '=' form takes the number as the discount amount itself. For
                        // example, "5=" takes 5 off the gross.
                        discountper = discountper.Replace("=", string.Empty);
                        if (discountper.Trim().Length > 0)
                        {
                            // The fixed amount is not rounded, so "1.234=" on a gross of 37.50
                            // gives a taxable value of 36.266. Each tax is still rounded to two
                            // places.
                            DisAmt = Double.Parse(discountper.ToString());
                        }
                    }
                    else
                    {
                        // A number with no suffix is read as a percentage, so "10" behaves like
                        // "10%".
                        DisPer1 = Double.Parse(txtDiscper.Text.ToString());
                        DisAmt = ((TotalAmt * DisPer1) / 100);
                        DisAmt = Math.Round(DisAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // The box always shows the computed amount and replaces whatever was there,
                // including 0 when no discount was given.
                txtDiscAmt.Text = DisAmt.ToString();


                // Nothing caps the discount, so a fixed amount above the line total gives a
                // negative taxable value, and negative tax follows from it.
                Taxable = TotalAmt - DisAmt;
                // Taxable is not rounded again after the subtraction.
                txtTaxableAmt.Text = Taxable.ToString();
                
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstper1 = Double.Parse(txtcgstper.Text.ToString());
                }
                // All three rates are applied to the same taxable base, and nothing here clears
                // one rate when another is entered.
                cgstAmt1 = ((Taxable * cgstper1) / 100);
                cgstAmt1 = Math.Round(cgstAmt1, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = cgstAmt1.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstPer1 = Double.Parse(txtsgstper.Text.ToString());
                }

                // SGST follows the same steps as CGST. A blank percent box gives 0.
                sgstAmt1 = ((Taxable * sgstPer1) / 100);
                sgstAmt1 = Math.Round(sgstAmt1, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstAmt1.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstper1 = Double.Parse(txtIgstPer.Text.ToString());
                }

                // IGST is computed even when CGST and SGST are set, and all three are added into
                // the total below.
                igstAmt1 = (Taxable * igstper1) / 100;
                igstAmt1 = Math.Round(igstAmt1, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstAmt1.ToString();


                // Net = taxable + CGST + SGST + IGST, each already rounded. For example, 33.75 +
                // 3.04 + 3.04 = 39.83.
                Totaltaxamt = (cgstAmt1 + sgstAmt1 + igstAmt1);
                // Because each tax is rounded first, the total can differ from rounding the
                // combined rate. For example, a taxable 10.05 at 9% CGST and 9% SGST gives 0.90 +
                // 0.90 = 1.80, whereas 18% would round to 1.81.
                txtTotalGST.Text = Totaltaxamt.ToString();
                // Net is the plain sum of taxable and total tax and is not rounded again.
                Nestamt = Taxable + Totaltaxamt;
                txtNetAmt.Text = Nestamt.ToString();
            }
            catch (Exception objE)
            {
                // Errors are shown to the user and written to the exception log. The method then
                // returns without rethrowing, so callers carry on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the message.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills ObjInvoice from the summary rows at the foot of dataGridView1, so the grid's
        /// totals must already be in place when this runs. Nothing is returned. Fields are assigned
        /// one by one, and any exception stops the copy where it happened. Fields set before the
        /// failure keep their new values, and the rest keep whatever an earlier call left.
        /// </summary>
        private  void SetChargesAndTotal()
        {
            try
            {
                // The flag is reset to "T" on every call, so an "F" from an earlier call does not
                // carry over when the flag cell is blank.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // The grid is read from the bottom up, so every offset below counts back from the
                // last row: -1 is the bill amount, -2 round-off, -3 to -32 the charge, tax and
                // subtotal rows, and -33 the goods totals row. Adding or removing a summary row
                // shifts every offset here. With fewer than 33 rows, the first lookup throws and
                // the catch handles it.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean only accepts text such as "True" or "False". Other text
                    // throws, and the rest of the record is then left unset. When this cell is
                    // null or empty, the flag keeps its default of "T".
                    var blnRndOff = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    // Column 0 of the round-off row holds the flag. "True" keeps rounding on and
                    // "False" turns it off.
                    if (blnRndOff == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag ="T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Row Count-33 holds the goods totals. Columns 28, 29, 35, 42, 45, 47, 49, 51, 52
                // and 55 hold pieces, metres, gross, discount, taxable, CGST, SGST, IGST, total
                // GST and net. A blank cell leaves the matching field with whatever value it had
                // before.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }



                // TotalAmt01 reads the same net cell as GNetAmt. Unlike GNetAmt, it is set to 0
                // when the cell is blank, so it never keeps a value from an earlier call.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }


                // Summary rows share one column layout: column 3 is the description and column 55
                // the amount. SetChargesPerc packs the remaining detail of the row into a single
                // string.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc catches its own errors, shows its own message and returns null.
                // That null is stored as is, and this method carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                // This is the same null-or-number rule as Charges01, written as if/else. The null
                // check guards only the amount cell.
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








                // Subtotal rows come after each block of five: Count-27 after charges 01-05, -21
                // after taxes 01-05, -15 after charges 06-10, -9 after taxes 06-10 and -3 after
                // charges 11-15.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 =
                Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 01 to 05 sit at Count-26 to Count-22. The TotalAmt02 subtotal read just
                // above has no null check, so a blank subtotal cell throws before any tax is
                // copied.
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
                // From here on, amount cells have no null check. A null cell throws, and the rows
                // after it are not copied.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());






                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());



                // This is the subtotal row after taxes 01 to 05, read at Count-21.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 06 to 10 sit at Count-20 to Count-16, and none of their cells is
                // null-checked.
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
                // This is the subtotal after charges 06 to 10, at Count-15.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                // Taxes 06 to 10 sit at Count-14 to Count-10. Of these, only taxes 07 to 10 are
                // given ledger accounts at the end of this method.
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
                // Charges 11 to 15 sit at Count-8 to Count-4. Charges 11 is the only charge row
                // given a ledger account below.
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
                // This is the last subtotal, after charges 11 to 15, at Count-3.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());


                // The round-off row at Count-2 is the one whose column 0 supplied the rounding
                // flag at the start.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());

                // The bill amount is taken as the grid shows it and is not recomputed or checked
                // against the subtotals here.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // Ledger accounts are set only after every amount is read. An exception above
                // leaves them unassigned on this record.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;

            }
            catch (Exception objE)
            {
                // The catch does not reset ObjInvoice, so the record can mix values from this call
                // with values from an earlier one.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Returns the row's detail as "col31,col5 amount,charge value,col2 description,formula".
        /// Callers split it on commas, so the field order must stay the same. Returns null if any
        /// step fails.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // intRow is an absolute grid row index. For example, column 31 holding "9", a null
            // column 5, "18%" in column 34 and "GST" in column 2 give "9,0,18,GST,%".
            try
            {
                // Column 31 has no null check, so a blank cell throws into the catch and the
                // method returns null.
                string ChargeSgst = dataGridView1[31, intRow].Value.ToString();
                Double ChargeSgstAmt;

                // A null column-5 cell counts as 0. Columns 2 and 31 get no null check and throw
                // if empty.
                if (dataGridView1[5, intRow].Value == null)
                {
                    ChargeSgstAmt = 0;
                }
                else
                {

                    ChargeSgstAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                Double Charge01;
                string Charge;

                // A null column 34 leaves Charge empty, which later yields the value 0 with
                // formula "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Charge = "";
                    Charge01 = 0;
                }
                else
                {

                    Charge = dataGridView1[34, intRow].Value.ToString();
                }

                string ChargeFormula;
                // A comma inside any cell used here adds an extra field to the packed string and
                // shifts the later positions for whoever splits it.
                string ChargeDesc = dataGridView1[2, intRow].Value.ToString();

                // Every branch below replaces this default, so the single space never reaches the
                // returned string.
                ChargeFormula = " ";
                Charge01 = 0;

                string Qf;

                // A trailing *, x, X, % or = is the formula marker, and the number before it is
                // the value. For example, "18%" gives 18 with "%", and "2.5=" gives 2.5 with "=".
                // Text with no marker is taken as a plain number with formula "#".
                if (Charge.Length > 1)
                {
                    // Only the last character is tested as the marker, so a marker in the middle,
                    // such as "1%5", falls through to a plain parse and throws.
                    Qf = Charge.Substring(Charge.Length - 1, 1);

                    if (Qf == "*" | Qf == "x" | Qf == "X" | Qf == "%" | Qf == "=")
                    {

                        ChargeFormula = Qf;
                        // For example, "12.5*" parses "12.5" with the formula "*". Text before the
                        // marker that isn't a number throws, and the method returns null.
                        Charge01 = Double.Parse(Charge.Substring(0, Charge.Length - 1));
                    }
                    else
                    {
                        // A longer text with no marker, such as "250", is a plain number: value
                        // 250, formula "#".
                        ChargeFormula = "#";
                        Charge01 = Double.Parse(Charge.ToString());
                    }
                }
                else if (Charge.Length == 1)
                {
                    // A single character must be a digit. A lone marker such as "%" reaches
                    // Double.Parse and throws, so the method returns null.
                    Charge01 = Double.Parse(Charge);
                    ChargeFormula = "#";
                }
                else
                {
                    // An empty text gives the value 0 with formula "#".
                    Charge01 = 0;
                    ChargeFormula = "#";
                }

                
                // The numbers are joined with default formatting, so 0.50 appears as "0.5". Under
                // a culture whose decimal mark is a comma, that mark would clash with the field
                // separator.
                string strChargeSuppress = ChargeSgst + "," + ChargeSgstAmt + "," + Charge01 + "," + ChargeDesc + "," + ChargeFormula;
                return strChargeSuppress;
            }
            catch (Exception objE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objE.Message + " Source : " + objE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The null return tells the caller the row failed, and the user has already seen
                // the message.
                return null;
            }

        }
    }
}
