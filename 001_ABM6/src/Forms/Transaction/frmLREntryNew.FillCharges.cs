/*
 * Recalculates the freight line's amounts, discount and GST from the form's text boxes, filters
 * keystrokes in the discount box, and loads saved charge and tax rows back into the grid. Edits to
 * pieces, metres or the rate basis call GST_Fuction, which reads the boxes in a fixed order and
 * writes each result straight back into its read-only counterpart before moving on.
 * FillSetChargesAndTotal copies ObjInvoice values into the last 33 rows of dataGridView1 and hands
 * each stored percentage string to ReversSetChargesPerc to split across four more columns. All
 * three methods share LogMessage and the global exception log.
 */
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace ABM_6.Forms.Transaction
{ 
    public partial class frmLREntryNew : Form
    {
        #region Calculation

        /// <summary>
        /// Passes the box by reference to the shared KeyPressValidation, so the IGST percent box
        /// follows the same key rule as the other numeric boxes that use that helper.
        /// </summary>
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Applicable for all  controls
            KeyPressValidation(ref txtIgstPer, e);
        }

        /// <summary>
        /// Lets the discount box hold a plain percentage, a number ending in '%', or a flat amount
        /// marked with '='. It allows at most one '.' and one marker. Backspace and digits are
        /// always accepted, and setting e.Handled to true drops the key.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Branches are checked in this order, so text that already holds a '.' takes this
            // branch even if it also holds '=' or '%'. That is how a second marker or a second '.'
            // gets refused once both kinds of character are present.
            if (txtDiscper.Text.Contains('.'))
            {
                // With a '.' already present, a second '.' is refused, but '=' or '%' may still be
                // typed while no marker is present yet.
                if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != (char)System.Windows.Forms.Keys.Back) && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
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
                // An '=' is present but no '.', so only digits, backspace and a first '.' pass.
                // Both '%' and a second '=' are refused.
                if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != (char)System.Windows.Forms.Keys.Back) && e.KeyChar != '.')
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
                // Mirrors the '=' branch: with '%' present and no '.', the only extra key allowed
                // is a first '.'.
                if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != (char)System.Windows.Forms.Keys.Back) && e.KeyChar != '.')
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
                // Empty box or digits only: any one of '.', '=' or '%' may be typed as the first
                // non-digit.
                if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != (char)System.Windows.Forms.Keys.Back) && (e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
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
        /// The discount amount box gets the same shared filtering as the IGST percent box.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Applicable for all  controls
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// Each keystroke reruns the whole calculation, so the totals stay in step with the pieces
        /// count.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtMtrs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        public void GST_Fuction()
        {
            try
            {
                double dblPCS = 0;
                double dblMtrs = 0;
                double dblRate = 0;
                
                double dblAmt = 0;
                double dblPerc = 0;
                double dblDisc = 0;
                double dblTotAmt = 0;
                double dblCGSTAmt = 0;
                double dblCGSTPer = 0;
                double dblSGSTAmt = 0;
                double dblSGSTPer = 0;
                double dblIGSTAmt = 0;
                double dblIGSTPer = 0;
                double dblTotGSTAmt = 0;

                // Each quantity box is read only when non-blank, so a cleared box yields 0 rather
                // than a conversion error.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    dblPCS = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    dblMtrs = Convert.ToDouble(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    dblRate = Convert.ToDouble(txtRate.Text.ToString());
                }
                // The rate basis is matched on the combo's exact display text. Any text other than
                // these two strings, including an empty one, falls to the metres rule.
                if (cmbPCSMtrs.Text == "Fixed") // Fixed
                {
                    dblAmt = dblRate;
                }
                else if (cmbPCSMtrs.Text == "Rate * Packgaes") // PCS * Prate
                {
                    // Example: rate 20 with 15 packages gives 300. The metres value is ignored
                    // here.
                    dblAmt = dblRate * dblPCS;
                }
                else
                {
                    dblAmt = dblRate * dblMtrs;
                }

                // Gross is rounded to two places with halves going away from zero before anything
                // is derived from it. The discount and taxes therefore start from the displayed
                // figure.
                dblAmt = Math.Round(dblAmt, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = dblAmt.ToString();

                // The discount text decides its meaning: a '%' makes it a percentage of gross, an
                // '=' makes it a flat amount, and a bare number is also a percentage. Blank leaves
                // the discount at 0.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%")) //Discount Percentage
                    {
                        string strval = txtDiscper.Text.ToString();
                        strval = strval.Replace("%", string.Empty);
                        if (strval.Trim().Length > 0)
                        {
                            dblPerc = Convert.ToDouble(strval.ToString());
                            // Example: gross 500 and "10%" gives 50. Unlike the bare-number case
                            // below, this result is not rounded here.
                            dblDisc = (dblAmt * dblPerc) / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("=")) // Discount Amount.
                    {
                        string strval = txtDiscper.Text.ToString();
                        strval = strval.Replace("=", string.Empty);
                        if (strval.Trim().Length > 0)
                        {
                            // Example: "=75" becomes a flat discount of 75 whatever the gross. A
                            // box holding only "=" leaves the discount at 0.
                            dblDisc = Convert.ToDouble(strval.ToString());
                        }
                    }
                    else
                    {
                        // Example: a bare "10" on gross 333.33 gives 33.333, which is rounded to
                        // 33.33.
                        dblPerc = Convert.ToDouble(txtDiscper.Text.ToString());
                        dblDisc = (dblAmt * dblPerc) / 100;
                        dblDisc = Math.Round(dblDisc, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = dblDisc.ToString();

                // Nothing stops the discount from exceeding gross, so the taxable value can come
                // out negative and the taxes then follow its sign.
                dblTotAmt = dblAmt - dblDisc;
                txtTaxableAmt.Text = dblTotAmt.ToString();

                // --------------- CGST% && AMT---------
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dblCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                // CGST, SGST and IGST are each charged on the same taxable value and rounded
                // separately. So total GST is the sum of three already-rounded amounts rather than
                // the rounded sum of the raw ones.
                dblCGSTAmt = (dblTotAmt * dblCGSTPer) / 100;
                dblCGSTAmt = Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = dblCGSTAmt.ToString();

                // --------------- SGST% && AMT----
                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dblSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                dblSGSTAmt = (dblTotAmt * dblSGSTPer) / 100;
                dblSGSTAmt = Math.Round(dblSGSTAmt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = dblSGSTAmt.ToString();

                // ---------- IGST% && AMT----
                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    dblIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                dblIGSTAmt = (dblTotAmt * dblIGSTPer) / 100;
                dblIGSTAmt = Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = dblIGSTAmt.ToString();

                // No choice is made between CGST/SGST and IGST here. Whatever rates the boxes hold
                // are all applied and added.
                dblTotGSTAmt = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;

                txtTotalGST.Text = dblTotGSTAmt.ToString();

                // The GST total variable is reused to hold the net amount once the GST box has
                // been written.
                dblTotGSTAmt = dblTotAmt + dblTotGSTAmt;
                txtNetAmt.Text = dblTotGSTAmt.ToString();

            }                                                                                                                 catch (Exception ex)
            {
                // Same catch body as the other methods in this file: it builds "Err ~ form ~
                // method() : message Source : source", shows it and writes it to the global
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SET-CHARGES
        /// <summary>
        /// Splits a comma-separated string into ledger, percentage, charge type, tax flag and tax
        /// type, and stores them in columns 31, 5, 34 and 2 of row intRow. The first four fields
        /// must each be followed by a comma. The fifth field is everything after the fourth comma,
        /// commas included. Example: "A,2.5,B,C,D" puts "A", "2.5", "B" and "C" in columns 31, 5,
        /// 34 and 2, then changes column 34 to "BD". With fewer than four commas IndexOf returns
        /// -1, Substring throws, and the catch shows and logs the error.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strCalu1 = "";
                strCalu1 = strPerc;
                // The ledger field is everything before the first comma. An empty field is
                // allowed, since ",5,..." yields an empty ledger.
                string strSetchgLedg = strCalu1.Substring(0, strCalu1.IndexOf(','));
                // The length argument equals the characters left after the comma, so strCalu1
                // becomes exactly the unread tail of the string. The same pattern repeats for each
                // later field.
                strCalu1 = strCalu1.Substring(strCalu1.IndexOf(',') + 1, strCalu1.Length - strSetchgLedg.Length - 1);
                string strChgPerc = strCalu1.Substring(0, strCalu1.IndexOf(','));
                strCalu1 = strCalu1.Substring(strCalu1.IndexOf(',') + 1, strCalu1.Length - strChgPerc.Length - 1);
                // The percentage must parse as a number. Writing it back through ToString
                // normalises the text, so "05.50" is stored as "5.5".
                double dblChgPerc = Convert.ToDouble(strChgPerc);
                string strChgType = strCalu1.Substring(0, strCalu1.IndexOf(','));
                strCalu1 = strCalu1.Substring(strCalu1.IndexOf(',') + 1, strCalu1.Length - strChgType.Length - 1);
                string strTaxType = "";
                string strIsTax = strCalu1.Substring(0, strCalu1.IndexOf(','));
                strCalu1 = strCalu1.Substring(strCalu1.IndexOf(',') + 1, strCalu1.Length - strIsTax.Length - 1);
                strTaxType = strCalu1;
                // All parsing finishes before any cell is written. A malformed string therefore
                // changes none of the row's cells.
                dataGridView1[31, intRow].Value = strSetchgLedg;
                dataGridView1[5, intRow].Value = dblChgPerc.ToString();
                dataGridView1[34, intRow].Value = strChgType;
                dataGridView1[2, intRow].Value = strIsTax;
                // "#" means no tax type, so column 34 keeps the plain charge type. Any other value
                // is appended directly, with no separator.
                if (strTaxType == "#") { dataGridView1[34, intRow].Value = strChgType; } else { dataGridView1[34, intRow].Value = strChgType + strTaxType; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the last 33 grid rows, counted back from the end, from ObjInvoice in this fixed
        /// layout. TotalAmt01 comes first, then five charges. After them come TotalAmt02, five
        /// taxes, TotalAmt03, five charges, TotalAmt04, five taxes, TotalAmt05 and five charges.
        /// The last three rows are TotalAmt06, round-off and bill amount. Column 3 takes
        /// descriptions and column 35 takes amounts, and ReversSetChargesPerc fills columns 31, 5,
        /// 34 and 2. The grid must already hold at least 33 rows in that layout, or the negative
        /// row index throws.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Rows are addressed from Rows.Count, so any extra rows above the block do not
                // shift these positions.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // If any ObjInvoice value read here is null, its ToString call throws. Filling
                // then stops at that row and earlier rows keep their new values.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // A bad percentage string is caught and reported inside ReversSetChargesPerc
                // itself, so this method carries on to write the amount and the remaining rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Subtotal rows get only an amount in column 35, with no description or
                // percentage.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The final three rows take the sixth subtotal, the round-off and the bill amount,
                // so the bill amount always ends up in the grid's last row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Unlike the other two catches in this file, this one only logs the message and
                // shows nothing to the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        #endregion
    }
}
