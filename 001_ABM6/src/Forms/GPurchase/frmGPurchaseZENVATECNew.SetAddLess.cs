/*
 * Reduces the invoice's fifteen charge slots, ten tax slots and round-off to two running totals,
 * AddAmt and LessAmt, held on the form's shared ObjInvoice. Each nonzero slot is visited in a
 * fixed sequence and put on one side by the first character of its paired Perc string. The
 * round-off is put on a side by its own sign. The slot fields must already be filled on ObjInvoice
 * before the call, because the method reads them as they stand. It writes back only the two totals
 * and changes no slot amount, Perc string or round-off, so those inputs can be read again after
 * the call.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

using ABM6_Item;

using LorraTor;

using ABM6_Account;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Challan;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : Form
    {
        #region "Function"

        /// <summary>
        /// Splits the nonzero charge and tax amounts of ObjInvoice into AddAmt and LessAmt, then
        /// folds in the round-off and rounds both totals to two decimals. It only adds to the
        /// values AddAmt and LessAmt already hold and never resets them, so the caller has to clear
        /// them first. Calling it twice on the same invoice counts every amount twice.
        /// </summary>
        private void SetAddLess()
        {
            // This starting value is never read, because every branch overwrites Mode before
            // testing it.
            string Mode = "+";

            // A zero amount is skipped entirely, so its Perc string is never read and may be empty
            // or null without harm. The same holds for every slot below.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character of the Perc string decides the side. A nonzero amount
                // with an empty Perc string makes Substring throw ArgumentOutOfRangeException, and
                // a null one throws NullReferenceException.
                Mode = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // Only a literal "+" counts as added. Any other first character, such as "-", a
                // digit or a space, sends the amount to LessAmt.
                if (Mode == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // A "+" amount is added with its own sign, so a negative value behind a "+"
                    // lowers AddAmt instead of raising LessAmt. With AddAmt at 100, an amount of
                    // -30 leaves AddAmt at 70 and LessAmt untouched.
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // The amount goes into LessAmt with its own sign unchanged. A deduction stored
                    // as 50 raises LessAmt by 50, while one stored as -50 lowers it by 50.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            // From here each slot repeats the Charges01 pattern, and the Amt tested, the Perc read
            // and the Amt added must all name the same slot. Starting from zero totals, a
            // Charges01 of 100 with a "+" Perc and a Charges02 of 20 with a "-" Perc leave AddAmt
            // at 100 and LessAmt at 20.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                // Mode is overwritten for every nonzero slot before it is tested, so the side a
                // slot lands on never depends on the slot before it, and the value left by a
                // skipped slot is never read.
                Mode = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }
            // A Perc string of just "+" is enough for a nonzero amount, since Substring(0, 1)
            // needs only one character to succeed.
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                Mode = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }
            // The == test compares the strings ordinally, so only the ASCII plus sign matches. A
            // look-alike character such as a full-width plus sends the amount to LessAmt.
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                Mode = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }
            // Charges05 closes the first charge group. At this point the totals hold only charge
            // amounts, because no tax slot has been read yet.
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                Mode = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }

            // Taxes are sorted the same way as charges. The slots run as charges 1-5, taxes 1-5,
            // charges 6-10, taxes 6-10 and charges 11-15, and only the two running totals depend
            // on them.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                // Taxes feed the same two totals as charges, so from here AddAmt and LessAmt no
                // longer keep charges and taxes apart. With the Charges01 and Charges02 figures
                // above, a Tax01 of 18 with a "+" Perc takes AddAmt from 100 to 118.
                Mode = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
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
                // A tax whose Perc string starts with "-" is counted in LessAmt like a deducted
                // charge. Continuing the example, a Tax02 of 5 with a "-" Perc takes LessAmt from
                // 20 to 25 and leaves AddAmt at 118.
                Mode = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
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
                Mode = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }
            // Only the first character of each Perc string is used here, and the rest of the text
            // plays no part. Two slots whose Perc strings differ only after that character land on
            // the same side.
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                Mode = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }
            // Tax05 closes the first tax group. If the remaining Tax03-05 slots are zero, the
            // running example stands at AddAmt 118 and LessAmt 25.
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                Mode = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }


            // Charges06 starts the second charge group and goes through the same Perc test as
            // Charges01. Continuing the example, a Charges06 of 12.50 with a "+" Perc takes AddAmt
            // from 118 to 130.50. Nothing is rounded yet.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                Mode = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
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
                Mode = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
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
                Mode = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }
            // Charges09 and Charges10 feed the same two totals as every other slot. Nothing in
            // this method gives one slot priority over another, so only each slot's sign and Perc
            // character matter.
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                Mode = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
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
                Mode = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }

            // The method has no catch of its own. If Substring throws for this or any later slot,
            // AddAmt and LessAmt keep the amounts already added for the earlier slots, and the
            // round-off and final rounding are never reached.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                Mode = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }
            // Every tax slot, Tax06-10 included, is split only by its Perc string and amount. This
            // method never looks at a slot's description or ledger account when choosing a side.
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                Mode = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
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
                Mode = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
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
                Mode = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            // Tax10 is the last tax slot. After it, only Charges11-15 and the round-off can still
            // change the totals.
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                Mode = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }


            // Charges11-15 form the last group decided by a Perc string. Everything after them is
            // decided by sign alone.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                Mode = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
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
                Mode = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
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
                Mode = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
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
                Mode = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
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
                Mode = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (Mode == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    // Charges15 is the last slot. Once it is counted, both totals hold every
                    // nonzero charge and tax, still unrounded. In the running example they are
                    // AddAmt 130.50 and LessAmt 25. A round-off of -0.40 then brings LessAmt to
                    // 25.40, and rounding to two decimals leaves 130.50 and 25.40 unchanged.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }



            // The round-off goes to one side by its sign, and the Perc strings play no part in it.
            // A zero round-off takes the else branch and adds nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative round-off raises LessAmt by its size, so LessAmt stays
                // positive for this part. For example, a round-off of -0.40 takes LessAmt from
                // 10.00 to 10.40.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // A positive round-off of 0.25 takes AddAmt from 100.00 to 100.25.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }

            // Rounding happens once, after every amount has been summed, so fractions left by the
            // individual amounts are carried into the total rather than dropped one by one.
            // Math.Round without a MidpointRounding argument rounds halves to even, so 12.345
            // becomes 12.34 and 12.355 becomes 12.36.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded the same way as AddAmt, so both totals leave this method with two
            // decimals.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);

        }

        #endregion

    }
}
