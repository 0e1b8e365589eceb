/*
 * Recalculates per-row GST amounts in the purchase grid and folds the invoice's charge, tax and
 * round-off amounts into two running totals. GST_Fuction_Grid walks the grid rows marked "I". For
 * each one it reads the amount and three rate cells, then writes back three rounded tax amounts,
 * their sum, and the amount plus that sum. SetAddLess reads fifteen charge slots and ten tax slots
 * on ObjInvoice. It sends each non-zero amount into AddAmt or LessAmt according to the first
 * character of its percentage text, then adds the round-off. The grid method only overwrites
 * columns it never reads, so rerunning it gives the same figures, whereas SetAddLess accumulates
 * onto ObjInvoice every time it runs.
 */
namespace ABM_6.Forms.GPurchase {
    using ABM6_Invoice;
    using ABM6_Item;
    using LorraTor;
    using IxveRix;
    using ABM6_Reference;
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using Weldano;

    public partial class frmGPurchaseVALVIVELNew : Form {

        #region " GST Fuction  - Grid "
        /// <summary>
        /// Recomputes the GST output columns 47, 49, 51, 52 and 55 from input columns 45, 46, 48
        /// and 50. Because the outputs are never read back, the method can be rerun after any edit
        /// to those inputs.
        /// </summary>
        public void GST_Fuction_Grid() {
            try {
                // Iterates by index over every row. An exception on any row jumps to the catch
                // block and ends the loop, so earlier rows stay updated and later rows keep their
                // old values.
                for (int p = 0; p < dataGridView1.Rows.Count; p++) {
                    // Only rows whose column 10 reads exactly "I" (case-sensitive, untrimmed) are
                    // taxed; every other row keeps whatever tax values it already had.
                    if (this.dataGridView1[10, p].Value.ToString() == "I") {
                        double _Amount = 0;
                        double _CGSTRatein = 0;
                        double _CGSTRate = 0;
                        double _CGSTAmt = 0;
                        double _SGSTRatein = 0;
                        double _SGSTRate = 0;
                        double _SGSTAmt = 0;
                        double _IGSTRatein = 0;
                        double _IGSTRate = 0;
                        double _IGSTAmt = 0;
                        double _TaxableValue = 0;

                        _Amount = System.Convert.ToDouble(dataGridView1[45, p].Value.ToString());
                        // For an unregistered supplier without reverse charge no GST applies, so
                        // the still-zero locals are written as "0" and the final column equals the
                        // plain amount; for example, amount 1000 gives 0, 0, 0, a total tax of 0
                        // and 1000. Registered or reverse-charge rows take the rate path below.
                        if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked) {
                            dataGridView1[47, p].Value = _CGSTAmt.ToString();
                            dataGridView1[49, p].Value = _SGSTAmt.ToString();
                            dataGridView1[51, p].Value = _IGSTAmt.ToString();
                            _TaxableValue = _CGSTAmt + _SGSTAmt + _IGSTAmt;
                            dataGridView1[52, p].Value = _TaxableValue.ToString();
                            _TaxableValue = _Amount + _TaxableValue;
                            dataGridView1[55, p].Value = _TaxableValue.ToString();
                        } else {
                            // A blank or whitespace-only rate cell leaves the rate at zero, so
                            // that tax comes out as 0; non-blank text that is not a number makes
                            // double.Parse throw.
                            if (this.dataGridView1[46, p].Value.ToString().Trim() != "") {
                                _CGSTRatein = double.Parse(this.dataGridView1[46, p].Value.ToString());
                            }
                            // Despite its name, _CGSTRate holds the tax amount, which is the
                            // amount times the percent over 100; for example, 1000 at 9 gives 90.
                            _CGSTRate = (_Amount * _CGSTRatein) / 100;
                            // Rounds to two decimals with midpoints going away from zero, so an
                            // exact 0.125 becomes 0.13 rather than 0.12. Each tax is rounded on
                            // its own before the three are summed.
                            _CGSTRate = Math.Round(_CGSTRate, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, p].Value = _CGSTRate.ToString();
                            if (this.dataGridView1[48, p].Value.ToString().Trim() != "") {
                                _SGSTRatein = double.Parse(this.dataGridView1[48, p].Value.ToString());
                            }
                            _SGSTRate = (_Amount * _SGSTRatein) / 100;
                            _SGSTRate = Math.Round(_SGSTRate, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, p].Value = _SGSTRate.ToString();
                            if (this.dataGridView1[50, p].Value.ToString().Trim() != "") {
                                _IGSTRatein = double.Parse(this.dataGridView1[50, p].Value.ToString());
                            }
                            // IGST is computed the same way and independently of CGST and SGST.
                            // Nothing here makes them mutually exclusive, so all three are applied
                            // when all three rate cells hold values.
                            _IGSTRate = (_Amount * _IGSTRatein) / 100;
                            _IGSTRate = Math.Round(_IGSTRate, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, p].Value = _IGSTRate.ToString();
                            // Column 52 gets the total of the three rounded tax amounts, and
                            // column 55 gets the amount plus that total; 1000 at 9% CGST and 9%
                            // SGST gives 180 and 1180.
                            _TaxableValue = _CGSTRate + _SGSTRate + _IGSTRate;
                            dataGridView1[52, p].Value = _TaxableValue.ToString();
                            _TaxableValue = _Amount + _TaxableValue;
                            dataGridView1[55, p].Value = _TaxableValue.ToString();
                        }
                    }
                }
            } catch (Exception ex) {
                //here we use a indicative symbol for returned error form as ~
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The error is shown to the user and written to the exception log in the
                // "~"-separated form, naming the form and this method. It is not rethrown, so the
                // caller continues as if every row had been processed.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion " GST Fuction  - Grid "
        #region " Set AddLess "
        /// <summary>
        /// This Fucntion is used after calculation to fix the correct amount
        /// </summary>
        private void SetAddLess() {
            // The initial "+" is never what gets tested, because each slot reads its own first
            // character before the comparison.
            string _AddLess = "+";
            // Amounts are added onto the current AddAmt and LessAmt rather than replacing them, so
            // those totals must be set before this call, and calling twice counts every slot
            // twice. Slots with a zero amount are skipped, and their percentage text is never
            // read.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) {
                // A non-zero amount needs percentage text of at least one character, or Substring
                // throws. This method has no catch, so such an exception reaches the caller with
                // the totals already partly changed.
                _AddLess = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // Only "+" routes to AddAmt; any other first character, such as "-" or a space,
                // routes to LessAmt. The amount's own sign is not examined, so a "+" slot holding
                // -20 lowers AddAmt by 20, and a slot starting "-" holding 50 raises LessAmt by
                // 50.
                if (_AddLess == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) {
                _AddLess = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) {
                _AddLess = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) {
                _AddLess = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) {
                _AddLess = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // Slots are visited in the order Charges01–05, Tax01–05, Charges06–10, Tax06–10,
            // Charges11–15. The order does not change the result, because each step is a plain
            // addition and both totals are rounded only at the end.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) {
                _AddLess = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) {
                _AddLess = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) {
                _AddLess = ObjInvoice.Tax03Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) {
                _AddLess = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) {
                _AddLess = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) {
                _AddLess = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) {
                _AddLess = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) {
                _AddLess = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) {
                _AddLess = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) {
                _AddLess = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) {
                _AddLess = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) {
                _AddLess = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) {
                _AddLess = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) {
                _AddLess = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) {
                _AddLess = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // The last five charge slots finish the pass over all 25 slots. After this point each
            // total holds every non-zero charge and tax amount once for this call.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) {
                _AddLess = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) {
                _AddLess = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) {
                _AddLess = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) {
                _AddLess = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) {
                _AddLess = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (_AddLess == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                } else {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }

            // Round-off is split by its sign. A negative value is subtracted from LessAmt, which
            // adds its size; for example, -0.40 raises LessAmt by 0.40. Zero or a positive value,
            // such as 0.35, is added to AddAmt.
            if (ObjInvoice.RoundOff__IM_RndOff < 0) {
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            } else {
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }
            // Both totals are rounded to two decimals after the round-off is included. This uses
            // Math.Round's default to-even midpoint rule rather than the away-from-zero rule used
            // for the grid taxes, so an exact 2.125 becomes 2.12 here.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
        #endregion " Set AddLess "
    }
}
