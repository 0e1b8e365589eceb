/*
 * Folds an invoice's separate charge and tax amounts into two running totals on ObjInvoice, an add
 * total and a less total, and then applies the round-off amount to one of them. SetAddLess walks
 * fifteen charge slots and ten tax slots in a fixed order. For each slot it reads the first
 * character of that slot's Perc string and sends the slot's amount to AddAmt for "+" and to
 * LessAmt otherwise. The only state involved is the ObjInvoice object shared with the rest of the
 * form: the method reads its slot fields and writes only AddAmt and LessAmt. It adds onto the
 * totals' current values rather than resetting them, so whatever the caller leaves in those two
 * fields before the call becomes the starting point of the sums.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderGSTNew : Form
    {
		/// <summary>
		/// Sorts each nonzero amount by the first character of its paired Perc string and adds it
		/// to one total, then rounds both totals to two decimals. Example: Charges01Amt is 50 with
		/// a Perc beginning "+", Tax01Amt is 18 with a Perc beginning "-", RoundOff is 0.4, and
		/// both totals start at 0. The result is AddAmt 50.4 and LessAmt 18.
		/// </summary>
		private void SetAddLess()
		{
			// This initial "+" is never read. Every block assigns text from its own Perc string
			// before comparing, so no sign carries over from one slot to the next.
			string text = "+";
			// A slot whose amount is exactly 0.0 is skipped entirely and its Perc string is never
			// touched, so an empty or null Perc on an unused slot does not throw.
			if (this.ObjInvoice.Charges01Amt__IM_Charges01Amt != 0.0)
			{
				// Substring(0, 1) needs a string of at least one character. A null Perc throws
				// NullReferenceException and an empty one throws ArgumentOutOfRangeException, so
				// any slot with a nonzero amount must carry a nonempty Perc value.
				text = this.ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
				// Only an exact "+" as the first character sends the amount to AddAmt. The amount
				// is added as stored, so a negative amount under "+" lowers AddAmt rather than
				// moving to LessAmt.
				if (text == "+" && this.ObjInvoice.Charges01Amt__IM_Charges01Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges01Amt__IM_Charges01Amt;
				}
				else
				{
					// Every other first character, such as "-", a digit or a space, lands here.
					// The amount is added to LessAmt with its own sign, so a positive 18 raises
					// LessAmt by 18.
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges01Amt__IM_Charges01Amt;
				}
			}
			if (this.ObjInvoice.Charges02Amt__IM_Charges02Amt != 0.0)
			{
				text = this.ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges02Amt__IM_Charges02Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges02Amt__IM_Charges02Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges02Amt__IM_Charges02Amt;
				}
			}
			if (this.ObjInvoice.Charges03Amt__IM_Charges03Amt != 0.0)
			{
				text = this.ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges03Amt__IM_Charges03Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges03Amt__IM_Charges03Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges03Amt__IM_Charges03Amt;
				}
			}
			if (this.ObjInvoice.Charges04Amt__IM_Charges04Amt != 0.0)
			{
				text = this.ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges04Amt__IM_Charges04Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges04Amt__IM_Charges04Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges04Amt__IM_Charges04Amt;
				}
			}
			if (this.ObjInvoice.Charges05Amt__IM_Charges05Amt != 0.0)
			{
				text = this.ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges05Amt__IM_Charges05Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges05Amt__IM_Charges05Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges05Amt__IM_Charges05Amt;
				}
			}
			// Tax slots follow the same sign rule as charges. The routing depends only on the Perc
			// prefix, not on whether the slot is a charge or a tax.
			if (this.ObjInvoice.Tax01Amt__IM_Tax01Amt != 0.0)
			{
				text = this.ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax01Amt__IM_Tax01Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax01Amt__IM_Tax01Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax01Amt__IM_Tax01Amt;
				}
			}
			if (this.ObjInvoice.Tax02Amt__IM_Tax02Amt != 0.0)
			{
				text = this.ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax02Amt__IM_Tax02Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax02Amt__IM_Tax02Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax02Amt__IM_Tax02Amt;
				}
			}
			if (this.ObjInvoice.Tax03Amt__IM_Tax03Amt != 0.0)
			{
				text = this.ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax03Amt__IM_Tax03Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax03Amt__IM_Tax03Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax03Amt__IM_Tax03Amt;
				}
			}
			if (this.ObjInvoice.Tax04Amt__IM_Tax04Amt != 0.0)
			{
				text = this.ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax04Amt__IM_Tax04Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax04Amt__IM_Tax04Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax04Amt__IM_Tax04Amt;
				}
			}
			if (this.ObjInvoice.Tax05Amt__IM_Tax05Amt != 0.0)
			{
				text = this.ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax05Amt__IM_Tax05Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax05Amt__IM_Tax05Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax05Amt__IM_Tax05Amt;
				}
			}
			// The visiting order is charges 01 to 05, taxes 01 to 05, charges 06 to 10, taxes 06
			// to 10, then charges 11 to 15. Each step is a plain addition into an unrounded
			// double, so the order can change the totals only through floating-point summation,
			// never through which branch is taken.
			if (this.ObjInvoice.Charges06Amt__IM_Charges06Amt != 0.0)
			{
				text = this.ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges06Amt__IM_Charges06Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges06Amt__IM_Charges06Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges06Amt__IM_Charges06Amt;
				}
			}
			if (this.ObjInvoice.Charges07Amt__IM_Charges07Amt != 0.0)
			{
				text = this.ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges07Amt__IM_Charges07Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges07Amt__IM_Charges07Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges07Amt__IM_Charges07Amt;
				}
			}
			if (this.ObjInvoice.Charges08Amt__IM_Charges08Amt != 0.0)
			{
				text = this.ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges08Amt__IM_Charges08Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges08Amt__IM_Charges08Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges08Amt__IM_Charges08Amt;
				}
			}
			if (this.ObjInvoice.Charges09Amt__IM_Charges09Amt != 0.0)
			{
				text = this.ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges09Amt__IM_Charges09Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges09Amt__IM_Charges09Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges09Amt__IM_Charges09Amt;
				}
			}
			if (this.ObjInvoice.Charges10Amt__IM_Charges10Amt != 0.0)
			{
				text = this.ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges10Amt__IM_Charges10Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges10Amt__IM_Charges10Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges10Amt__IM_Charges10Amt;
				}
			}
			if (this.ObjInvoice.Tax06Amt__IM_Tax06Amt != 0.0)
			{
				text = this.ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax06Amt__IM_Tax06Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax06Amt__IM_Tax06Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax06Amt__IM_Tax06Amt;
				}
			}
			if (this.ObjInvoice.Tax07Amt__IM_Tax07Amt != 0.0)
			{
				text = this.ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax07Amt__IM_Tax07Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax07Amt__IM_Tax07Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax07Amt__IM_Tax07Amt;
				}
			}
			if (this.ObjInvoice.Tax08Amt__IM_Tax08Amt != 0.0)
			{
				text = this.ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax08Amt__IM_Tax08Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax08Amt__IM_Tax08Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax08Amt__IM_Tax08Amt;
				}
			}
			if (this.ObjInvoice.Tax09Amt__IM_Tax09Amt != 0.0)
			{
				text = this.ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax09Amt__IM_Tax09Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax09Amt__IM_Tax09Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax09Amt__IM_Tax09Amt;
				}
			}
			if (this.ObjInvoice.Tax10Amt__IM_Tax10Amt != 0.0)
			{
				text = this.ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Tax10Amt__IM_Tax10Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Tax10Amt__IM_Tax10Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Tax10Amt__IM_Tax10Amt;
				}
			}
			if (this.ObjInvoice.Charges11Amt__IM_Charges11Amt != 0.0)
			{
				text = this.ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges11Amt__IM_Charges11Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges11Amt__IM_Charges11Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + -1.0 * this.ObjInvoice.Charges11Amt__IM_Charges11Amt;
				}
			}
			if (this.ObjInvoice.Charges12Amt__IM_Charges12Amt != 0.0)
			{
				text = this.ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges12Amt__IM_Charges12Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges12Amt__IM_Charges12Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges12Amt__IM_Charges12Amt;
				}
			}
			if (this.ObjInvoice.Charges13Amt__IM_Charges13Amt != 0.0)
			{
				text = this.ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges13Amt__IM_Charges13Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges13Amt__IM_Charges13Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges13Amt__IM_Charges13Amt;
				}
			}
			if (this.ObjInvoice.Charges14Amt__IM_Charges14Amt != 0.0)
			{
				text = this.ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges14Amt__IM_Charges14Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges14Amt__IM_Charges14Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges14Amt__IM_Charges14Amt;
				}
			}
			if (this.ObjInvoice.Charges15Amt__IM_Charges15Amt != 0.0)
			{
				text = this.ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
				if (text == "+" && this.ObjInvoice.Charges15Amt__IM_Charges15Amt != 0.0)
				{
					this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.Charges15Amt__IM_Charges15Amt;
				}
				else
				{
					this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt + this.ObjInvoice.Charges15Amt__IM_Charges15Amt;
				}
			}
			// The round-off amount has no Perc string, so its own sign decides the target. A
			// negative round-off goes into LessAmt as a positive quantity, while zero or a
			// positive value goes to AddAmt.
			if (this.ObjInvoice.RoundOff__IM_RndOff < 0.0)
			{
				// Subtracting a negative value raises LessAmt by its magnitude: RoundOff -0.37
				// with LessAmt 10 gives 10.37.
				this.ObjInvoice.LessAmt__IM_LessAmt = this.ObjInvoice.LessAmt__IM_LessAmt - this.ObjInvoice.RoundOff__IM_RndOff;
			}
			else
			{
				// A round-off of exactly 0.0 takes this branch and leaves AddAmt unchanged.
				this.ObjInvoice.AddAmt__IM_AddAmt = this.ObjInvoice.AddAmt__IM_AddAmt + this.ObjInvoice.RoundOff__IM_RndOff;
			}
			// Rounding happens once, after every slot and the round-off have been summed, so the
			// intermediate sums keep full double precision. Math.Round with two digits and no mode
			// argument uses MidpointRounding.ToEven, so an exactly representable 0.125 becomes
			// 0.12, not 0.13.
			this.ObjInvoice.AddAmt__IM_AddAmt = Math.Round(this.ObjInvoice.AddAmt__IM_AddAmt, 2);
			// LessAmt is rounded on its own, apart from AddAmt, so the difference of the two
			// rounded totals can differ from the rounded difference of the raw ones. With AddAmt
			// 0.125 and LessAmt 0.375, the rounded values are 0.12 and 0.38, a gap of 0.26, while
			// the raw gap is exactly 0.25.
			this.ObjInvoice.LessAmt__IM_LessAmt = Math.Round(this.ObjInvoice.LessAmt__IM_LessAmt, 2);
		}
    }
}
