/*
 * Works out per-line GST on the form's item grid and folds the invoice's charge and tax amounts
 * into its add and less totals. GST_Fuction_Grid walks dataGridView1 and handles only rows whose
 * column 10 reads "I". For each such row it reads the amount from column 45 and up to three
 * percentages from columns 46, 48 and 50, then writes the three tax amounts, their sum and the
 * line total back into the row as strings. SetAddLess works only on ObjInvoice: each nonzero
 * amount among fifteen charge slots, ten tax slots and the round-off goes to AddAmt or LessAmt.
 * The two methods share no state.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {
        /// <summary>
        /// Recomputes tax cells for every qualifying grid row in one pass and returns nothing.
        /// Results live only in the grid cells, so any code that reads columns 47 to 55 must call
        /// this first.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                // A single try wraps the whole loop, so the first row that throws stops the pass.
                // Rows before it keep their new values, and later rows keep whatever they held.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // A null cell in column 10 throws NullReferenceException here, which the catch
                    // below turns into a message. Rows with any other value are skipped untouched.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        // The locals are reset to zero for each row, so an empty percentage cell
                        // yields a zero tax rather than the previous row's rate.
                        double _Amount = 0;
                        double _Tax1Perc = 0;
                        double _Tax1Amt = 0;
                        double _Tax2Perc = 0;
                        double _Tax2Amt = 0;
                        double _Tax3Perc = 0;
                        double _Tax3Amt = 0;
                        double _Total = 0;

                        _Amount = Convert.ToDouble(dataGridView1[45, j].Value.ToString());

                        // The text match is exact and case-sensitive. Any other combo text, or a
                        // checked reverse-charge box, takes the percentage branch instead.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            // In this branch all three tax amounts stay at zero, so the tax cells
                            // and the tax total in column 52 show "0" whatever percentages the row
                            // holds.
                            dataGridView1[47, j].Value = _Tax1Amt.ToString();
                            dataGridView1[49, j].Value = _Tax2Amt.ToString();
                            dataGridView1[51, j].Value = _Tax3Amt.ToString();

                            _Total = _Tax1Amt + _Tax2Amt + _Tax3Amt;
                            dataGridView1[52, j].Value = _Total.ToString();

                            // With no tax, column 55 simply repeats the amount, for example 1000
                            // gives "1000".
                            _Total = _Amount + _Total;
                            dataGridView1[55, j].Value = _Total.ToString();
                        }
                        else
                        {
                            // A blank or whitespace-only cell leaves the rate at zero. A null
                            // Value throws instead, because ToString is called on it.
                            if (dataGridView1[46, j].Value.ToString().Trim() != "")
                                _Tax1Perc = double.Parse(dataGridView1[46, j].Value.ToString());

                            // The rate is a plain percentage of the amount. For example, 1000 at 9
                            // gives 90.
                            _Tax1Amt = (_Amount * _Tax1Perc) / 100;
                            // Each tax is rounded to two decimals on its own, with halves going
                            // away from zero. For example, 12.5 at 5 gives 0.625, which becomes
                            // 0.63. Summing rounded parts can differ from rounding the summed
                            // rate.
                            _Tax1Amt = Math.Round(_Tax1Amt, 2, MidpointRounding.AwayFromZero); 
                            dataGridView1[47, j].Value = _Tax1Amt.ToString();

                            // The second and third rates follow the same blank-means-zero rule as
                            // the first, each in its own cell.
                            if (dataGridView1[48, j].Value.ToString().Trim() != "")
                                _Tax2Perc = double.Parse(dataGridView1[48, j].Value.ToString());

                            _Tax2Amt = (_Amount * _Tax2Perc) / 100;
                            _Tax2Amt = Math.Round(_Tax2Amt, 2, MidpointRounding.AwayFromZero); 
                            dataGridView1[49, j].Value = _Tax2Amt.ToString();

                            if (dataGridView1[50, j].Value.ToString().Trim() != "")
                                _Tax3Perc = double.Parse(dataGridView1[50, j].Value.ToString());

                            _Tax3Amt = (_Amount * _Tax3Perc) / 100;
                            _Tax3Amt = Math.Round(_Tax3Amt, 2, MidpointRounding.AwayFromZero); 
                            dataGridView1[51, j].Value = _Tax3Amt.ToString();

                            // Column 52 gets the sum of the already-rounded taxes. For example, 90
                            // + 90 + 0 gives 180.
                            _Total = _Tax1Amt + _Tax2Amt + _Tax3Amt;
                            dataGridView1[52, j].Value = _Total.ToString();

                            // Column 55 is the amount plus total tax. For example, 1000 + 180
                            // gives "1180". Column 52 keeps the tax-only figure because _Total is
                            // reused here.
                            _Total = _Amount + _Total;
                            dataGridView1[55, j].Value = _Total.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message holds the form name, this method's name, the exception text and its
                // source. It is shown to the user and then written through the global exception
                // log, and nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }

        /// <summary>
        /// Adds each nonzero charge, tax and round-off amount on ObjInvoice onto AddAmt or LessAmt.
        /// It never clears those totals first, so calling it twice without resetting them counts
        /// every amount twice. There is no try block, so any exception reaches the caller.
        /// </summary>
        private void SetAddLess()
        {
            // The sign variable is overwritten before each use. The "+" it starts with is never
            // read on its own, because every branch assigns it first.
            string _ChargesPerc = "+";

            // A zero amount is skipped completely, so its Perc string is not read and may be empty
            // or null without error.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character of the Perc string decides the direction. An empty
                // string makes Substring throw ArgumentOutOfRangeException, and a null string
                // throws NullReferenceException.
                _ChargesPerc = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);

                // Exactly "+" sends the amount to AddAmt. Any other first character, such as "-"
                // or a digit, sends it to LessAmt. The amount is added as it stands in both cases,
                // so a stored negative amount lowers the chosen total.
                if (_ChargesPerc == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
            }

            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
            }

            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
            }

            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
            }

            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
            }

            // The tax slots follow the same rule as the charges: the sign comes from the first
            // character of the matching Perc string.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
            }

            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
            }

            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax03Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
            }

            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
            }

            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
            }

            // Charges 06 to 10 are handled after taxes 01 to 05. The order does not change the
            // sums, which are only rounded at the end.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
            }

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
            }

            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
            }

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
            }

            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
            }

            // Taxes 06 to 10 repeat the same sign-by-first-character rule.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
            }

            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
            }

            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
            }

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
            }

            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
            }

            // Charges 11 to 15 complete the fifteen charge slots, and each is checked only when
            // its amount is nonzero.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + (ObjInvoice.Charges11Amt__IM_Charges11Amt * -1);
            }

            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
            }

            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
            }

            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
            }

            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                _ChargesPerc = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);

                if (_ChargesPerc == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
            }

            // The round-off always lands in one total by its own sign and uses no Perc string. A
            // zero round-off takes the else branch and adds nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative round-off raises LessAmt by its size. For example, -0.40
                // adds 0.40 to LessAmt.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // A positive round-off, such as 0.30, is added to AddAmt as it stands.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;    
            }

            // Math.Round with no mode rounds halves to even, so 2.125 becomes 2.12. This differs
            // from the away-from-zero rounding used for the per-line taxes.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
