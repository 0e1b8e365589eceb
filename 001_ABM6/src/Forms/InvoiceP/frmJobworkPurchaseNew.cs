/*
 * Folds the invoice's charge and tax amounts into two running totals on ObjInvoice, one for
 * additions and one for deductions, as part of the jobwork purchase form. SetAddLess reads each of
 * fifteen charge slots and ten tax slots, takes the sign from the first character of that slot's
 * percentage text, and adds the amount to AddAmt__IM_AddAmt when that character is a plus and to
 * LessAmt__IM_LessAmt otherwise. The round-off amount is then placed on one side by its own
 * numeric sign, and both totals are rounded to two decimals. The method reads the slot fields and
 * the round-off, and writes only the two totals.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNew : Form
    {
        #region Property

        /// <summary>
        /// Works through the slots in a fixed order: charges 1 to 5, taxes 1 to 5, charges 6 to 10,
        /// taxes 6 to 10, then charges 11 to 15, and the round-off last. The totals are added to
        /// and never reset here, so whatever AddAmt__IM_AddAmt and LessAmt__IM_LessAmt hold on
        /// entry is carried into the result. Calling the method twice on the same invoice without
        /// clearing them first would count every slot and the round-off twice.
        /// </summary>
        private void SetAddLess()
        {

            // Holds the one-character sign of the slot being examined; every block overwrites it
            // before comparing, so this starting plus never decides a slot.
            string strAri = "+";
            // A slot whose amount is exactly zero is skipped entirely, so its percentage text is
            // never read and may then be empty or null without any effect.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Substring(0, 1) needs at least one character: an empty percentage string raises
                // ArgumentOutOfRangeException and a null one raises NullReferenceException, and
                // either ends the method with the earlier slots already added into the totals.
                strAri = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // Only a leading plus counts as an addition; a minus, a digit, a space or any
                // other first character sends the amount to the deduction total. For example, text
                // "+5" with amount 50 raises AddAmt__IM_AddAmt by 50, while "-2" with amount 20
                // raises LessAmt__IM_LessAmt by 20.
                if (strAri == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // The full amount is added; the percentage text supplies only its sign here,
                    // so any number after the plus plays no part in the figure that is added.
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // The amount is added as it stands, not negated, so a positive amount makes
                    // the deduction total larger, and a negative amount here would lower it
                    // instead.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            // Charge slot 2 and every slot after it repeat the same steps with their own amount
            // and percentage fields, so changing the rule means editing each of the twenty-five
            // blocks alike.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                strAri = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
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
                strAri = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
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
                strAri = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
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
                strAri = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // Tax slots follow the same sign rule as charges and feed the same two totals, so once
            // added a tax and a charge cannot be told apart in the result.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                strAri = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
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
                strAri = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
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
                strAri = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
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
                strAri = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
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
                strAri = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            // Charges 6 to 10 are handled after the first five taxes, with the same test and the
            // same two targets.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                strAri = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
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
                strAri = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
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
                strAri = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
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
                strAri = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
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
                strAri = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            // Taxes 6 to 10 repeat the same pattern, reading their own percentage text for the
            // sign.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                strAri = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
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
                strAri = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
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
                strAri = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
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
                strAri = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            // Tax slot 10 is the last tax; nothing after this block reads any tax field.
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                strAri = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // Charges 11 to 15 are the last slots; after them, all fifteen charges and ten taxes
            // have been examined.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                strAri = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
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
                strAri = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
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
                strAri = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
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
                strAri = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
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
                strAri = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (strAri == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }
            // The round-off has no sign text of its own; its numeric sign chooses the side
            // instead. For example, -0.40 goes to deductions and 0.35 goes to additions.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative value adds its size, so -0.40 raises LessAmt__IM_LessAmt
                // by 0.40 and keeps the deduction in positive terms, matching how positive amounts
                // from minus-signed slots land there.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // Zero also lands here and leaves AddAmt__IM_AddAmt unchanged, so a zero round-off
                // touches neither total.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }
            // Round Method is used to get the right figure of the Amounts
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // Math.Round with two digits and no mode rounds a midpoint to the even neighbour, so
            // 10.125 becomes 10.12 while 10.375 becomes 10.38. Rounding is applied once to each
            // total after all slots and the round-off are summed, so the separate slot amounts are
            // never rounded on their own.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }

        #endregion
    }
}
