/*
 * Validates keystrokes in the discount boxes, recalculates one line's GST figures, and copies the
 * footer block of dataGridView1 into ObjInvoice. GST_Fuction runs whenever the piece count or the
 * unit choice changes. It reads the quantity, rate, discount and tax-percent boxes and writes
 * total, discount, taxable amount, each tax, total GST and net amount back to their boxes.
 * SetChargesAndTotal reads fixed rows counted back from the grid's last row, and SetChargesPerc
 * packs one row into a comma-joined string for each charge or tax. Errors are put in LogMessage,
 * shown in a message box and written to the exception log.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using IxveRix.Defination;
using ABM6_Quote.Defination;
using ABM6_Reference.Defination;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoicePrirotorNew : Form
	{
		#region Allow only %,=,. and  numeric value in discount precent textbox
		/// <summary>
		/// Key codes: 48-57 are digits, 8 is backspace, 46 is '.', 61 is '=' and 37 is '%'. Once
		/// the text holds a '.', a second '.' is refused, and '%' or '=' may follow only while the
		/// text holds neither.
		/// </summary>
		private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (txtDiscper.Text.Contains("."))
			{
				// The '.' branch is tested first, so text such as "=5." or "10.5%" is handled here
				// rather than by the '=' or '%' branches below. Here digits and backspace pass,
				// and '%' or '=' pass only while neither symbol is present yet.
				if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (((e.KeyChar != 61) && (e.KeyChar != 37)) || txtDiscper.Text.Contains("%") || txtDiscper.Text.Contains("="))) // allow only numeric, % and = sign
				{
					e.Handled = true;
				}
				else { e.Handled = false; }
			}
			else if (txtDiscper.Text.Contains("="))
			{
				// Once '=' is present, only digits, backspace and '.' get through, so a second '='
				// or a '%' cannot be added.
				if ((((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8)) && (e.KeyChar != 46))  // allow only numeric and . sign
				{
					e.Handled = true;
				}
				else { e.Handled = false; }
			}
			else if (txtDiscper.Text.Contains("%"))
			{
				// Same rule as for '=': after a '%' only digits, backspace and '.' are accepted,
				// so '%' and '=' never appear together.
				if ((((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8)) && (e.KeyChar != 46))  // allow only numeric and . sign
				{
					e.Handled = true;
				}
				else { e.Handled = false; }
			}
			else
			{
				// With no symbol typed yet, digits, backspace, '.', '=' and '%' all pass. The
				// keystroke does not carry a caret position, so a symbol may land anywhere in the
				// text.
				if ((((e.KeyChar < 48) || (e.KeyChar > 57)) && ((e.KeyChar != 8) && (e.KeyChar != 46) && (e.KeyChar != 61))) && (e.KeyChar != 37)) // allow only % = and . sign
				{
					e.Handled = true;
				}
				else { e.Handled = false; }
			}
		}
		#endregion

		#region Allow only numeric value in discount amount textbox

		private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressValidation(ref txtDiscAmt, e);
		}
		#endregion

		#region "Textbox Text Changed Event"

		private void txtPcs_TextChanged(object sender, EventArgs e)
		{
			// Every edit of the piece count reruns the whole GST chain, so all derived boxes are
			// rewritten on each keystroke.
			GST_Fuction();
		}

		#endregion

		#region "Combobox Selected value Changed Event"

		private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching between pieces and meters changes which quantity multiplies the rate, so
			// the totals are rebuilt.
			GST_Fuction();
		}

		#endregion

		#region "GST Calculation Function"
		/// <summary>
		/// Each result is written to its box before the next step reads it, so the boxes always
		/// show the chain computed up to that point.
		/// </summary>
		public void GST_Fuction()
		{
			try
			{
				double iPCS = 0;
				double iMtrs = 0;
				double dRate = 0;
				double dTotalAmt = 0;
				double iDiscPer = 0;
				double dDiscAmt = 0;
				double dAssableAmt = 0;
				double iCGSTPer = 0;
				double iCGSTAmt = 0;
				double iSGSTPer = 0;
				double iSGSTAmt = 0;
				double iIGSTPer = 0;
				double iIGSTAmt = 0;
				double dTotalGSTAmt = 0;
				double dNetAmt = 0;

				// A blank box counts as zero. Non-numeric text makes double.Parse throw, and the
				// catch below ends the run, so boxes after the failing step keep their old values.
				if (txtPcs.Text.ToString().Trim() != "")
				{
					iPCS = double.Parse(txtPcs.Text.ToString());
				}

				if (txtMtrs.Text.ToString().Trim() != "")
				{
					iMtrs = double.Parse(txtMtrs.Text.ToString());
				}

				if (txtRate.Text.ToString().Trim() != "")
				{
					dRate = double.Parse(txtRate.Text.ToString());
				}

				// Any unit text other than exactly "PCS" uses the meters box. For example, a rate
				// of 10.5 with 2.25 meters gives 23.625.
				if (cmbPCSMtrs.Text == "PCS")
				{
					dTotalAmt = dRate * iPCS; // calculation total amount.
				}
				else { dTotalAmt = dRate * iMtrs; }

				// Rounds to two decimals with midpoints away from zero, so 23.625 becomes 23.63
				// rather than the banker's-rounding 23.62.
				dTotalAmt = Math.Round(dTotalAmt, 2, MidpointRounding.AwayFromZero);
				txtTotal1.Text = dTotalAmt.ToString();

				if (txtDiscper.Text.ToString().Trim() != "")
				{
					// A "%" entry is a percent of the total. For example, "10%" on 37.04 gives
					// 3.704, rounded to 3.70 as in the plain-number branch.
					if (txtDiscper.Text.Contains("%"))
					{
						string strPer = txtDiscper.Text.ToString();
						strPer = strPer.Replace("%", string.Empty);

						// A lone "%" leaves the remainder empty, so the discount stays 0.
						if (strPer.Trim().Length > 0)
						{
							iDiscPer = double.Parse(strPer.ToString());
							dDiscAmt = (dTotalAmt * iDiscPer) / 100; // Discount amount calculation.
							dDiscAmt = Math.Round(dDiscAmt, 2, MidpointRounding.AwayFromZero);
						}
					}

					else if (txtDiscper.Text.Contains("="))
					{
						string strDisc = txtDiscper.Text.ToString();
						strDisc = strDisc.Replace("=", string.Empty);

						if (strDisc.Trim().Length > 0)
						{
							dDiscAmt = double.Parse(strDisc.ToString());
						}
					}

					else
					{
						// Plain numbers with no symbol are treated as a percent, the same as a "%"
						// entry.
						iDiscPer = double.Parse(txtDiscper.Text.ToString());
						dDiscAmt = (dTotalAmt * iDiscPer) / 100; // Discount amount calculation.
						dDiscAmt = Math.Round(dDiscAmt, 2, MidpointRounding.AwayFromZero);
					}
				}
				// The discount amount box is overwritten on every run with the value derived from
				// the percent box.
				txtDiscAmt.Text = dDiscAmt.ToString();

				// Nothing clamps this value, so an "=" discount larger than the total yields a
				// negative taxable amount.
				dAssableAmt = dTotalAmt - dDiscAmt; // Assable amount calculation with discount. i.e.(TAxable Amount) 
				txtTaxableAmt.Text = dAssableAmt.ToString();

				if (txtcgstper.Text.ToString().Trim() != "")
				{
					iCGSTPer = double.Parse(txtcgstper.Text.ToString());
				}
				// Each tax is worked out on the taxable amount and rounded on its own. For
				// example, a taxable amount of 33.34 at 9% gives 3.0006, which rounds to 3.00.
				iCGSTAmt = (dAssableAmt * iCGSTPer) / 100; // CGST amount calculation with GST per on assable amount.
				iCGSTAmt = Math.Round(iCGSTAmt, 2, MidpointRounding.AwayFromZero);
				txtcgstAmt.Text = iCGSTAmt.ToString();

				if (txtsgstper.Text.ToString().Trim() != "")
				{
					iSGSTPer = double.Parse(txtsgstper.Text.ToString());
				}
				iSGSTAmt = (dAssableAmt * iSGSTPer) / 100; // SGST amount calculation with GST per on assable amount.
				iSGSTAmt = Math.Round(iSGSTAmt, 2, MidpointRounding.AwayFromZero);
				txtsgstAmt.Text = iSGSTAmt.ToString();

				if (txtIgstPer.Text.ToString().Trim() != "")
				{
					iIGSTPer = double.Parse(txtIgstPer.Text.ToString());
				}
				iIGSTAmt = (dAssableAmt * iIGSTPer) / 100; // IGST amount calculation with GST per on assable amount.
				iIGSTAmt = Math.Round(iIGSTAmt, 2, MidpointRounding.AwayFromZero);
				txtigstAmt.Text = iIGSTAmt.ToString();

				// The total is the sum of the already-rounded parts. For example, CGST 3.00 plus
				// SGST 3.00 plus IGST 0 gives 6.00.
				dTotalGSTAmt = iCGSTAmt + iSGSTAmt + iIGSTAmt; // total gst amount.
				
				txtTotalGST.Text = dTotalGSTAmt.ToString();

				// Following the example, 33.34 + 6.00 gives a net amount of 39.34. No further
				// rounding is applied here.
				dNetAmt = dAssableAmt + dTotalGSTAmt; // Bill amount with Total gst amt.
				txtNetAmt.Text = dNetAmt.ToString();

			}
			catch (Exception ex)
			{
				// LogMessage is a shared form field and is overwritten with the form name, method
				// name, exception message and exception source.
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region " This function is set the Charges, Taxes And TotalAmounts values"
		/// <summary>
		/// Every row is addressed by its offset from Rows.Count, so the grid must end with exactly
		/// the 33-row footer block, from item totals down to the bill amount. Fields are filled
		/// top-down, and an exception stops the copy, leaving later ObjInvoice fields unchanged.
		/// </summary>
		private void SetChargesAndTotal()
		{
			try
			{
				// Round Off Selected
				ObjInvoice.RndFlag__IM_RndFlag = "T";

				// Row Count-2 is the round-off row, and column 0 holds its check state as text.
				// "True" or "False" parse, and other text throws. A blank cell keeps the "T"
				// default set just above.
				if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
				{ // ROUND OFF CHECKED
					bool isRoundOffFlag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
					if (isRoundOffFlag)
					{
						ObjInvoice.RndFlag__IM_RndFlag = "T";
					}
					else
						ObjInvoice.RndFlag__IM_RndFlag = "F";
				}

				// Row Count-33 is the item-total row. Each of its columns is copied only when
				// non-blank, so a blank cell leaves whatever value ObjInvoice already held.
				if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

				if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
			

				if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

				if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());

				if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());

					if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
						ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
				
					if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
						ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
				
					if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
						ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
				
				if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());

				// Column 55 of the item-total row feeds both GNetAmt and TotalAmt01. GNetAmt keeps
				// its old value when the cell is blank, while TotalAmt01 is set to 0.
				if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
					ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

				/////// Total Amount 1
				if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
				else
					ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());





				/////// Charges 01
				ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
				// Charges 01 to 05 occupy rows Count-32 through Count-28. In each row, column 3 is
				// the description, SetChargesPerc packs the row, and column 55 is the amount.
				ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
				ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
				/////// Charges 02
				ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
				ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
				if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
					ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
				else
					ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
				/////// Charges 03
				ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
				ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
				if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
					ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
				else
					ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
				/////// Charges 04
				ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
				ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
				if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
					ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
				else
					ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
				/////// Charges 05
				ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
				ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
				if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
					ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
				else
					ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());




				/////// Total Amount 2
				ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
				/////// Tax 01
				ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
				// Tax 01 to 05 follow in rows Count-26 through Count-22, directly after the Total
				// Amount 2 row at Count-27.
				ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26); ;
				if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
					ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
				else
					ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
				/////// Tax 02
				ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
				ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
				if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
					ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
				else
					ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
				/////// Tax 03
				ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
				ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
				if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
					ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
				else
					ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
				/////// Tax 04
				ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
				ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
				// From Tax 04 onward the amount cells are converted with no null check, so an
				// empty amount ends the copy in the catch.
				ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
				/////// Tax 05
				ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
				ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
				ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());



				/////// Total Amount 3
				ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

				/////// Charges 06
				ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
				// Charges 06 to 10 use rows Count-20 through Count-16, after the Total Amount 3
				// row at Count-21.
				ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
				ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
				/////// Charges 07
				ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
				ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
				ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
				/////// Charges 08
				ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
				ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
				ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
				/////// Charges 09
				ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
				ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
				ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
				/////// Charges 10
				ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
				ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
				ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

				/////// Total Amount 4
				ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

				/////// Tax 06
				ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
				// Tax 06 to 10 use rows Count-14 through Count-10, after the Total Amount 4 row at
				// Count-15.
				ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
				ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
				/////// Tax 07
				ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
				ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
				ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
				/////// Tax 08
				ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
				ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
				ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
				/////// Tax 09
				ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
				ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
				ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
				/////// Tax 10
				ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
				ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
				ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());


				/////// Total Amount 5
				ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

				/////// Charges 11
				ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
				// Charges 11 to 15 use rows Count-8 through Count-4, after the Total Amount 5 row
				// at Count-9. The last three rows are Total Amount 6, round off and bill amount.
				ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
				ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
				/////// Charges 12
				ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
				ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
				ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
				/////// Charges 13
				ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
				ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
				ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
				/////// Charges 14
				ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
				ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
				ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
				/////// Charges 15
				ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
				ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
				ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

				/////// Total Amount 6
				ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

				/////// Round Off
				ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());

				/////// Bill Amount
				ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

				// These account ids come from Program.oGlobal and not from the grid, so Charges
				// 11, Tax 07 to 10 and round off get the same accounts whatever the rows contain.
				ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
				ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;


				ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
				ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
				ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;

				ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;

			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region "Set Charges Taxes Value In Arry"

		/// <summary>
		/// Returns "account,taxable,basic,type,sign" built from columns 31, 5, 34 and 2 of one row,
		/// or null after an error. For example, column 34 holding "18%" with a taxable amount of
		/// 1000 gives "&lt;account&gt;,1000,18,&lt;type&gt;,%".
		/// </summary>
		private string SetChargesPerc(int intRow)
		{
			try
			{
				// Columns 31 and 2 are read with no null check, so an empty cell throws and the
				// method returns null.
				string strAccM = dataGridView1[31, intRow].Value.ToString();
				
				double dTaxableAmt;
				if (dataGridView1[5, intRow].Value == null)
					dTaxableAmt = 0.0;
				else
					dTaxableAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

				string strLeftAmt; double basicAmt = 0;
				// A null column 34 becomes empty text, which falls through to a basic amount of 0
				// with sign "#".
				if (dataGridView1[34, intRow].Value == null)
				{
					strLeftAmt = "";
					basicAmt = 0;
				}
				else
					strLeftAmt = dataGridView1[34, intRow].Value.ToString();

				string strType = dataGridView1[2, intRow].Value.ToString();

				string strSign = " ";
				// The basic amount is reset here, so every branch below sets it afresh.
				basicAmt = 0;

				if (strLeftAmt.Length > 1)
				{
					// Only the last character can be a sign. For example, "5x" gives basic 5 with
					// sign "x", and "2.5=" gives 2.5 with sign "=".
					string str = strLeftAmt.Substring(strLeftAmt.Length - 1, 1);
					if (str == "*" | str == "x" | str == "X" | str == "%" | str == "=")
					{
						strSign = str;
						basicAmt = double.Parse(strLeftAmt.Substring(0, strLeftAmt.Length - 1));
					}
					else
					{
						// Text with no trailing sign, such as "500", is parsed whole and marked
						// "#".
						strSign = "#";
						basicAmt = double.Parse(strLeftAmt.ToString());
					}
				}
				else if (strLeftAmt.Length == 1)
				{
					// A single character is parsed as a number, so a lone "%" or "=" throws here
					// and the method returns null.
					basicAmt = double.Parse(strLeftAmt);
					strSign = "#";
				}
				else
				{
					basicAmt = 0;
					strSign = "#";
				}

				string strRetData = strAccM + "," + dTaxableAmt + "," + basicAmt + "," + strType + "," + strSign;
				return strRetData;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
				// Callers store this null straight into the matching Perc field of ObjInvoice.
				return null;
			}
		}
		#endregion
	}
}
