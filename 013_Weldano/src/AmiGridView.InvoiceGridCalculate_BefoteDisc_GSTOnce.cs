/*
 * Recalculates an invoice DataGridView in place: the last 33 rows are a footer block and the rows
 * above it are item rows. Item rows (column 10 "I") get gross, discount, taxable value, taxes and
 * line amount, and these are summed into the first footer row. Footer rows whose column 10 starts
 * with "C" or "TX" then compute a charge in column 55 from a base in column 5 and a rate in column
 * 34. Five-row bands of those charges are added or subtracted by the sign in column 31 into
 * chained subtotals, and the last one is rounded into the bill amount. Finally the subtotals are
 * copied into column 5 of the rows coded T-00 to T-05.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using ClassLibrary1;


namespace Weldano
{
	public partial class AmiGridView
	{

		//GST Sales Calcuation Sum and Fillter


		static void InvoiceGridCalculate_BefoteDisc_GSTOnce(ref DataGridView dg)
		{
			// Every step runs inside this try, so any parse or cast failure shows its message and
			// skips the remaining steps, while cells already written keep their new values.
			try {

				double TotDiscBefTaxAmt = 0.0;
				double TotDiscAftTaxAmt = 0.0;
				double TotGSTAmt = 0.0;
				double TotSGSTAmt = 0.0;
				double TotIGSTAmt = 0.0;
				double TotCGSTAmt = 0.0;
				double TotTCSAmt = 0.0;
				double TotGrossAmt = 0.0;
				double TotPriceAmt = 0.0;
				double TotPricePer = 0.0;
				double TotTDSTCSAmt = 0.0;

                int gBaleNo = BaleNo;

				double FTCSTotAmt = 0.0;
				double NetAmt = 0.0;
				double DAmt = 0.0;
				double RoundUpAmt = 0.0;

				// Settings come from the "Common" section of the company INI file, and the last
				// argument is the value used when the key is absent.
				string gRoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
				string gTDSRndOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "GSTTDSRoundOff", "T");
				// When "T", the non-TDS charges of the first band are summed separately and taken
				// off the TDS row's base in the T-01 case at the end.
				string TDSCalFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
				// "T" keeps the bill amount at two decimals; any other value rounds it to a whole
				// number and records the difference as the round-off.
				string BIllAmtRndOf = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");

				string PriceCondition = "";

				// The footer starts at index Rows.Count - 33, so with 50 rows it is rows 17 to 49
				// and the item loop covers rows 1 to 15. Row 0 and the two rows just above the
				// footer are skipped.
				int RowsCount = 33;

				for ( int i = 1; i <= (dg.Rows.Count - RowsCount) - 2; i++){
					if (dg[10, i].Value != null) {
						if (dg[10, i].Value.ToString() == "I") {
							double DiscBefTaxAmt = 0;
							double DiscAftTaxAmt = 0;
							double GSTAmt = 0;
							double IGSTAmt = 0;
							double CGSTAmt = 0;
							double SGSTAmt = 0;
							double TCSAmt = 0;
							double ItemAmt = 0;
							double GSTPer = 0;
							double IGSTPer = 0;
							double CGSTPer = 0;
							double SGSTPer = 0;

							double PricePer = 0.0;
							double PriceAmt = 0.0;
							double BillQty = 0.0;

                            /// Price based on Price Condition and Price and Amt or Bill Sale 
							//==============================================
							if (dg[28, i].Value != null) {
								// TryParse leaves 0 in the output when the text is not numeric, so
								// a bad price counts as zero instead of aborting.
								double.TryParse(dg[28, i].Value.ToString(), out PriceAmt);
							} else {
								double.TryParse("0", out PriceAmt);
							}
							if (dg[29, i].Value != null) {
								double.TryParse(dg[29, i].Value.ToString(), out PricePer);
							} else {
								double.TryParse("0", out PricePer);
							}

							if (dg[31, i].Value != null) {
								PriceCondition = dg[31, i].Value.ToString();
							} else {
								PriceCondition = "";
							}
                            /// Bill Qty Gor Amount calculation 
							if (dg[34, i].Value != null) {
								double.TryParse(dg[34, i].Value.ToString(), out BillQty);
							} else {
								double.TryParse("0.00", out BillQty);
							}

							double PAmt;
							// P takes the price from column 28, while M and K take it from column
							// 29. An item row with column 31 empty takes it from column 28.
							if (PriceCondition == "P")
								PAmt = PriceAmt;
							else if (PriceCondition == "M")
								PAmt = PricePer;
							else if (PriceCondition == "K")
								PAmt = PricePer;
							else
								PAmt = PriceAmt;

                            //Grs_Amt - HD Gross
							double GrossAmt = PAmt * BillQty;
							// Gross is rounded half away from zero to two decimals, e.g. price
							// 10.125 at quantity 1 gives 10.13.
							GrossAmt = Math.Round(GrossAmt, 2, MidpointRounding.AwayFromZero);

							dg[35, i].Value = GrossAmt;

							///  Discount percentage and Disc Amt before Tax 
							// -------------------------------
							string StrDisc = "";
							if (dg[40, i].Value != null && dg[40, i].Value.ToString() != "") {
								StrDisc = dg[40, i].Value.ToString();
							}
							// A "%" marks a percentage and a lone "=" marks a flat amount, while
							// plain digits are also read as a percentage. With gross 200, "5%"
							// gives 10.00 and "=5" gives 5.00. Non-numeric text makes double.Parse
							// throw into the catch.
							if (StrDisc.Contains("%")) {
								string pDis = StrDisc.ToString();
								pDis = pDis.Replace("%", string.Empty).Replace("=", string.Empty);
								if (pDis.Trim().Length > 0) {
									double pValue = double.Parse(pDis.ToString());
									DiscBefTaxAmt = GrossAmt * pValue / 100;
								} else {
									DiscBefTaxAmt = 0;
								}
							} else if (StrDisc.Contains("=")) {
								string pDis = StrDisc.ToString();
								pDis = pDis.Replace("=", string.Empty);
								if (pDis.Trim().Length > 0) {
									DiscBefTaxAmt = double.Parse(pDis.ToString());
								} else {
									DiscBefTaxAmt = 0;
								}
							} else if (StrDisc != "") {
								double pValue = double.Parse(StrDisc.ToString());
								DiscBefTaxAmt = GrossAmt * pValue / 100;
							} else {
								DiscBefTaxAmt = 0;
							}
							DiscBefTaxAmt = Math.Round(DiscBefTaxAmt, 2, MidpointRounding.AwayFromZero);
							dg[42, i].Value = DiscBefTaxAmt;
							// HD Disc Discount after Tax 

							//------------------------
							DiscAftTaxAmt = GrossAmt;
							dg[45, i].Value = DiscAftTaxAmt;


							/// GST Cal cation for Sales transcation 
							if (dg[46, i].Value != null && dg[46, i].Value.ToString() != "") {
								GSTPer = double.Parse(dg[46, i].Value.ToString());
							}
							// Each tax is taxable value times rate over 100, rounded to two
							// decimals; e.g. 1000 at 18 gives 180.00. An empty rate cell leaves
							// the rate at 0.
							GSTAmt = DiscAftTaxAmt * GSTPer / 100;
							GSTAmt = Math.Round(GSTAmt, 2, MidpointRounding.AwayFromZero);
							dg[47, i].Value = GSTAmt;

							if (dg[48, i].Value != null && dg[48, i].Value.ToString() != "") {
								IGSTPer = double.Parse(dg[48, i].Value.ToString());
							}
							IGSTAmt = DiscAftTaxAmt * IGSTPer / 100;
							IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
							// IGST is stored as text, while the other tax cells hold doubles.
							dg[49, i].Value = IGSTAmt.ToString();

							if (dg[50, i].Value != null && dg[50, i].Value.ToString() != "") {
								CGSTPer = double.Parse(dg[50, i].Value.ToString());
							}
							CGSTAmt = DiscAftTaxAmt * CGSTPer / 100;
							CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
							dg[51, i].Value = CGSTAmt;

							if (dg[53, i].Value != null && dg[53, i].Value.ToString() != "") {
								SGSTPer = double.Parse(dg[53, i].Value.ToString());
							}
							SGSTAmt = DiscAftTaxAmt * SGSTPer / 100;
							SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
							dg[54, i].Value = SGSTAmt;

							// Column 52 holds the sum of all four taxes. With 1000 at CGST 9 and
							// SGST 9 that is 90 + 90 = 180, and the line amount in column 55
							// becomes 1180.
							TCSAmt = GSTAmt + IGSTAmt + CGSTAmt + SGSTAmt;
							dg[52, i].Value = TCSAmt;

							ItemAmt = DiscAftTaxAmt + TCSAmt;
							dg[55, i].Value = ItemAmt;

							/// Sum value initialization for footer 
							TotPriceAmt += PriceAmt;
							TotPricePer += PricePer;
							TotGrossAmt += GrossAmt;
							TotDiscBefTaxAmt += DiscBefTaxAmt;
							TotDiscAftTaxAmt += DiscAftTaxAmt;
							TotGSTAmt += GSTAmt;
							TotIGSTAmt += IGSTAmt;
							TotCGSTAmt += CGSTAmt;
							TotSGSTAmt += SGSTAmt;
							TotTCSAmt += TCSAmt;
							TotTDSTCSAmt += ItemAmt;
						}
					}
				}


				// The first footer row receives the item totals and is shaded pink to set it
				// apart.
				dg[28, dg.Rows.Count - RowsCount].Value = TotPriceAmt;
				dg[29, dg.Rows.Count - RowsCount].Value = TotPricePer;
				dg[35, dg.Rows.Count - RowsCount].Value = TotGrossAmt;
				dg[42, dg.Rows.Count - RowsCount].Value = TotDiscBefTaxAmt;
				dg[45, dg.Rows.Count - RowsCount].Value = TotDiscAftTaxAmt;
				dg[47, dg.Rows.Count - RowsCount].Value = TotGSTAmt;
				dg[49, dg.Rows.Count - RowsCount].Value = TotIGSTAmt;
				dg[51, dg.Rows.Count - RowsCount].Value = TotCGSTAmt;
				dg[52, dg.Rows.Count - RowsCount].Value = TotTCSAmt;
				dg[54, dg.Rows.Count - RowsCount].Value = TotSGSTAmt;
				dg[55, dg.Rows.Count - RowsCount].Value = TotTDSTCSAmt;

				dg.Rows[dg.Rows.Count - RowsCount].DefaultCellStyle.BackColor = Color.LightPink;

                /// Total Row Update 
                /// 
				for (int i = dg.Rows.Count - RowsCount; i <= dg.Rows.Count - 1; i++) {
					if (dg[10, i].Value != null) {
						// Only charge rows are recalculated here; their column 55 is then read by
						// the band loops below.
						if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX") {
							double Val1 = 0;
							double Val2 = 0;
							double Amt1 = 0;
							// Column 2 holds the default operator, and a trailing *, x, X, = or %
							// on column 34 overrides it. With base 1000, "5%" gives 50, "2x" gives
							// 2000 and "75=" gives 75. A single character such as "5" uses column
							// 2's operator.
							string Tcp = dg[2, i].Value.ToString();
							string Tc = Tcp;
							// Column 5 is read before the final loop of this method rewrites it,
							// so the base used here is the one written by the previous call.
							if (dg[5, i].Value != null) {
								if (dg[5, i].Value.ToString().Length > 0)
									double.TryParse(dg[5, i].Value.ToString(), out Amt1);
								else
									Amt1 = 0;
							}
							if (dg[34, i].Value != null) {
								String Val2S = dg[34, i].Value.ToString();
								string Val2flag = "#";
								if (Val2S.Length > 1) {
									Val2flag = Val2S.Substring((Val2S.Length - 1), 1);
									if (Val2flag == "*" | Val2flag == "x" | Val2flag == "X" | Val2flag == "=" | Val2flag == "%") {
										double.TryParse(Val2S.Substring(0, Val2S.Length - 1), out Val2);
										Tc = Val2flag;
                                    } else {
										double.TryParse(Val2S, out Val2);
										Val2flag = "#";
										Tc = Tcp;
                                    }
                                } else if (Val2S.Length == 1) {
									double.TryParse(Val2S, out Val2);
									Tc = Tcp;
                                } else {
									Val2 = 0;
									Tc = Tcp;
								}
							}
							// A zero rate, or an operator other than the four handled, leaves the
							// charge at 0.
							if (Val2 == 0) {
								Val1 = 0;
							} else if (Tc == "*" | Tc == "x" | Tc == "X") {
								Val1 = Amt1 * Val2;
							} else if (Tc == "%") {
								Val1 = Amt1 * Val2 / 100;
							} else if (Tc == "=") {
								Val1 = Val2;
							}

							// TDS rows follow the GSTTDSRoundOff setting. "T" and any unmatched
							// value round to two decimals. "H" cuts off the fraction and adds 1
							// when the text has a decimal point, so 123.4 gives 124. "L" only
							// cuts, so 123.4 gives 123.
							if (dg[3, i].Value != null) {
								if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS") {
									string TDSsVal = "";
									if (gTDSRndOff == "T") {
										Val1 = Math.Round(Val1, 2, MidpointRounding.AwayFromZero);
									} else if (Strings.UCase(gTDSRndOff) == "H") {
										TDSsVal = Val1.ToString();
										if (TDSsVal.Contains(".")) {
											TDSsVal = TDSsVal.Substring(0, TDSsVal.IndexOf("."));
											Val1 = Convert.ToDouble(TDSsVal.ToString());
											Val1 = Val1 + 1;
										}
									} else if (Strings.UCase(gTDSRndOff) == "L") {
										TDSsVal = Val1.ToString();
										if (TDSsVal.Contains(".")) {
											TDSsVal = TDSsVal.Substring(0, TDSsVal.IndexOf("."));
											Val1 = Convert.ToDouble(TDSsVal.ToString());
										}
									} else {
										Val1 = Math.Round(Val1, 2, MidpointRounding.AwayFromZero);
									}
								} else {
									Val1 = Math.Round(Val1, 2, MidpointRounding.AwayFromZero);
								}
							} else {
								Val1 = Math.Round(Val1, 2, MidpointRounding.AwayFromZero);
							}
							dg[55, i].Value = Val1.ToString();
						}
					}
				}

                /// Final Bill Amount Calcuation Value 
                /// 
				double FTCSAmt = TotTDSTCSAmt;
				FTCSTotAmt = 0;
				for (int i = dg.Rows.Count - RowsCount + 1; i <= dg.Rows.Count - RowsCount + 5; i++) {
					double TTDSTCSAmt = 0.0;
					// Every band row needs non-null cells in columns 55 and 31 (and column 3 when
					// the TDS flag is on). An unparsable amount counts as 0, and a sign other than
					// "+" or "-" leaves the running total unchanged.
					double.TryParse(dg[55, i].Value.ToString(), out TTDSTCSAmt);

					if (TDSCalFlag == "T") {
						if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS") {
							// In this mode double.Parse is used, so a non-numeric non-TDS amount
							// aborts the remaining steps.
							FTCSTotAmt = FTCSTotAmt + double.Parse(dg[55, i].Value.ToString());
                        }
                    }

					if (dg[31, i].Value.ToString() == "+") {
						FTCSAmt = FTCSAmt + TTDSTCSAmt;
					} else if (dg[31, i].Value.ToString() == "-") {
						FTCSAmt = FTCSAmt - TTDSTCSAmt;
					}
				}
				
				// Each subtotal is rounded to two decimals before it is written and before it
				// seeds the next band.
				FTCSAmt = Math.Round(FTCSAmt, 2, MidpointRounding.AwayFromZero);
				dg[55, dg.Rows.Count - RowsCount + 6].Value = FTCSAmt;

				NetAmt = FTCSAmt;

                for (int i = dg.Rows.Count - RowsCount + 7; i <= dg.Rows.Count - RowsCount + 11; i++) {
					double TTDSTCSAmt = 0.0;
					double.TryParse(dg[55, i].Value.ToString(), out TTDSTCSAmt);

					if (dg[31, i].Value.ToString() == "+") {
						NetAmt = NetAmt + TTDSTCSAmt;
					} else if (dg[31, i].Value.ToString() == "-") {
						NetAmt = NetAmt - TTDSTCSAmt;
					}
				}
				NetAmt = Math.Round(NetAmt, 2, MidpointRounding.AwayFromZero);
				dg[55, dg.Rows.Count - RowsCount + 12].Value = NetAmt;

				double Addmt = NetAmt;

				for (int i = dg.Rows.Count - RowsCount + 13; i <= dg.Rows.Count - RowsCount + 17; i++) {
					double TTDSTCSAmt = 0.0;
					double.TryParse(dg[55, i].Value.ToString(), out TTDSTCSAmt);
					if (dg[31, i].Value.ToString() == "+") {
						Addmt = Addmt + TTDSTCSAmt;
					} else if (dg[31, i].Value.ToString() == "-") {
						Addmt = Addmt - TTDSTCSAmt;
					}
				}
				Addmt = Math.Round(Addmt, 2, MidpointRounding.AwayFromZero);
				dg[55, dg.Rows.Count - RowsCount + 18].Value = Addmt;

				double TDSTCSAmt = Addmt;

				for (int i = dg.Rows.Count - RowsCount + 19; i <= dg.Rows.Count - RowsCount + 23; i++) {
					double TTDSTCSAmt = 0.0;
					double.TryParse(dg[55, i].Value.ToString(), out TTDSTCSAmt);
					if (dg[31, i].Value.ToString() == "+") {
						TDSTCSAmt = TDSTCSAmt + TTDSTCSAmt;
					} else if (dg[31, i].Value.ToString() == "-") {
						TDSTCSAmt = TDSTCSAmt - TTDSTCSAmt;
					}
				}
				TDSTCSAmt = Math.Round(TDSTCSAmt, 2, MidpointRounding.AwayFromZero);
				dg[55, dg.Rows.Count - RowsCount + 24].Value = TDSTCSAmt;

				double BillAmt = TDSTCSAmt;

				for (int i = dg.Rows.Count - RowsCount + 25; i <= dg.Rows.Count - RowsCount + 29; i++) {
					double TTDSTCSAmt = 0.0;
					double.TryParse(dg[55, i].Value.ToString(), out TTDSTCSAmt);
					if (dg[31, i].Value.ToString() == "+") {
						BillAmt = BillAmt + TTDSTCSAmt;
					} else if (dg[31, i].Value.ToString() == "-") {
						BillAmt = BillAmt - TTDSTCSAmt;
					}
				}

				BillAmt = Math.Round(BillAmt, 2, MidpointRounding.AwayFromZero);
				dg[55, dg.Rows.Count - RowsCount + 30].Value = BillAmt;

				// With whole-number rounding, 1234.56 gives 1235 and a round-off of 0.44, while
				// 1234.40 gives 1234 and -0.40.
				if (BIllAmtRndOf == "T") {
					DAmt = Math.Round(BillAmt, 2, MidpointRounding.AwayFromZero);
				}
				else {
					DAmt = Math.Round(BillAmt, 0, MidpointRounding.AwayFromZero);
					RoundUpAmt = Math.Round(DAmt - BillAmt, 2, MidpointRounding.AwayFromZero);
				}

                for (int i = 0; i < dg.Columns.Count - 1; i++) {
					if (dg.Columns[i].DefaultCellStyle.ForeColor == Color.DarkBlue) {
						double FValue = 0;
						for (int j = 1; j <= dg.Rows.Count - (RowsCount + 2); j++) {
							if (dg[10, j].Value != null) {
								if (dg[10, j].Value.ToString() == "I") {
									if (dg[i, j].Value != null && dg[i, j].Value.ToString() != "") {
										FValue = FValue + Convert.ToDouble(dg[i, j].Value.ToString());
									}
								}
							}
						}
						dg[i, dg.Rows.Count - RowsCount + 32].Value = FValue;
					}
				}

				// These two columns are written again with the price totals, and column 55 of this
				// row is set below to the final amount.
				dg[28, dg.Rows.Count - RowsCount + 32].Value = TotPriceAmt;
				dg[29, dg.Rows.Count - RowsCount + 32].Value = TotPricePer;

				// A false value in column 0 of row +31 cancels the round-off and keeps the bill
				// amount as calculated. An empty or null cell leaves the rounding in place.
				if (dg[0, dg.Rows.Count - RowsCount + 31].Value != null && dg[0, dg.Rows.Count - RowsCount + 31].Value.ToString() != "") {
					if (Convert.ToBoolean(dg[0, dg.Rows.Count - RowsCount + 31].Value) == true) {
					} else {
						RoundUpAmt = 0;
						DAmt = BillAmt;
					}
				}
				dg[55, dg.Rows.Count - RowsCount + 31].Value = RoundUpAmt;
				dg[55, dg.Rows.Count - RowsCount + 32].Value = DAmt;

				// Column 1's code picks which subtotal becomes the row's base. T-00 gets the
				// taxable total, T-01 the line total and T-02 to T-05 the subtotals at +6, +12,
				// +18 and +24. Rows with other codes keep their column 5.
				for (int i = dg.Rows.Count - RowsCount; i <= dg.Rows.Count - 1; i++) {
					if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")) {
						switch (dg[1, i].Value.ToString()) {
							case "T-00":
								dg[5, i].Value = TotDiscAftTaxAmt;
								break;
							case "T-01":
								if (TDSCalFlag == "T") {
									if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS") {
										// With the TDS flag on, the TDS row's base is the line
										// total minus the first band's non-TDS charges; e.g. 1180
										// less 20 gives 1160.
										dg[5, i].Value = TotTDSTCSAmt - FTCSTotAmt;
									} else {
										dg[5, i].Value = TotTDSTCSAmt;
                                    }
                                } else {
									dg[5, i].Value = TotTDSTCSAmt;
                                }
                                break;
							case "T-02":
								dg[5, i].Value = FTCSAmt;
								break;
							case "T-03":
								dg[5, i].Value = NetAmt;
								break;
							case "T-04":
								dg[5, i].Value = Addmt;
								break;
							case "T-05":
								dg[5, i].Value = TDSTCSAmt;
								break;
						}
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}


	}
}
