/*
 * Turns a purchase return or job-work return invoice into ledger voucher lines. One Voucher object
 * is filled from the invoice header and saved once through ObjAmiDL.Save as the party or cash
 * line. It is then reused for each charge, tax, GST part, cess or round-off that gets posted: its
 * sign, amount and amount in words are overwritten, and it is handed to Insert_salesData with an
 * account id and a serial number. A running remainder starts at the bill amount, loses every
 * signed amount posted, and finally goes to the purchase line. The method relies on class fields
 * shared with the rest of PurchaseDL, such as cn, objCmp, oGlobal, ObjAmiDL and LogMessage, so
 * these are expected to be ready before it is called.
 */
using System;
using LorraTor;
using ABM6_Voucher;
using Weldano;
using ABM6_Account;
using System.Windows.Forms;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Posts a purchase return, or a job-work return when the prefix is "JR", as one header
        /// voucher line for the party or cash account followed by one line per charge, tax, GST
        /// part, cess and round-off. Whatever balance is left is posted to the purchase account.
        /// The invoice is read but never reassigned here, even though it is passed by ref. Each
        /// line is saved as soon as it is built, so a failure partway leaves the earlier lines
        /// saved.
        /// </summary>
        public void Save_PurchaseReturnToVoucher(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            // Any exception is shown in a message box and written to the log, then swallowed. The
            // caller gets a normal return and cannot tell from it whether every line was posted.
            try
            {
                #region Connectoin for Reader
                // The reader connection is stored in the class field cn, not in a local variable,
                // so the connection opened here replaces whatever cn held before. The argument 0
                // is passed to objCmp as it stands.
                cn = objCmp.ConnectForReader(0);
                #endregion
                #region generate Voucher object

                // A single voucher instance carries every line of this posting. The identity, date
                // and reference fields set in this region therefore repeat on every later line.
                // Each line overwrites only its sign, amount and amount in words, plus whatever
                // Insert_salesData sets from the account and serial number it receives.
                ABM6_Voucher.Voucher objVoucher = new ABM6_Voucher.Voucher();
                // Id, machine id, record id, user id and year are copied from the invoice, so
                // every voucher line carries the same keys as the invoice it was built from.
                objVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                objVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objVoucher.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                objVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;

                // The entry type is the raw invoice prefix. The same value also fills the prefix
                // field further down and decides the job-work voucher type.
                objVoucher.EntryType__V_EntryType = ObjInvoice.Prefix__IM_Prefix;
                // Every voucher line is dated with the invoice date, not with the moment of
                // posting.
                objVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;

                // Only the exact text "Credit" posts against the customer. Any other value,
                // including null or a different casing, posts against the cash account.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    // For a credit return, the party account is the invoice's customer id, taken
                    // as it stands.
                    objVoucher.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    // Cash returns use the cash account held in oGlobal, so that global value has
                    // to be loaded before posting or the header line goes to whatever cashAcc
                    // holds.
                    objVoucher.AccountId__V_AccId = oGlobal.cashAcc;
                }
                // The header line carries the full bill amount as a debit with serial number 1.
                // Every later line reuses this same voucher object and overwrites its sign, amount
                // and account before saving.
                objVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // Converts the bill amount into words for the header line. Every line that
                // follows converts its own amount again.
                objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord( (objVoucher.Amount__V_Amt),""); 
                objVoucher.AmountSign__V_Sign = "D";

                objVoucher.SerialNumber__V_SrNo = 1;
                // The reference number and the voucher number both take the full invoice number,
                // while the voucher's own number field takes the invoice's InvNo value.
                objVoucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                objVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                // The prefix and suffix copied just above sit next to this InvNo value, so all
                // three invoice numbering parts travel with each voucher line.
                objVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objVoucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                // Only the first invoice remark field is carried to the voucher, and every line
                // repeats it.
                objVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;

                // Job-work returns share every posting rule below and differ only in this type
                // text.
                objVoucher.VoucherType__V_Type = "PurchaseR";

                // The comparison is exact and case-sensitive. A prefix of "jr", or "JR" with
                // surrounding spaces, keeps the PurchaseR type.
                if (ObjInvoice.Prefix__IM_Prefix == "JR")
                {
                    objVoucher.VoucherType__V_Type = "JobworkR";
                }


                // Every line is saved as a new record with no where condition, so running this
                // twice for the same invoice posts every line twice.
                objVoucher.SaveFlag = "New";
                // The empty where condition goes with the New flag set above, so the header save
                // inserts rather than updates.
                objVoucher.WhereCondition = "";


                AmiData ObjAmiData = new AmiData();
                // The voucher is passed as its base data type. The save sees the field values as
                // they are at this moment, before the loop below changes the sign and amount.
                ObjAmiData = objVoucher;
                // The header line is written directly through ObjAmiDL.Save. Every later line goes
                // through Insert_salesData instead, which receives the same voucher object, an
                // account id, a serial number and the closing flag.
                ObjAmiDL.Save(ObjAmiData);

                // The balance of the header account is refreshed right after its line is saved.
                // Each later line does the same for its own account inside Insert_salesData, using
                // the same flag.
                if (blnUpdateClosing == true)
                {
                    // The account refreshed is the one the header line used: the customer for a
                    // credit return, otherwise the cash account from oGlobal. objCmp, oGlobal and
                    // ObjAmiDL are passed along so the refresh can work with the same company and
                    // data layer objects.
                    UpdateOP.UpdateopeningClosing_Transaction(objVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
                #endregion              
                

                #region Charges and Taxes in Voucher (Except Tax and ChargesType as list)

                // Serial numbers for the charge and tax lines count down from 99, one per line
                // actually posted, so skipped entries leave no gaps. The GST, cess and round-off
                // lines and the final purchase line use fixed numbers instead: 5, 6, 7, 88, 8, 2
                // and 9.
                int n = 99;
                // sign only ever holds the first character of a percentage's text and is compared
                // with "-" alone. Any other first character, such as a digit, counts as an
                // addition.
                string sign = "";
                // AmtRem starts at the bill amount and loses every signed line amount posted. What
                // remains at the end goes to the purchase account, so the debits and credits of
                // the voucher balance. For example, with a bill of 1180, CGST of 90 and SGST of
                // 90, the purchase line gets 1180 - 90 - 90 = 1000.
                Double signAmt = 0, AmtRem = objVoucher.Amount__V_Amt;
                // A charge is posted only when it has a non-zero amount and an account id above
                // zero. An amount without an account is not subtracted, so it stays inside the
                // purchase balance.
                if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0 && ObjInvoice.Charges01AccId__IM_Charges01AccId > 0)
                {
                    // The direction of a charge comes from the first character of its percentage,
                    // not from the sign of its amount. A percentage of -5 makes the line a
                    // deduction. A percentage of 0 or 5 leaves it as an addition, even when the
                    // amount itself is negative.
                    sign = ObjInvoice.Charges01Perc__IM_Charges01Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        // Multiplying by -1 flips whatever sign the amount has. A charge of -50
                        // with a percentage of -5 gives signAmt = 50, so it ends up as a debit of
                        // 50 and lowers AmtRem by 50.
                        signAmt = -1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    }
                    else
                    {
                        // Multiplying by 1 keeps the stored amount and its sign unchanged. A
                        // charge of -50 with a percentage of 5 stays at -50 and is later posted as
                        // a credit.
                        signAmt = 1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    }
                    // Subtraction happens before the sign is made positive, so a deduction raises
                    // the purchase balance. For example, a charge of 50 with a negative percentage
                    // gives signAmt = -50, and AmtRem goes from 1000 to 1050.
                    AmtRem = AmtRem - signAmt;
                    // Ledger amounts are stored as positive values with a separate D or C sign. A
                    // negative signed amount becomes a credit with its absolute value.
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    // The amount field now holds the unsigned value. The direction of the line
                    // lives only in the D or C sign set just above.
                    objVoucher.Amount__V_Amt = signAmt;
                    // The amount in words is recomputed here because the voucher still holds the
                    // words of the previous line, which was the header on this first pass.
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // When this is the first line posted after the header, Charges01 is saved with
                    // serial number 99.
                    Insert_salesData(objVoucher, ObjInvoice.Charges01AccId__IM_Charges01AccId, n, blnUpdateClosing);
                    // n moves down only after Insert_salesData returns. If that call throws, the
                    // catch at the end stops the whole posting, and no later line is tried.
                    n = n - 1;
                }


                // sign and signAmt are cleared before each entry, so a skipped entry never carries
                // over the values of the one before it.
                sign = "";
                signAmt = 0;

                // Worked serial: if Charges01 was posted, this line takes 98. If Charges01 was
                // skipped, it takes 99, because n moves only for lines actually posted.
                if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0 && ObjInvoice.Charges02AccId__IM_Charges02AccId > 0)
                {
                    // Same direction rule as Charges01: a percentage whose text starts with a
                    // minus turns this charge into a credit, whatever the sign of the amount
                    // itself.
                    sign = ObjInvoice.Charges02Perc__IM_Charges02Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    }
                    // Example: with AmtRem at 1000 and a Charges02 of 25 at a percentage of 2,
                    // signAmt is 25 and AmtRem falls to 975 before the next entry.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // The account passed is Charges02's own account id, which was already checked
                    // to be above zero in the condition of this block.
                    Insert_salesData(objVoucher, ObjInvoice.Charges02AccId__IM_Charges02AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Each charge slot reads its own fixed amount, account and percentage fields, with
                // no loop. A change to the posting rule has to be repeated in every block for it
                // to apply to all slots.
                if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0 && ObjInvoice.Charges03AccId__IM_Charges03AccId > 0)
                {
                    sign = ObjInvoice.Charges03Perc__IM_Charges03Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    }
                    // Whatever AmtRem holds here already reflects every earlier posted line. The
                    // order of the blocks does not change the final remainder, only the serial
                    // numbers.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // If Charges01 and Charges02 were both posted, this line takes serial 97. If
                    // only one of them was posted, it takes 98.
                    Insert_salesData(objVoucher, ObjInvoice.Charges03AccId__IM_Charges03AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // With Charges01 to Charges03 all posted, this entry gets serial 96. With none of
                // them posted, it gets 99.
                if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0 && ObjInvoice.Charges04AccId__IM_Charges04AccId > 0)
                {
                    sign = ObjInvoice.Charges04Perc__IM_Charges04Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    }
                    // Example: a Charges04 of 10 at -1 percent gives signAmt -10, so AmtRem grows
                    // by 10, and a credit of 10 is posted below.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // The voucher handed over still carries the header's identity, date,
                    // references and voucher type. Only the sign, amount and words were changed
                    // for this line.
                    Insert_salesData(objVoucher, ObjInvoice.Charges04AccId__IM_Charges04AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // The five leading charge slots come before any tax slot, so whenever both are
                // posted, the charges get higher serial numbers than the taxes that follow.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0 && ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                {
                    sign = ObjInvoice.Charges05Perc__IM_Charges05Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                    // A charge with an amount of 0 never reaches this point, so AmtRem changes
                    // only for entries that also produce a voucher line.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // With all five leading charges posted, Charges05 takes serial 95, and n is
                    // left at 94 for the first tax line.
                    Insert_salesData(objVoucher, ObjInvoice.Charges05AccId__IM_Charges05AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Tax01 to Tax05 follow the same rules as the charges: a non-zero amount, an
                // account id above zero, and the direction taken from the first character of the
                // percentage text.
                if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0 && ObjInvoice.Tax01AccId__IM_Tax01AccId > 0)
                {
                    sign = ObjInvoice.Tax01Perc__IM_Tax01Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    }
                    // Example: a Tax01 of 90 with a percentage of 9 gives signAmt 90, so AmtRem
                    // drops by 90 and a debit of 90 is posted.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // If all five leading charges were posted, Tax01 gets serial 94. With none of
                    // them posted, it gets 99.
                    Insert_salesData(objVoucher, ObjInvoice.Tax01AccId__IM_Tax01AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Tax02 is checked only after Tax01 has either posted or been skipped, so its
                // serial is one below Tax01's when both are present.
                if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0 && ObjInvoice.Tax02AccId__IM_Tax02AccId > 0)
                {
                    sign = ObjInvoice.Tax02Perc__IM_Tax02Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                    // A Tax02 of 0.5 at a percentage of 0.5 has the text "0.5", whose first
                    // character is "0", so it counts as an addition and lowers AmtRem by 0.5.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    Insert_salesData(objVoucher, ObjInvoice.Tax02AccId__IM_Tax02AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Tax03 has the same pair of checks. A non-zero amount with an account id of 0 is
                // left out of the voucher and stays inside the purchase remainder.
                if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0 && ObjInvoice.Tax03AccId__IM_Tax03AccId > 0)
                {
                    sign = ObjInvoice.Tax03Perc__IM_Tax03Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // The serial passed is whatever n has reached, so a missing Tax01 or Tax02
                    // shifts Tax03 up by one number per missing line.
                    Insert_salesData(objVoucher, ObjInvoice.Tax03AccId__IM_Tax03AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Tax04 is evaluated with sign and signAmt freshly cleared, so a skipped Tax03
                // cannot leave its values behind here.
                if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0 && ObjInvoice.Tax04AccId__IM_Tax04AccId > 0)
                {
                    sign = ObjInvoice.Tax04Perc__IM_Tax04Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // With every slot from Charges01 to Tax03 posted, Tax04 takes serial 91.
                    Insert_salesData(objVoucher, ObjInvoice.Tax04AccId__IM_Tax04AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Tax05 closes the first tax group. After it, at most ten countdown serials have
                // been used, so n is between 89 and 99.
                if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0 && ObjInvoice.Tax05AccId__IM_Tax05AccId > 0)
                {
                    sign = ObjInvoice.Tax05Perc__IM_Tax05Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // If Charges01 to Tax05 were all posted, Tax05 takes serial 90.
                    Insert_salesData(objVoucher, ObjInvoice.Tax05AccId__IM_Tax05AccId, n, blnUpdateClosing);
                    n = n - 1;
                }                

                sign = "";
                signAmt = 0;

                // Charges06 to Charges10 are posted after the first five taxes, so their serials
                // continue the countdown below the tax lines.
                if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0 && ObjInvoice.Charges06AccId__IM_Charges06AccId > 0)
                {
                    sign = ObjInvoice.Charges06Perc__IM_Charges06Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    }
                    // Example: a Charges06 of 40 with a percentage of 4 takes AmtRem from 1000 to
                    // 960 and posts a debit of 40.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    Insert_salesData(objVoucher, ObjInvoice.Charges06AccId__IM_Charges06AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Charges07 uses exactly the same pattern as the slots before it. Only its amount,
                // account and percentage fields differ.
                if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0 && ObjInvoice.Charges07AccId__IM_Charges07AccId > 0)
                {
                    sign = ObjInvoice.Charges07Perc__IM_Charges07Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // When only Charges01 and Tax01 were posted earlier, Charges07 takes serial
                    // 97, because only two numbers were used before it.
                    Insert_salesData(objVoucher, ObjInvoice.Charges07AccId__IM_Charges07AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Charges08 needs both a non-zero amount and an account id above zero. Either one
                // missing skips the line and leaves n unchanged.
                if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0 && ObjInvoice.Charges08AccId__IM_Charges08AccId > 0)
                {
                    sign = ObjInvoice.Charges08Perc__IM_Charges08Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    }
                    // A negative signAmt here, from a minus percentage, adds its size back to
                    // AmtRem, so the purchase line grows by that amount.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    Insert_salesData(objVoucher, ObjInvoice.Charges08AccId__IM_Charges08AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Charges09 is the fourth of the second charge group. A percentage of exactly 0
                // still counts as an addition because its text starts with "0".
                if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0 && ObjInvoice.Charges09AccId__IM_Charges09AccId > 0)
                {
                    sign = ObjInvoice.Charges09Perc__IM_Charges09Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // Serial numbers are taken from n before the decrement on the next line, so
                    // Charges09 and the following entry never share a number within the countdown.
                    Insert_salesData(objVoucher, ObjInvoice.Charges09AccId__IM_Charges09AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;
                // Charges10 ends the second charge group. Once it is handled, up to fifteen
                // countdown serials are used and n is between 84 and 99.
                if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0 && ObjInvoice.Charges10AccId__IM_Charges10AccId > 0)
                {
                    sign = ObjInvoice.Charges10Perc__IM_Charges10Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // With every earlier slot posted, Charges10 takes serial 85.
                    Insert_salesData(objVoucher, ObjInvoice.Charges10AccId__IM_Charges10AccId, n, blnUpdateClosing);
                    n = n - 1;
                }


                sign = "";
                signAmt = 0;
                // Unlike the charges, Tax06 is checked only for a non-zero amount and not for an
                // account id above zero.
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    // Tax06 still takes its direction from the first character of its percentage
                    // text, just like the taxes above it.
                    sign = ObjInvoice.Tax06Perc__IM_Tax06Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                    // Example: a Tax06 of 30 at 3 percent lowers AmtRem by 30, so a bill of 1180
                    // with only this line leaves 1150 for the purchase line.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // The account passed is Tax06AccId as it stands, whatever its value, because
                    // only the amount was tested for this slot.
                    Insert_salesData(objVoucher, ObjInvoice.Tax06AccId__IM_Tax06AccId, n, blnUpdateClosing);
                    // Tax06 is the last slot that uses the countdown before the tax-type split, so
                    // on GST invoices n at this point feeds directly into Charges11.
                    n = n - 1;
                }
                // Tax type 10 posts the GST parts from their own fields at fixed serial numbers.
                // Any other tax type posts Tax07 to Tax10 from their amount and percentage fields
                // with the countdown serial numbers instead.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    // Cgst
                    signAmt = 0;
                    // In this branch the sign comes from the stored amount itself, not from a
                    // percentage. A negative CGST is posted as a credit of its absolute value.
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId>0)
                    {
                       
                            // For CGST, the stored GCGST value is used directly, and no percentage
                            // field is read.
                            signAmt = ObjInvoice.GCGST__IM_GCGST;
                        
                        // Example: with AmtRem at 1180 and a GCGST of 90, AmtRem becomes 1090
                        // before the SGST check.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            // A negative GCGST, for example -90, is posted as a credit of 90, and
                            // AmtRem rises by 90 on the line above.
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),""); 
                        // Serial numbers 5, 6 and 7 are fixed for CGST, SGST and IGST, so these
                        // lines do not use up numbers from the countdown.
                        Insert_salesData(objVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }

                    // Sgst
                    signAmt = 0;
                    // SGST is checked against the Tax09 account, so the GST parts reuse the Tax08,
                    // Tax09 and Tax10 account slots, whose amount fields are read only in the
                    // non-GST branch.
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId>0)
                    {
                        
                            signAmt = ObjInvoice.GSGST__IM_GSGST;
                       
                        // Continuing the example, a GSGST of 90 takes AmtRem from 1090 to 1000.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),""); 
                        // Serial 6 is used whether or not the CGST line at serial 5 was posted.
                        Insert_salesData(objVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);
                    }

                    // Igst
                    signAmt = 0;
                    // IGST uses the Tax10 account. An invoice that carries both CGST/SGST and IGST
                    // amounts posts all three, because nothing here makes them exclusive.
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId>0)
                    {

                        signAmt = ObjInvoice.GIGST__IM_GIGST;
                      
                        // Example: an IGST-only return with a GIGST of 180 on a bill of 1180 and
                        // no other lines leaves AmtRem at 1000.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),""); 
                        // IGST always takes serial 7, which sits directly after the fixed CGST and
                        // SGST numbers.
                        Insert_salesData(objVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);
                    }

                    // Cess
                    signAmt = 0;
                    // In the GST branch cess is posted against the Tax07 account under serial
                    // number 88. The Tax07 amount field is used only in the other branch.
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId>0)
                    {

                        // Cess takes its direction from the sign of the stored amount, like the
                        // GST parts, and not from any percentage.
                        signAmt = ObjInvoice.CessAmt__IM_CessAmt;

                        
                            // A negative cess of -5 raises AmtRem by 5 and is posted below as a
                            // credit of 5.
                            AmtRem = AmtRem - signAmt;
                        
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),""); 
                        // The cess line uses serial 88 however many countdown lines were posted
                        // before it.
                        Insert_salesData(objVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);
                    }

                    // Round off
                    signAmt = 0;
                    // In the GST branch, this is the only round-off line. The non-GST round-off
                    // block further down is skipped, because it runs only for a tax type other
                    // than 10.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId>0)
                    {
                        
                            // For GST invoices Charges15 is never posted as its own line; its
                            // amount is folded into the round-off line. For example, a round-off
                            // of 0.40 with a Charges15 of 0.10 posts 0.50. If the round-off itself
                            // is zero, Charges15 is not posted at all and stays in the purchase
                            // balance.
                            signAmt = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                       
                        // Example: a round-off of -0.40 with no Charges15 raises AmtRem by 0.40
                        // and posts a credit of 0.40.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),""); 
                        // The GST round-off uses serial 8, whereas the non-GST round-off below
                        // uses serial 2.
                        Insert_salesData(objVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                    }

                }
                else
                {
                    // sign is cleared again here because Tax06 may have left a value in it, and
                    // this branch reads sign for each of its four slots.
                    sign = "";
                    signAmt = 0;
                    // Outside GST, Tax07 to Tax10 are checked only for a non-zero amount, not for
                    // an account id, and they take their sign from the percentage field like the
                    // charges do.
                    if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                    {
                        // As with the leading taxes, only the first character of the percentage
                        // text decides the direction of Tax07.
                        sign = ObjInvoice.Tax07Perc__IM_Tax07Perc.ToString().Substring(0, 1);
                        if (sign == "-")
                        {
                            signAmt = -1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;
                        }
                        else
                        {
                            signAmt = 1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;
                        }
                        // Example: a Tax07 of 12 at -1 percent gives signAmt -12 and raises AmtRem
                        // by 12. The line is then posted as a credit of 12.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                        // Here Tax07 posts against its own Tax07 account, the same account that
                        // the GST branch uses for cess.
                        Insert_salesData(objVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, n, blnUpdateClosing);
                        n = n - 1;
                    }

                    sign = "";
                    signAmt = 0;
                    // Tax08 to Tax10 use the same account slots that hold CGST, SGST and IGST on
                    // GST invoices, but here they take the countdown serials instead of 5, 6 and
                    // 7.
                    if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                    {
                        sign = ObjInvoice.Tax08Perc__IM_Tax08Perc.ToString().Substring(0, 1);
                        if (sign == "-")
                        {
                            signAmt = -1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;
                        }
                        else
                        {
                            signAmt = 1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;
                        }
                        // Example: a Tax08 of 60 at 6 percent lowers AmtRem by 60 and posts a
                        // debit of 60.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                        Insert_salesData(objVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, n, blnUpdateClosing);
                        n = n - 1;
                    }

                    sign = "";
                    signAmt = 0;
                    // Tax09 is posted only when its amount is non-zero. Its account id is passed
                    // as it stands, because it is not tested in this branch.
                    if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                    {
                        sign = ObjInvoice.Tax09Perc__IM_Tax09Perc.ToString().Substring(0, 1);
                        if (sign == "-")
                        {
                            signAmt = -1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;
                        }
                        else
                        {
                            signAmt = 1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;
                        }
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                        // If only Tax08 was posted since Tax06, Tax09 takes the next number below
                        // Tax08's serial.
                        Insert_salesData(objVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, n, blnUpdateClosing);
                        n = n - 1;
                    }

                    sign = "";
                    signAmt = 0;
                    // Tax10 closes the non-GST tax group. Outside GST, the GIGST, GCGST, GSGST and
                    // cess fields are never read in this method.
                    if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                    {
                        sign = ObjInvoice.Tax10Perc__IM_Tax10Perc.ToString().Substring(0, 1);
                        if (sign == "-")
                        {
                            signAmt = -1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;
                        }
                        else
                        {
                            signAmt = 1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;
                        }
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                        // After Tax10, up to twenty countdown serials may be used, which leaves n
                        // no lower than 79.
                        Insert_salesData(objVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, n, blnUpdateClosing);
                        n = n - 1;
                    }
                }


                   

                sign = "";
                signAmt = 0;

                // Charges11 to Charges14 run for every tax type after the tax section. On GST
                // invoices, their serials continue straight on from the last countdown line posted
                // up to Tax06.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                {
                    sign = ObjInvoice.Charges11Perc__IM_Charges11Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    }
                    // Example: a Charges11 of 15 at -1.5 percent gives signAmt -15, so AmtRem
                    // grows by 15 and a credit of 15 is posted.
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // On a GST invoice with all earlier countdown slots posted, Charges11 takes
                    // serial 83. On a non-GST invoice with all of them posted, it takes 79.
                    Insert_salesData(objVoucher, ObjInvoice.Charges11AccId__IM_Charges11AccId, n, blnUpdateClosing);
                    n = n - 1;
                }


                sign = "";
                signAmt = 0;

                // Charges12 keeps the same two checks and the same percentage-based direction rule
                // as every other charge slot.
                if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0 && ObjInvoice.Charges12AccId__IM_Charges12AccId > 0)
                {
                    sign = ObjInvoice.Charges12Perc__IM_Charges12Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // The voucher type on this line is still PurchaseR or JobworkR, as set at the
                    // top of the method.
                    Insert_salesData(objVoucher, ObjInvoice.Charges12AccId__IM_Charges12AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;

                // Charges13 is skipped when its amount is 0, even when it has an account id, and
                // AmtRem then stays as it is.
                if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0 && ObjInvoice.Charges13AccId__IM_Charges13AccId > 0)
                {
                    sign = ObjInvoice.Charges13Perc__IM_Charges13Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // The serial here depends only on how many earlier lines were posted, not on
                    // the slot's own position in the invoice.
                    Insert_salesData(objVoucher, ObjInvoice.Charges13AccId__IM_Charges13AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                sign = "";
                signAmt = 0;

                // Charges14 is the last slot posted for every tax type before the round-off
                // handling splits again.
                if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0 && ObjInvoice.Charges14AccId__IM_Charges14AccId > 0)
                {
                    sign = ObjInvoice.Charges14Perc__IM_Charges14Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        signAmt = -1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    }
                    else
                    {
                        signAmt = 1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    }
                    AmtRem = AmtRem - signAmt;
                    if (signAmt < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                        signAmt = signAmt * -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                    }
                    objVoucher.Amount__V_Amt = signAmt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                    // On a non-GST invoice with every earlier entry posted, Charges14 gets serial
                    // 76.
                    Insert_salesData(objVoucher, ObjInvoice.Charges14AccId__IM_Charges14AccId, n, blnUpdateClosing);
                    n = n - 1;
                }

                // Round off

                if (ObjInvoice.TaxTypeId__IM_TaxTypeId  != 10)
                {
                    // This block is the counterpart of the GST round-off inside the tax-type 10
                    // branch. Exactly one of the two runs for any invoice.
                    sign = "";
                    signAmt = 0;
                    // Charges15 gets its own line only when it has an account id. Otherwise it is
                    // added to the round-off line below.
                    if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                    {
                        // When Charges15 has its own line, it follows the same percentage-based
                        // direction rule as the other charges.
                        sign = ObjInvoice.Charges15Perc__IM_Charges15Perc.ToString().Substring(0, 1);
                        if (sign == "-")
                        {
                            signAmt = -1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        }
                        else
                        {
                            signAmt = 1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        }
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                        // On a non-GST invoice with all entries posted, Charges15 gets serial 75,
                        // the lowest number the countdown reaches in this method.
                        Insert_salesData(objVoucher, ObjInvoice.Charges15AccId__IM_Charges15AccId, n, blnUpdateClosing);
                        n = n - 1;
                    }


                    sign = "";
                    signAmt = 0;
                    // The round-off needs both a non-zero amount and a round-off account above
                    // zero. Without either, the round-off, and any Charges15 that would have been
                    // folded in, stay inside the purchase remainder.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId>0)
                    {
                       

                        // Unlike the charges, the round-off takes its direction from the sign of
                        // its stored amount.
                        signAmt = ObjInvoice.RoundOff__IM_RndOff;
                        // Charges15 is folded in only when it has no account, so it is never
                        // counted twice with the line above. For example, a round-off of 0.30 with
                        // a Charges15 of 0.20 and no account posts 0.50.
                        if (ObjInvoice.Charges15AccId__IM_Charges15AccId == 0)
                        {
                            signAmt = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        }
                       
                        // Example: a round-off of 0.50 lowers AmtRem by 0.50 and posts a debit of
                        // 0.50. A round-off of -0.30 raises it by 0.30 and posts a credit.
                        AmtRem = AmtRem - signAmt;
                        if (signAmt < 0)
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            signAmt = signAmt * -1;
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        objVoucher.Amount__V_Amt = signAmt;
                        objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");
                        // The non-GST round-off always uses serial number 2, no matter how many
                        // lines came before it.
                        Insert_salesData(objVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 2, blnUpdateClosing);
                    }

                }

                // The sign is reset here because it still holds whatever the last posted line set.
                // The purchase line is a debit unless the lines posted before it exceed the bill
                // amount.
                objVoucher.AmountSign__V_Sign = "D";
                // A negative remainder means the posted lines added up to more than the bill
                // amount. For example, a bill of 100 with a tax line of 120 leaves -20, which is
                // posted as a credit of 20.
                if (AmtRem < 0)
                {
                    // The final sign is decided only from the remainder, independent of the sign
                    // that any earlier line used.
                    objVoucher.AmountSign__V_Sign = "C";
                    AmtRem = AmtRem * -1;
                }
                // No rounding is applied to the remainder. It carries whatever the double
                // subtractions left after every posted line.
                objVoucher.Amount__V_Amt = AmtRem;
                // The purchase line's words come from the unsigned remainder, as on every other
                // line. Its account comes from the invoice's sales account id field, cast to long,
                // and its serial number is 9.
                objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord((objVoucher.Amount__V_Amt),"");


                // The purchase account always receives the balancing line under serial number 9,
                // even when the remainder is zero.
                Insert_salesData(objVoucher, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);

                #endregion                    
            }
            catch (Exception err)
            {
                // The log text holds the class name, the method name, the exception message and
                // the exception source, separated by "~" and ":".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show is modal, so on a form thread the log entry below is written
                // only after the user closes the message.
                MessageBox.Show(LogMessage);
                // The log is written through the object held in oGlobal. An exception thrown here
                // is not caught inside this catch block, so it would leave the method.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
