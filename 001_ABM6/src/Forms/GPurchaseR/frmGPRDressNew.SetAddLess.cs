/*
 * Splits an invoice's charge, tax and round-off amounts into two running totals on ObjInvoice.
 * Entries whose Perc string begins with "+" go to AddAmt, and all other entries go to LessAmt.
 * SetAddLess reads and writes only ObjInvoice members. It walks twenty-five slots (Charges01–15
 * and Tax01–10) in a fixed order, then the round-off, and finally rounds both totals to two
 * places. It returns nothing; results stay in the two total fields, which keep and build on
 * whatever they held at entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;


using ABM_6.Forms;
using ABM_6.Forms.Complaint;
using ABM_6.Forms.Invoice;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {

        /// <summary>
        /// Takes no arguments and returns nothing; everything it needs and produces lives on
        /// ObjInvoice. AddAmt and LessAmt are never zeroed inside, so each call adds onto their
        /// current values. If AddAmt is 100 on entry and one "+" charge of 20 exists, the call
        /// leaves 120, and a second call without resetting would leave 140. The charge and tax
        /// amounts themselves are only read, never changed.
        /// </summary>
        private void SetAddLess()
        {
            // Holds the first character of the current slot's Perc string. It is reassigned from
            // each slot before being tested, so one slot's sign never carries into the next.
            string strPlusMinus = "+";
            #region Charges
            // A slot is considered only when its amount is nonzero. A zero amount is skipped
            // entirely and its Perc string is never read, even if that string is empty or null.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Substring(0, 1) needs at least one character: an empty Perc string throws
                // ArgumentOutOfRangeException and a null one throws NullReferenceException. Any
                // slot with a nonzero amount therefore has to carry a Perc string of length one or
                // more.
                strPlusMinus = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // String equality is ordinal and exact, so only a literal plus sign routes to
                // AddAmt; "-", a digit, a space or any other leading character falls to the else
                // branch. For example, a Perc of "+5" sends the amount to AddAmt, while "5" or "
                // +5" sends it to LessAmt.
                if (strPlusMinus == "+")
                {

                    // The amount is added as it stands, sign included, so a negative amount with a
                    // "+" Perc reduces AddAmt: an amount of -15 lowers it by 15.
                    if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    }
                }
                else
                {
                    // The amount is added to LessAmt with its own sign kept. A Perc of "-2" with
                    // amount 40 raises LessAmt by 40, and with amount -40 lowers it by 40. This
                    // sign-preserving pattern is shared by every less branch except the one for
                    // Charges11.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }

            // Charges02 through Charges05 follow the same pattern as Charges01, each reading its
            // own Perc string for the sign.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }

            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }

            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }

            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            #endregion

            #region Tax
            // This region opens with Tax01–05 but also holds the later blocks of five:
            // Charges06–10, Tax06–10 and Charges11–15, in that order. Tax amounts are routed by
            // the same leading-sign test as charges, so a tax whose Perc begins with "+" increases
            // AddAmt just as a charge does.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
              strPlusMinus = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }

            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;                  
                }
            }

            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }

            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }

            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }

            // Charges06–10 sit between the two tax blocks, but each is split by sign in the same
            // way as Charges01–05.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }

            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }

            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }

            // Tax06–10 repeat the Tax01–05 test, each on its own amount and Perc fields.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }

            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }

            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }

            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                strPlusMinus = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }

            // Charges11 differs from the other slots only in its less branch below; its plus
            // branch matches the rest.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    }
                }
                else
                {
                    // Here the amount is negated before it is added, so LessAmt moves opposite to
                    // the amount's sign. With a Perc of "-1" and an amount of -50, LessAmt rises
                    // by 50, while an amount of 50 lowers it by 50. Any other slot given the same
                    // -50 would lower LessAmt by 50, so merging this block with the others would
                    // change the totals.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + (-1 * ObjInvoice.Charges11Amt__IM_Charges11Amt);
                }
            }

            // Charges12–15 return to the sign-preserving less branch used by every slot except
            // Charges11.
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }

            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }

            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }

            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                strPlusMinus = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (strPlusMinus == "+")
                {
                    if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                    {
                        ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                    }
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }
            #endregion
            // Round-off is routed by its numeric sign rather than by a Perc string. It runs after
            // every slot, so both totals are complete before rounding. A zero round-off takes the
            // else branch and leaves AddAmt unchanged.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative round-off adds its magnitude to LessAmt. A round-off of
                // -0.40 raises LessAmt by 0.40, so LessAmt records the reduction as a positive
                // figure.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // A positive round-off such as 0.30 is added directly to AddAmt, raising it by
                // 0.30.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }
            // Rounding happens only once, after all slots and the round-off, so unrounded amounts
            // accumulate first. Three "+" charges of 0.333 give 0.999, which rounds to 1.00,
            // whereas rounding each charge first would give 0.99. Math.Round with two digits and
            // no MidpointRounding argument sends exact midpoints to the even digit.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded the same way. Under the default midpoint rule, an exactly
            // representable midpoint such as 0.125 becomes 0.12 and 0.375 becomes 0.38.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
            
        }
    }
}
