/*
 * Works out GST amounts for item rows in dataGridView1 and folds the invoice's charge and tax
 * lines into two running totals on ObjInvoice. GST_Fuction_Grid visits every grid row whose column
 * 10 holds "I". It takes the base amount from column 45 and the three percentages from columns 46,
 * 48 and 50. It writes the three tax amounts to columns 47, 49 and 51, their sum to column 52, and
 * base plus tax to column 55. SetAddLess reads fifteen charge amounts, ten tax amounts and the
 * round-off from ObjInvoice and adds each one onto AddAmt or LessAmt without clearing them first,
 * so every call builds on the totals it finds.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        /// <summary>
        /// Recomputes the GST cells for all qualifying rows on each call and returns nothing. Any
        /// exception, for example a non-numeric amount or a null cell, is caught once for the whole
        /// loop. The loop stops at that row, so rows before it keep their new values and rows after
        /// it keep their old ones.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                // Each row is handled on its own and reads only its own cells. Rows whose column
                // 10 is anything other than "I" are left exactly as they were.
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {
                    // The comparison is exact and case-sensitive, so "i" or " I" does not qualify
                    // the row.
                    if (dataGridView1[10, r].Value.ToString() == "I")
                    {
                        // These locals are declared inside the row block, so every row starts at
                        // zero. A percentage from one row can never carry over to the next, and a
                        // blank percentage cell simply leaves its tax at 0.
                        double amt = 0;
                        double GstPerc = 0;
                        double Igstamt = 0;
                        double CGstPerc = 0;
                        double Cgstamt = 0;
                        double Sgstamt = 0;
                        double SGstPerc = 0;
                        double total = 0;


                        amt = System.Convert.ToDouble(dataGridView1[45, r].Value.ToString());

                        // For an unregistered party without reverse charge, no tax is applied and
                        // the percentage cells are ignored. The three amount cells get "0" and
                        // column 52 gets "0". Column 55 gets the base amount alone, so an amount
                        // of 1000 writes "1000" there.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, r].Value = Igstamt.ToString();
                            dataGridView1[49, r].Value = Cgstamt.ToString();
                            dataGridView1[51, r].Value = Sgstamt.ToString();

                            total = Igstamt + Cgstamt + Sgstamt;

                            dataGridView1[52, r].Value = total.ToString();
                            total = amt + total;
                            dataGridView1[55, r].Value = total.ToString();


                        }
                        else
                        {
                            // The percentage is parsed only when the cell is non-null and not
                            // blank, so an empty cell means 0% rather than an error. A cell
                            // holding non-numeric text still makes double.Parse throw.
                            if (dataGridView1[46, r].Value != null && dataGridView1[46, r].Value.ToString().Trim() != "")
                            {
                                GstPerc = double.Parse(dataGridView1[46, r].Value.ToString());
                            }
                            // The tax is amount × percent / 100, rounded to two decimals with
                            // midpoint values rounded away from zero. For example, 1000 at 18%
                            // gives 180.00. An amount of 2.50 at 5% gives 0.125, which becomes
                            // 0.13 rather than the banker's 0.12.
                            Igstamt = amt * GstPerc / 100;
                            Igstamt = Math.Round(Igstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, r].Value = Igstamt.ToString();


                            // CGST follows the same rule as IGST: a blank cell counts as 0%, and
                            // the result is rounded to two decimals away from zero before it is
                            // written to column 49.
                            if (dataGridView1[48, r].Value != null && dataGridView1[48, r].Value.ToString().Trim() != "")
                            {
                                CGstPerc = double.Parse(dataGridView1[48, r].Value.ToString());
                            }
                            Cgstamt = amt * CGstPerc / 100;
                            Cgstamt = Math.Round(Cgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, r].Value = Cgstamt.ToString();

                            // SGST is computed the same way from column 50 and written to column
                            // 51.
                            if (dataGridView1[50, r].Value != null && dataGridView1[50, r].Value.ToString().Trim() != "")
                            {
                                SGstPerc = double.Parse(dataGridView1[50, r].Value.ToString());
                            }
                            Sgstamt = amt * SGstPerc / 100;
                            Sgstamt = Math.Round(Sgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, r].Value = Sgstamt.ToString();

                            // All three amounts go into the sum, whichever ones are filled. For
                            // example, 1000 with CGST 9% and SGST 9% gives 90 + 90 = 180. Column
                            // 52 gets "180" and column 55 gets "1180". If IGST were also filled,
                            // it would be added on top.
                            total = Igstamt + Cgstamt + Sgstamt;

                            // Results are stored as strings through ToString, which uses the
                            // current culture's format. Code that later reads these cells must
                            // parse them with the same culture.
                            dataGridView1[52, r].Value = total.ToString();
                            total = amt + total;
                            dataGridView1[55, r].Value = total.ToString();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source with "~" separators. It is shown to the user and then written through the
                // global exception log, so a failure never reaches the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Adds every nonzero charge and tax amount on ObjInvoice to either AddAmt or LessAmt, then
        /// applies the round-off and rounds both totals to two decimals. The first character of
        /// each line's matching Perc string picks the side: "+" goes to AddAmt and any other
        /// character goes to LessAmt. The amount is added as stored, so a deduction is kept as a
        /// positive value in LessAmt. A nonzero amount needs a non-empty Perc string. Substring(0,
        /// 1) throws on an empty string, and calling it on null throws too. Nothing here catches
        /// that, so the exception reaches the caller, and lines handled before it have already been
        /// added.
        /// </summary>
        private void SetAddLess()
        {
            // The default "+" is never used for a decision, because every block that reads
            // ObjSymbol first overwrites it from its own Perc string.
            String ObjSymbol = "+";
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character counts, so a Perc of "+5" sends the amount to AddAmt
                // and "-2" sends it to LessAmt. A Perc that starts with a digit, such as "5", also
                // lands in LessAmt.
                ObjSymbol = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);

                // The amount is already known to be nonzero at this point, so the symbol alone
                // decides the branch.
                if (ObjSymbol == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {

                    // For example, Charges01Amt of 50 with a Perc starting with "-" raises LessAmt
                    // by 50. A negative amount on this side would lower LessAmt instead.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }



            // Charges02 to Charges05 repeat the same rule. Each block overwrites ObjSymbol from
            // its own Perc before testing it.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }



            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }


            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }

            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;

                }
            }

            // Taxes follow the same sign rule as charges. Tax01 to Tax05 are handled after
            // Charges01 to Charges05.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }


            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }


            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                // The sign for Tax03 comes from the Tax03Perc property. The decision rule is the
                // same as in the other blocks.
                ObjSymbol = ObjInvoice.Tax03Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }


            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }

            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }


            // Charges06 to Charges10 come next. Every line is summed before the final rounding, so
            // the order of these blocks does not change which total a line joins.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }


            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {

                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;

                }
            }

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }


            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }

            // Tax06 to Tax10 follow the same rule: skipped when the amount is zero, otherwise sent
            // to AddAmt or LessAmt by the first character of Perc.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }


            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }


            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;

                }
            }

            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                ObjSymbol = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;

                }
            }


            // Charges11 to Charges15 are the last charge lines and are followed only by the
            // round-off.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }


            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);

                if (ObjSymbol == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;

                }
            }



            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }

            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }


            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                ObjSymbol = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (ObjSymbol == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;

                }
            }

            // A negative round-off is subtracted from LessAmt, which makes that total grow by its
            // size: a round-off of -0.40 adds 0.40 to LessAmt. A zero or positive round-off goes
            // to AddAmt, so 0.30 adds 0.30 there and zero changes nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                ObjInvoice.LessAmt__IM_LessAmt -= ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.RoundOff__IM_RndOff;

            }

            // Both totals are rounded to two decimals with Math.Round's default to-even midpoint
            // rule, unlike the away-from-zero rule used for the grid. For example, 10.125 becomes
            // 10.12 here, while the grid rule would give 10.13.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
