/*
 * Part of the dress purchase form, handling tax and extra amounts in two separate steps.
 * GST_Fuction_Grid goes through the item grid and works on each row whose column 10 holds "I". It
 * takes the row's base amount from column 45 and applies the three rates in columns 46, 48 and 50.
 * It writes the three amounts to columns 47, 49 and 51, their sum to column 52 and the base plus
 * that sum to column 55. SetAddLess reads fifteen charge amounts and ten tax amounts from
 * ObjInvoice and sorts each one into AddAmt or LessAmt by the sign character of its matching Perc
 * string, then adds the round-off. It never resets either total, so each call adds onto whatever
 * values are already there.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using ObbeNix;
using Microsoft.VisualBasic;
using System.Reflection;
using ABM6_Invoice;
using LorraTor;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Item;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : Form
    {        
        /// <summary>
        /// Rewrites the GST columns of every matching row from the current base amount and rates,
        /// so it can be called again after any edit. Rows whose column 10 is not "I" are left as
        /// they are. Any exception, such as a null cell or a rate that will not parse, stops the
        /// loop at that row. Rows already processed keep their new values, and later rows are not
        /// touched.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Calling ToString on a null cell value throws here, which sends control to
                    // the catch block before any later row is processed.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The locals are declared inside the row block, so every rate and amount
                        // starts at zero for each row. A blank rate cell therefore gives a zero
                        // amount instead of reusing the previous row's rate.
                        double di = 0; double dSameTaxRate_CGST_amt = 0; double dCGST_tax_rate = 0;
                        double dInterTaxRate_IGST_amt = 0; double dIGST_tax_rate = 0; double dSameTaxRate_SGST_amt = 0; double dSGST_tax_rate = 0;
                        double dReverseAmt = 0; double dsGST_Amt = 0;
                        di = Convert.ToDouble(dataGridView1[45, i].Value.ToString());                        
                        // For an unregistered party without reverse charge, no rate is read at
                        // all. All three GST columns get zero, column 52 gets zero and column 55
                        // gets the base amount unchanged.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            // Column 51 receives dReverseAmt, which is still zero at this point,
                            // so it is cleared the same way as columns 47 and 49.
                            dataGridView1[47, i].Value = dSameTaxRate_CGST_amt.ToString();
                            dataGridView1[49, i].Value = dInterTaxRate_IGST_amt.ToString();
                            dataGridView1[51, i].Value = dReverseAmt.ToString();
                            dsGST_Amt = dSameTaxRate_CGST_amt + dInterTaxRate_IGST_amt + dReverseAmt;
                            dataGridView1[52, i].Value = dsGST_Amt.ToString();
                            // dsGST_Amt is reused, first as the GST sum for column 52 and then as
                            // base plus GST for column 55. The write to column 52 must come before
                            // this line.
                            dsGST_Amt = (di) + dsGST_Amt;
                            dataGridView1[55, i].Value = dsGST_Amt.ToString();
                        }
                        else
                        {
                            // A null or whitespace rate cell keeps the rate at zero. A non-blank
                            // value that is not a number makes double.Parse throw.
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                dCGST_tax_rate = double.Parse(dataGridView1[46, i].Value.ToString());
                            }
                            // The amount is base times rate over 100, rounded to 2 places with
                            // halves going away from zero. For example, a base of 1000 at 2.5
                            // gives 25.00, and a base of 333.33 at 9 gives 29.9997, which becomes
                            // 30.00. A base of 5 at 2.5 gives exactly 0.125, which becomes 0.13
                            // rather than the 0.12 that banker's rounding would give.
                            dSameTaxRate_CGST_amt = (di * dCGST_tax_rate / 100);
                            dSameTaxRate_CGST_amt = Math.Round(dSameTaxRate_CGST_amt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, i].Value = (dSameTaxRate_CGST_amt).ToString();
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                dIGST_tax_rate = double.Parse(dataGridView1[48, i].Value.ToString());
                            }
                            // This uses the same formula and rounding as the amount above, with
                            // the rate taken from column 48 and the result written to column 49.
                            dInterTaxRate_IGST_amt = (di * dIGST_tax_rate / 100);
                            dInterTaxRate_IGST_amt = Math.Round(dInterTaxRate_IGST_amt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, i].Value = (dInterTaxRate_IGST_amt).ToString();

                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                dSGST_tax_rate = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            // This also uses the same formula, with the rate from column 50 and
                            // the result written to column 51.
                            dSameTaxRate_SGST_amt = (di * dSGST_tax_rate / 100);
                            dSameTaxRate_SGST_amt = Math.Round(dSameTaxRate_SGST_amt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = (dSameTaxRate_SGST_amt).ToString();

                            // The total adds the three already-rounded amounts, so column 52
                            // always equals the sum of columns 47, 49 and 51 as shown. For
                            // example, a base of 1000 at 9, 0 and 9 gives 90, 0 and 90. Column 52
                            // then gets 180 and column 55 gets 1180.
                            dsGST_Amt = dSameTaxRate_CGST_amt + dInterTaxRate_IGST_amt + dSameTaxRate_SGST_amt;
                            dataGridView1[52, i].Value = (dsGST_Amt).ToString();
                            dsGST_Amt = (di) + dsGST_Amt;
                            dataGridView1[55, i].Value = dsGST_Amt.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. The same text is shown to the user and written to the exception log, and
                // the grid keeps whatever values were written before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Adds every nonzero charge and tax amount on ObjInvoice to AddAmt or LessAmt, then adds
        /// the round-off and rounds both totals. An amount goes to AddAmt only when the first
        /// character of its Perc string is "+". Any other first character sends it to LessAmt. The
        /// amount is added as stored and is not negated, so a less charge of 30 raises LessAmt by
        /// 30. There is no exception handling here, so errors pass to the caller.
        /// </summary>
        private void SetAddLess()
        {
            // sVal is always reassigned inside each block before it is compared, so this starting
            // value is never what decides a branch.
            string sVal = "+";
            if (this.ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // The Perc string is read only when the amount is nonzero. If that string is
                // empty, Substring(0, 1) throws ArgumentOutOfRangeException, and a null string
                // throws NullReferenceException. For example, Perc "+5" with an amount of 50 adds
                // 50 to AddAmt.
                sVal = this.ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // This branch also catches first characters such as "-", a digit or a space,
                    // because only "+" goes to AddAmt.
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }

            if (this.ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                sVal = this.ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }

            if (this.ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                sVal = this.ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }

            if (this.ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                sVal = this.ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }

            if (this.ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                sVal = this.ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }

            // The tax slots follow exactly the same sign rule as the charges. The blocks run in
            // this order: charges 01-05, taxes 01-05, charges 06-10, taxes 06-10, then charges
            // 11-15.
            if (this.ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                sVal = this.ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }

            if (this.ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                sVal = this.ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }

            if (this.ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                sVal = this.ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }

            if (this.ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                sVal = this.ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }

            if (this.ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                sVal = this.ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }

            // Charges 06 to 10 resume here after the first five tax slots. Since each block only
            // adds, the order changes nothing but the sequence of additions.
            if (this.ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                sVal = this.ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }

            if (this.ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                sVal = this.ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }

            if (this.ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                sVal = this.ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }

            if (this.ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                sVal = this.ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }

            if (this.ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                sVal = this.ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }

            // Taxes 06 to 10 use the same first-character test on their Perc strings.
            if (this.ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                sVal = this.ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }

            if (this.ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                sVal = this.ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }

            if (this.ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                sVal = this.ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }

            if (this.ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                sVal = this.ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }

            if (this.ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                sVal = this.ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);   
                if (sVal == "+" && this.ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // Charges 11 to 15 are the last slots handled and follow the same pattern as the
            // earlier charges.
            if (this.ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                sVal = this.ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (sVal == "+" && this.ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }
            if (this.ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                sVal = this.ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (sVal == "+" && this.ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }
            if (this.ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                sVal = this.ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (sVal == "+" && this.ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }
            if (this.ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                sVal = this.ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (sVal == "+" && this.ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }
            if (this.ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                sVal = this.ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (sVal == "+" && this.ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    this.ObjInvoice.LessAmt__IM_LessAmt += this.ObjInvoice.Charges15Amt__IM_Charges15Amt ;
                }
            }

            // A negative round-off is subtracted from LessAmt, which raises it by the size of the
            // round-off. For example, -0.40 adds 0.40 to LessAmt, while +0.30 adds 0.30 to AddAmt.
            // A zero round-off takes the add branch and changes nothing.
            if (this.ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                this.ObjInvoice.LessAmt__IM_LessAmt -= this.ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                this.ObjInvoice.AddAmt__IM_AddAmt += this.ObjInvoice.RoundOff__IM_RndOff;
            }
            // The two-argument Math.Round uses banker's rounding (to even), unlike the
            // AwayFromZero rounding in GST_Fuction_Grid. So a total sitting exactly on a half cent
            // goes to the even digit.
            this.ObjInvoice.AddAmt__IM_AddAmt = Math.Round(this.ObjInvoice.AddAmt__IM_AddAmt, 2);
            this.ObjInvoice.LessAmt__IM_LessAmt = Math.Round(this.ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
