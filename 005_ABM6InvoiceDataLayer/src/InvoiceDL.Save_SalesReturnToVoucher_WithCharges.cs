/*
 * Posts a sales return invoice as a set of voucher rows. The first row carries the full bill
 * amount against the customer or the cash account, and a further row is added for each charge,
 * tax, GST, cess and round-off slot that has an amount (and, for most slots, an account). A final
 * balancing row goes to the sales account. A single Voucher object is filled from the invoice
 * header and saved through ObjAmiDL.Save, then reused for every later row, with only its sign,
 * amount and amount-in-words changed before each Insert_salesData call. A running total starts at
 * the bill amount and loses each slot's signed amount, so whatever is left is posted to the sales
 * account.
 */
using System;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
       

        /// <summary>
        /// Builds the voucher rows for one sales return. ObjInvoice supplies the header fields and
        /// every amount. When blnUpdateClosing is true, opening and closing balances are
        /// recalculated for the first row's account only. Any exception is caught, shown in a
        /// message box and logged, and is not rethrown. The caller therefore returns normally even
        /// when only part of the rows were written.
        /// </summary>
        public void Save_SalesReturnToVoucher_WithCharges(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            try
            {
                // Stores the connection in the shared field cn, which other members of this
                // partial class use.
                cn = objCmp.ConnectForReader(0);

                // This one object is filled once and then reused for every row in the method.
                // Header fields set in this block (ids, year, date, reference, prefix, suffix and
                // remarks) are written again only by Insert_salesData, if at all.
                ABM6_Voucher.Voucher ObjVoucher = new ABM6_Voucher.Voucher();

                // The voucher takes its id, machine id and record id from the invoice, so the rows
                // stay linked to the invoice they came from.
                ObjVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVoucher.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;

                // User and financial year come straight from the invoice, so they are the same on
                // every row this method writes.
                ObjVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;
                // The entry type "SR" and the voucher type "SalesR" set below are fixed strings
                // for every row this method writes.
                ObjVoucher.EntryType__V_EntryType = "SR";

                ObjVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // The comparison is exact and case-sensitive. Any other value, including null or
                // "credit", posts the first row to the global cash account instead of the
                // customer.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                    ObjVoucher.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                else
                    ObjVoucher.AccountId__V_AccId = oGlobal.cashAcc;

                ObjVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // The words are built from the full bill amount. Every later row sets the words
                // again from its own amount.
                ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                // The first row is always a credit for the full bill amount, whatever its sign.
                ObjVoucher.AmountSign__V_Sign = "C";

                // Serial 1 is used only by this first row. Later rows use either the count-down
                // serials or the fixed serials 2, 5, 6, 7, 8, 9 and 88.
                ObjVoucher.SerialNumber__V_SrNo = 1;
                ObjVoucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVoucher.VoucherType__V_Type = "SalesR";
                ObjVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                // When the invoice has no reference flag, the voucher keeps whatever default its
                // own type gives.
                if (ObjInvoice.ReferenceFlag != null)
                {
                    ObjVoucher.ReferenceFlag__V_ReferenceFlag = ObjInvoice.ReferenceFlag;
                }
                
                // The voucher is always saved as a new record with an empty where condition.
                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";

                // The voucher is handed to ObjAmiDL.Save through the LorraTor.AmiData type. The
                // variable then refers to the voucher itself, so any later change to ObjVoucher is
                // also seen through ObjAmiData.
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                ObjAmiData = ObjVoucher;

                // Only this first row goes through ObjAmiDL.Save. Every later row is written by
                // Insert_salesData.
                ObjAmiDL.Save(ObjAmiData);

                // The balance update runs for the first row's account: the customer on a Credit
                // invoice, otherwise the cash account.
                if (blnUpdateClosing == true)
                {
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
                // Clearing the flag makes every later Insert_salesData call receive false, so only
                // the first account is updated here. The flag is a value parameter, so the
                // caller's variable is unchanged.
                blnUpdateClosing = false;



                // Serial numbers for the variable slots count down from 99. A slot takes the
                // current value only when it is actually posted, so the first posted slot gets 99
                // and the next gets 98, no matter how many slots were skipped in between.
                Int32 intSrNo = 99;

                string Sign = "";

                // Holds the current slot's amount with its effective sign, which decides both the
                // row's sign and how the running total moves.
                double withsign = 0;

                // Running balance for the final sales row. It starts at the bill amount and each
                // posted slot subtracts its signed amount. For example, a bill of 1180 with tax
                // rows of +90 and +90 leaves 1000 for the sales account.
                double depAmt = ObjVoucher.Amount__V_Amt;

                // A slot is posted only when its amount is nonzero and its account id is positive.
                // If either test fails, the amount stays inside depAmt and ends up in the sales
                // row.
                if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0 && ObjInvoice.Charges01AccId__IM_Charges01AccId > 0)
                {
                    // The sign is read from the first character of the percentage's text form. A
                    // percentage written with a leading minus, such as -5, flips the amount. Any
                    // other percentage, including 0, keeps the amount's own sign.
                    Sign = ObjInvoice.Charges01Perc__IM_Charges01Perc.ToString().Substring(0, 1);

                    // Worked cases: percentage -5 with amount 50 gives -50; percentage 5 with
                    // amount 50 gives 50; percentage -5 with amount -50 gives +50.
                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges01Amt__IM_Charges01Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges01Amt__IM_Charges01Amt);

                    // The running total must be reduced before the sign is stripped below.
                    // Reversing the two steps would always subtract a positive value and unbalance
                    // the sales row.
                    depAmt -= withsign;

                    // A negative effective amount becomes a debit row of its absolute value, for
                    // example -50 becomes "D" 50. Zero or positive gives a credit row.
                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    // Only sign, amount and words are changed per row. Every other voucher field
                    // still holds the value from the header block above.
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // The row is written to the slot's own account. The flag passed here is
                    // already false, so no balance update is asked for on this account.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges01AccId__IM_Charges01AccId, intSrNo, blnUpdateClosing);
                    // Lowered only after a row is written, so skipped slots leave no gaps in the
                    // count-down.
                    intSrNo--;
                }

                // Sign and withsign are cleared before every slot so that a skipped slot cannot
                // reuse the previous slot's values.
                Sign = "";
                withsign = 0;
                // Slots Charges02 to Charges05 follow the same rules as Charges01, each taking the
                // next count-down serial.
                if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0 && ObjInvoice.Charges02AccId__IM_Charges02AccId > 0)
                {
                    Sign = ObjInvoice.Charges02Perc__IM_Charges02Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges02Amt__IM_Charges02Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges02Amt__IM_Charges02Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges02AccId__IM_Charges02AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // With Charges01 to Charges03 all posted, this slot's serial would be 96. Any slot
                // skipped earlier moves it up by one.
                if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0 && ObjInvoice.Charges03AccId__IM_Charges03AccId > 0)
                {
                    Sign = ObjInvoice.Charges03Perc__IM_Charges03Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges03Amt__IM_Charges03Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges03Amt__IM_Charges03Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges03AccId__IM_Charges03AccId, intSrNo, blnUpdateClosing);
                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Same test as the other charge slots: nonzero amount and positive account id.
                // Otherwise the amount stays in the sales row's remainder.
                if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0 && ObjInvoice.Charges04AccId__IM_Charges04AccId > 0)
                {
                    Sign = ObjInvoice.Charges04Perc__IM_Charges04Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges04Amt__IM_Charges04Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges04Amt__IM_Charges04Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges04AccId__IM_Charges04AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Last of the first five charge slots. Tax01 follows next, with the count-down
                // continuing from where the charges left off.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0 && ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                {
                    Sign = ObjInvoice.Charges05Perc__IM_Charges05Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges05Amt__IM_Charges05Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges05Amt__IM_Charges05Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges05AccId__IM_Charges05AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Tax slots 01 to 05 use the same sign rule, read from their own percentage
                // fields, and need a positive account id just like the charges.
                if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0 && ObjInvoice.Tax01AccId__IM_Tax01AccId > 0)
                {
                    Sign = ObjInvoice.Tax01Perc__IM_Tax01Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Tax01Amt__IM_Tax01Amt);
                    else
                        withsign = 1 * (ObjInvoice.Tax01Amt__IM_Tax01Amt);

                    depAmt -= withsign;
                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax01AccId__IM_Tax01AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Tax02 follows Tax01's rules, with its own percentage, amount and account fields.
                if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0 && ObjInvoice.Tax02AccId__IM_Tax02AccId > 0)
                {
                    Sign = ObjInvoice.Tax02Perc__IM_Tax02Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Tax02Amt__IM_Tax02Amt);
                    else
                        withsign = 1 * (ObjInvoice.Tax02Amt__IM_Tax02Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax02AccId__IM_Tax02AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Tax03 follows the same rules, and takes the next count-down serial only if it is
                // posted.
                if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0 && ObjInvoice.Tax03AccId__IM_Tax03AccId > 0)
                {
                    Sign = ObjInvoice.Tax03Perc__IM_Tax03Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Tax03Amt__IM_Tax03Amt);
                    else
                        withsign = 1 * (ObjInvoice.Tax03Amt__IM_Tax03Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax03AccId__IM_Tax03AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Tax04 follows the same rules. A zero amount or a non-positive account id skips
                // it without using a serial.
                if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0 && ObjInvoice.Tax04AccId__IM_Tax04AccId > 0)
                {
                    Sign = ObjInvoice.Tax04Perc__IM_Tax04Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Tax04Amt__IM_Tax04Amt);
                    else
                        withsign = 1 * (ObjInvoice.Tax04Amt__IM_Tax04Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax04AccId__IM_Tax04AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Tax05 is the last tax slot that requires a positive account id before posting.
                if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0 && ObjInvoice.Tax05AccId__IM_Tax05AccId > 0)
                {
                    Sign = ObjInvoice.Tax05Perc__IM_Tax05Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Tax05Amt__IM_Tax05Amt);
                    else
                        withsign = 1 * (ObjInvoice.Tax05Amt__IM_Tax05Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax05AccId__IM_Tax05AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Charges06 to Charges10 come after Tax01 to Tax05 and continue the same
                // count-down.
                if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0 && ObjInvoice.Charges06AccId__IM_Charges06AccId > 0)
                {
                    Sign = ObjInvoice.Charges06Perc__IM_Charges06Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges06Amt__IM_Charges06Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges06Amt__IM_Charges06Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges06AccId__IM_Charges06AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Charges07 follows the same sign and posting rules as the other charge slots.
                if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0 && ObjInvoice.Charges07AccId__IM_Charges07AccId > 0)
                {
                    Sign = ObjInvoice.Charges07Perc__IM_Charges07Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges07Amt__IM_Charges07Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges07Amt__IM_Charges07Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges07AccId__IM_Charges07AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Charges08 follows the same sign and posting rules as the other charge slots.
                if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0 && ObjInvoice.Charges08AccId__IM_Charges08AccId > 0)
                {
                    Sign = ObjInvoice.Charges08Perc__IM_Charges08Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges08Amt__IM_Charges08Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges08Amt__IM_Charges08Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges08AccId__IM_Charges08AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Charges09 follows the same sign and posting rules as the other charge slots.
                if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0 && ObjInvoice.Charges09AccId__IM_Charges09AccId > 0)
                {
                    Sign = ObjInvoice.Charges09Perc__IM_Charges09Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges09Amt__IM_Charges09Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges09Amt__IM_Charges09Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges09AccId__IM_Charges09AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Charges10 closes this group of charges. Tax06 is posted next.
                if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0 && ObjInvoice.Charges10AccId__IM_Charges10AccId > 0)
                {
                    Sign = ObjInvoice.Charges10Perc__IM_Charges10Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges10Amt__IM_Charges10Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges10Amt__IM_Charges10Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges10AccId__IM_Charges10AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Unlike the earlier slots, Tax06 is tested only for a nonzero amount. It is
                // posted to Tax06AccId even when that id is zero or negative.
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    Sign = ObjInvoice.Tax06Perc__IM_Tax06Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Tax06Amt__IM_Tax06Amt);
                    else
                        withsign = 1 * (ObjInvoice.Tax06Amt__IM_Tax06Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax06AccId__IM_Tax06AccId, intSrNo, blnUpdateClosing);

                    intSrNo--;
                }

                // Tax type 10 posts GST and cess from dedicated invoice fields with fixed serials.
                // Every other tax type posts slots Tax07 to Tax10 with count-down serials instead.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    withsign = 0;
                    // CGST is posted to the Tax08 account. Nothing here gives a GST amount a
                    // percentage, so its sign comes only from the amount itself.
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        // The amount is used as given. For example, -12 becomes a debit row of 12
                        // and adds 12 to the sales remainder.
                        withsign = ObjInvoice.GCGST__IM_GCGST;

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;
                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");

                        // Fixed serial 5 is used for CGST, so this row does not lower the
                        // count-down.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }

                    withsign = 0;
                    // SGST goes to the Tax09 account and follows the same sign handling as CGST.
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        withsign = ObjInvoice.GSGST__IM_GSGST;

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Fixed serial 6 for SGST.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);
                    }

                    withsign = 0;
                    // IGST goes to the Tax10 account.
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        withsign = ObjInvoice.GIGST__IM_GIGST;

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Fixed serial 7 for IGST.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);
                    }

                    withsign = 0;
                    // Cess goes to the Tax07 account, under the same nonzero-amount and
                    // positive-account test.
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        withsign = ObjInvoice.CessAmt__IM_CessAmt;

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }

                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Fixed serial 88 for cess.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);
                    }

                    withsign = 0;
                    // The round-off row needs both a nonzero round-off and a positive round-off
                    // account. When either is missing, Charges15 is not posted on this path either
                    // and stays in the sales remainder.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        // On this path Charges15 is always added into the round-off row, because
                        // the Charges15 block further down runs only for other tax types. For
                        // example, round-off 0.40 plus Charges15 2.00 gives a credit row of 2.40.
                        withsign = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }

                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Fixed serial 8 for the round-off row on the GST path.
                        Insert_salesData(ObjVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                    }
                }
                else
                {
                    // For other tax types, Tax07 to Tax10 are treated like the earlier tax slots,
                    // except that only a nonzero amount is required.
                    Sign = "";
                    withsign = 0;
                    // No account id is checked here, so the row is written to Tax07AccId whatever
                    // its value.
                    if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                    {
                        // The sign is again taken from the first character of the percentage's
                        // text.
                        Sign = ObjInvoice.Tax07Perc__IM_Tax07Perc.ToString().Substring(0, 1);

                        if (Sign == "-")
                            withsign = -1 * (ObjInvoice.Tax07Amt__IM_Tax07Amt);
                        else
                            withsign = 1 * (ObjInvoice.Tax07Amt__IM_Tax07Amt);

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Uses the count-down serial, unlike the fixed serials on the GST path.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, intSrNo, blnUpdateClosing);

                        intSrNo--;
                    }

                    Sign = "";
                    withsign = 0;
                    // Tax08 is tested for a nonzero amount only, the same as Tax07.
                    if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                    {
                        Sign = ObjInvoice.Tax08Perc__IM_Tax08Perc.ToString().Substring(0, 1);

                        if (Sign == "-")
                            withsign = -1 * (ObjInvoice.Tax08Amt__IM_Tax08Amt);
                        else
                            withsign = 1 * (ObjInvoice.Tax08Amt__IM_Tax08Amt);

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, intSrNo, blnUpdateClosing);

                        intSrNo--;
                    }

                    Sign = "";
                    withsign = 0;
                    // Tax09 is tested for a nonzero amount only, the same as Tax07.
                    if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                    {
                        Sign = ObjInvoice.Tax09Perc__IM_Tax09Perc.ToString().Substring(0, 1);

                        if (Sign == "-")
                            withsign = -1 * (ObjInvoice.Tax09Amt__IM_Tax09Amt);
                        else
                            withsign = 1 * (ObjInvoice.Tax09Amt__IM_Tax09Amt);

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, intSrNo, blnUpdateClosing);

                        intSrNo--;
                    }

                    Sign = "";
                    withsign = 0;
                    // Tax10 is the last slot of this branch. After it, both tax-type paths
                    // continue with Charges11 to Charges14.
                    if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                    {
                        Sign = ObjInvoice.Tax10Perc__IM_Tax10Perc.ToString().Substring(0, 1);

                        if (Sign == "-")
                            withsign = -1 * (ObjInvoice.Tax10Amt__IM_Tax10Amt);
                        else
                            withsign = 1 * (ObjInvoice.Tax10Amt__IM_Tax10Amt);

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, intSrNo, blnUpdateClosing);

                        intSrNo--;
                    }
                }

                // Charges11 to Charges14 are posted for every tax type and continue the count-down
                // from whichever branch ran.
                Sign = "";
                withsign = 0;
                // Charges11 again requires both a nonzero amount and a positive account id.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                {
                    Sign = ObjInvoice.Charges11Perc__IM_Charges11Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges11Amt__IM_Charges11Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges11Amt__IM_Charges11Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges11AccId__IM_Charges11AccId, intSrNo, blnUpdateClosing);
                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0 && ObjInvoice.Charges12AccId__IM_Charges12AccId > 0)
                {
                    Sign = ObjInvoice.Charges12Perc__IM_Charges12Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges12Amt__IM_Charges12Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges12Amt__IM_Charges12Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges12AccId__IM_Charges12AccId, intSrNo, blnUpdateClosing);
                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0 && ObjInvoice.Charges13AccId__IM_Charges13AccId > 0)
                {
                    Sign = ObjInvoice.Charges13Perc__IM_Charges13Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges13Amt__IM_Charges13Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges13Amt__IM_Charges13Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges13AccId__IM_Charges13AccId, intSrNo, blnUpdateClosing);
                    intSrNo--;
                }

                Sign = "";
                withsign = 0;
                // Charges14 is the last charge slot posted for every tax type.
                if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0 && ObjInvoice.Charges14AccId__IM_Charges14AccId > 0)
                {
                    Sign = ObjInvoice.Charges14Perc__IM_Charges14Perc.ToString().Substring(0, 1);

                    if (Sign == "-")
                        withsign = -1 * (ObjInvoice.Charges14Amt__IM_Charges14Amt);
                    else
                        withsign = 1 * (ObjInvoice.Charges14Amt__IM_Charges14Amt);

                    depAmt -= withsign;

                    if (Convert.ToDouble(withsign) < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        withsign *= -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = withsign;

                    ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges14AccId__IM_Charges14AccId, intSrNo, blnUpdateClosing);
                    intSrNo--;
                }

                // For tax type 10, Charges15 was already added into the round-off row, so this
                // block posts it separately only for the other tax types.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId != 10)
                {
                    Sign = "";
                    withsign = 0;
                    // Charges15 gets a row of its own only when it has a positive account id. With
                    // id zero, its amount is added into round-off below instead.
                    if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                    {
                        Sign = ObjInvoice.Charges15Perc__IM_Charges15Perc.ToString().Substring(0, 1);

                        if (Sign == "-")
                            withsign = -1 * (ObjInvoice.Charges15Amt__IM_Charges15Amt);
                        else
                            withsign = 1 * (ObjInvoice.Charges15Amt__IM_Charges15Amt);

                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Charges15AccId__IM_Charges15AccId, intSrNo, blnUpdateClosing);
                        intSrNo--;
                    }

                    Sign = "";
                    withsign = 0;
                    // Round-off is posted only with a nonzero value and a positive round-off
                    // account.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        // Starts from the plain round-off. Charges15 is added only when it had no
                        // account of its own, so it is not counted twice.
                        withsign = ObjInvoice.RoundOff__IM_RndOff;

                        // Example: round-off -0.30 with Charges15 1.00 and no Charges15 account
                        // gives 0.70, a credit row. The same inputs with a Charges15 account give
                        // -0.30, a debit row of 0.30.
                        if (ObjInvoice.Charges15AccId__IM_Charges15AccId == 0)
                            withsign = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;

                        // As in every slot, the signed value moves the remainder before the sign
                        // is stripped.
                        depAmt -= withsign;

                        if (Convert.ToDouble(withsign) < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            withsign *= -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = withsign;

                        ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Fixed serial 2 for round-off on this path. This differs from serial 8 on
                        // the GST path.
                        Insert_salesData(ObjVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 2, blnUpdateClosing);
                    }
                }

                // The sign is reset because ObjVoucher still carries the last posted slot's sign.
                ObjVoucher.AmountSign__V_Sign = "C";
                // A negative remainder means the posted slots added up to more than the bill
                // amount. For example, a bill of 100 with a +120 charge row leaves -20, which is
                // posted as a debit of 20.
                if (Convert.ToDouble(depAmt) < 0)
                {
                    ObjVoucher.AmountSign__V_Sign = "D";
                    depAmt *= -1;
                }
                // The final amount is whatever was left of the bill amount after every posted slot
                // was subtracted.
                ObjVoucher.Amount__V_Amt = depAmt;
                ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");

                // The balancing row always uses fixed serial 9 and the invoice's sales account.
                Insert_salesData(ObjVoucher, ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);
            }
            catch (Exception ex)
            {
                // The message holds the class name, this method's name, the exception message and
                // its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The user sees a message box, and the method then ends without rethrowing. Rows
                // written before the failure are not removed here.
                MessageBox.Show(LogMessage);
                // The same text is written to the global exception log.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
