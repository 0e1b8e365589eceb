/*
 * Turns an invoice into a set of commission voucher entries. First comes one header entry for the
 * customer at the full bill amount. Then comes one entry for each charge, tax and round-off slot
 * that has both a non-zero amount and an account, and last a balancing entry to the sales account.
 * A single voucher object is filled once from the invoice header and then reused, with only its
 * sign, amount, words, account and serial number changing between entries. AmtD starts at the bill
 * amount and every posted slot subtracts its signed amount, so what is left goes to the sales
 * account. The header is written through ObjAmiDL.Save and each later entry through
 * Insert_salesData; any exception is shown, logged and not rethrown.
 */
using System;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// cn, objCmp, oGlobal and ObjAmiDL are not declared here; they come from the class and
        /// must be ready before this runs. Slots are posted in a fixed order: charges 01 to 05,
        /// taxes 01 to 05, charges 06 to 10, taxes 06 to 10, charges 11 to 15, then round-off and
        /// the sales balance.
        /// </summary>
        public void Save_InvoiceToVoucher_ForAgentComm_WithCharges(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            // Everything below sits in one try. If a step fails partway, the entries already
            // written stay written as far as this method goes, since the catch neither undoes them
            // nor rethrows.
            try
            {
                // A reader connection is taken from objCmp and stored in the shared cn field
                // before any voucher work starts.
                cn = objCmp.ConnectForReader(0);

                //#Region "Agent Comm."

                ABM6_Voucher.Voucher objVch = new ABM6_Voucher.Voucher();
                // The voucher takes the invoice's id, and below its machine id, record id and user
                // id, so the voucher rows carry the same identifiers as the invoice they come
                // from.
                objVch.ID__V_Id = ObjInvoice.Id__IM_Id;

                // These identifiers are copied once, and no later entry overrides them on objVch.
                objVch.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                // The invoice record id is cast to long to match the voucher field; the customer
                // account below gets the same cast.
                objVch.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
                objVch.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;

                // Year and entry type are set on the header and never changed again, so every
                // later entry keeps them.
                objVch.Year__V_Year = ObjInvoice.Year__IM_Year;
                objVch.EntryType__V_EntryType = "P";

                // The header entry is the customer line: account is the invoice's customer, amount
                // is the full bill amount, sign is C and serial number is 1.
                objVch.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                objVch.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                objVch.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // The amount in words is built from the bill amount. Each later entry rebuilds it
                // from its own amount.
                objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                // The C sign and serial 1 belong to the header. Each slot below sets its own sign,
                // and later entries pass their serial to Insert_salesData instead.
                objVch.AmountSign__V_Sign = "C";
                objVch.SerialNumber__V_SrNo = 1;
                // Reference number and voucher number are both the invoice number, and the
                // reference type is the invoice type, tying every entry back to its invoice.
                objVch.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objVch.RefType__V_RefType = ObjInvoice.Type__IM_Type;

                // Voucher type is set to "Comm" here and nothing below changes it, so all entries
                // that follow keep it.
                objVch.VoucherType__V_Type = "Comm";
                // Prefix and suffix come straight from the invoice and stay on objVch for every
                // later entry.
                objVch.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objVch.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                // VchNo takes the invoice's InvNo, while VoucherNo takes the full InvoiceNumber,
                // the same value used for RefNo above.
                objVch.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objVch.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                // Remarks1 of the invoice is the only remark carried, and all later entries share
                // it too.
                objVch.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;

                ((LorraTor.AmiData)objVch).SaveFlag = "New";
                ((LorraTor.AmiData)objVch).WhereCondition = "";

                // After the next line ObjAmiData points at objVch itself, so the save below writes
                // the header voucher just built.
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                ObjAmiData = objVch;
                // Only the header goes through ObjAmiDL.Save. Every entry after it is written by
                // Insert_salesData with this same voucher object.
                ObjAmiDL.Save(ObjAmiData);
                // The closing update runs after the save and only for the customer account on the
                // header. The same flag is handed on to each Insert_salesData call below.
                if (blnUpdateClosing == true)
                {
                    //'Update the partyClosing  for the creditparty ledger(first ledger)
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objVch.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                //#End Region
                //#Region "Charges"

                int SrNo = 99;
                // sign holds the first character of a slot's percentage text. SrNo, declared just
                // above, starts at 99 and counts down by one for every slot that is posted, so
                // serial numbers depend on which slots are filled, not on slot position.
                string sign = "";
                // AmtB is the signed amount of the slot being posted: negative means a D entry,
                // positive a C entry.
                double AmtB = 0;
                // AmtD must be read here, while objVch still holds the bill amount, because the
                // first posted slot overwrites that amount. It then loses each slot's signed
                // amount, and what is left goes to the sales account. Example: a bill of 1000 with
                // a charge of 50 and a tax of 90, both with positive percentages, leaves AmtD at
                // 860.
                double AmtD = objVch.Amount__V_Amt;
                // A slot is posted only when its amount is non-zero and its account id is above
                // zero. A slot with an amount but no account is skipped entirely: its amount is
                // never subtracted from AmtD, so it ends up in the sales entry.
                if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0 && ObjInvoice.Charges01AccId__IM_Charges01AccId > 0)
                {
                    // The direction comes from the first character of the percentage's text, not
                    // from the amount. A percentage of -5 gives "-" and turns an amount of 50 into
                    // -50; a percentage of 5 or 0 gives a digit and keeps 50. If the amount itself
                    // is negative, a "-" percentage turns it positive.
                    sign = ObjInvoice.Charges01Perc__IM_Charges01Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        // Multiplying by -1 flips the stored amount, so 50 becomes -50 before the
                        // balance step below.
                        AmtB = -1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    }

                    // Subtracting the signed amount keeps the running balance in step. A charge of
                    // 50 with percentage -5 gives AmtB -50, so AmtD grows by 50 instead of
                    // shrinking.
                    AmtD = AmtD - AmtB;
                    // The sign field carries the direction and Amount holds the size: AmtB of -50
                    // is posted as D 50, AmtB of 50 as C 50. AmtB cannot be zero here, because the
                    // slot's amount was checked to be non-zero.
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        // The flip comes after AmtD was updated, so AmtD always sees the signed
                        // value and only the posted amount uses the positive one.
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    // The amount in words is rebuilt from the positive amount, so it matches the
                    // entry being written rather than the header.
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // The same voucher object is reused for every entry. Only the sign, amount and
                    // words are changed here, and the account and serial number are passed in, so
                    // date, reference, numbering, remarks and type all carry over from the header
                    // set above.
                    Insert_salesData(objVch, ObjInvoice.Charges01AccId__IM_Charges01AccId, SrNo, blnUpdateClosing);

                    // SrNo moves down only when a slot is posted. With slots 01 and 03 filled and
                    // 02 empty, they get serials 99 and 98.
                    SrNo -= 1;
                }

                // Each slot starts from a cleared sign and zero AmtB. AmtD and SrNo are not reset,
                // so they carry the running balance and the next serial into this slot.
                sign = "";
                AmtB = 0;
                // Charge slot 02 is handled exactly as slot 01. Its serial is 99 if slot 01 was
                // skipped and 98 if slot 01 was posted.
                if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0 && ObjInvoice.Charges02AccId__IM_Charges02AccId > 0)
                {
                    sign = ObjInvoice.Charges02Perc__IM_Charges02Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    }
                    // AmtD keeps accumulating across slots. After charges of 50 and 30, both with
                    // positive percentages, a bill of 1000 leaves 920.
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // The account passed is slot 02's, while the date, references and remarks on
                    // objVch are still the header's.
                    Insert_salesData(objVch, ObjInvoice.Charges02AccId__IM_Charges02AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                // Charge slot 03 follows the same steps, and its serial is 99 minus the number of
                // slots already posted.
                if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0 && ObjInvoice.Charges03AccId__IM_Charges03AccId > 0)
                {
                    sign = ObjInvoice.Charges03Perc__IM_Charges03Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    // Words are rebuilt for each slot; without this the voucher would keep the
                    // previous entry's words.
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges03AccId__IM_Charges03AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                // Charge slot 04 repeats the same steps with its own amount, percentage and
                // account fields.
                if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0 && ObjInvoice.Charges04AccId__IM_Charges04AccId > 0)
                {
                    sign = ObjInvoice.Charges04Perc__IM_Charges04Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // Slot 04 posts with its own account id and the current SrNo.
                    Insert_salesData(objVch, ObjInvoice.Charges04AccId__IM_Charges04AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                // Charge slot 05 is the last of the first charge group, and the tax slots that
                // follow continue the same serial count.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0 && ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                {
                    sign = ObjInvoice.Charges05Perc__IM_Charges05Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges05AccId__IM_Charges05AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }
                //#End Region

                //#Region "Tax"

                sign = "";
                AmtB = 0;
                // Tax slot 01 comes after charge slots 01 to 05, so if any of those were posted
                // its serial is lower than theirs. Taxes use the same sign rule, reading the first
                // character of the tax percentage.
                if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0 && ObjInvoice.Tax01AccId__IM_Tax01AccId > 0)
                {
                    // A tax percentage of -18 gives "-", so a tax amount of 90 becomes -90, posts
                    // as D 90 and raises AmtD by 90.
                    sign = ObjInvoice.Tax01Perc__IM_Tax01Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // Tax entries are written through the same Insert_salesData call as charges;
                    // only the account and serial differ.
                    Insert_salesData(objVch, ObjInvoice.Tax01AccId__IM_Tax01AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                // Tax slots 02 to 05 repeat tax slot 01's steps with their own fields.
                if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0 && ObjInvoice.Tax02AccId__IM_Tax02AccId > 0)
                {
                    sign = ObjInvoice.Tax02Perc__IM_Tax02Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax02AccId__IM_Tax02AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0 && ObjInvoice.Tax03AccId__IM_Tax03AccId > 0)
                {
                    sign = ObjInvoice.Tax03Perc__IM_Tax03Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax03AccId__IM_Tax03AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0 && ObjInvoice.Tax04AccId__IM_Tax04AccId > 0)
                {
                    sign = ObjInvoice.Tax04Perc__IM_Tax04Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax04AccId__IM_Tax04AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0 && ObjInvoice.Tax05AccId__IM_Tax05AccId > 0)
                {
                    sign = ObjInvoice.Tax05Perc__IM_Tax05Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // Tax slot 05 closes the first tax group, and SrNo continues into charge slot
                    // 06.
                    Insert_salesData(objVch, ObjInvoice.Tax05AccId__IM_Tax05AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }
                //#End Region

                //#Region "Charges 2"

                sign = "";
                AmtB = 0;
                // Charge slots 06 to 10 are handled only after tax slots 01 to 05, so their
                // serials continue below any posted tax serial. With charge 01, tax 01 and charge
                // 06 filled, the serials are 99, 98 and 97.
                if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0 && ObjInvoice.Charges06AccId__IM_Charges06AccId > 0)
                {
                    sign = ObjInvoice.Charges06Perc__IM_Charges06Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges06AccId__IM_Charges06AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0 && ObjInvoice.Charges07AccId__IM_Charges07AccId > 0)
                {
                    sign = ObjInvoice.Charges07Perc__IM_Charges07Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges07AccId__IM_Charges07AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0 && ObjInvoice.Charges08AccId__IM_Charges08AccId > 0)
                {
                    sign = ObjInvoice.Charges08Perc__IM_Charges08Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges08AccId__IM_Charges08AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0 && ObjInvoice.Charges09AccId__IM_Charges09AccId > 0)
                {
                    sign = ObjInvoice.Charges09Perc__IM_Charges09Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges09AccId__IM_Charges09AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0 && ObjInvoice.Charges10AccId__IM_Charges10AccId > 0)
                {
                    sign = ObjInvoice.Charges10Perc__IM_Charges10Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // Charge slot 10 ends the second charge group.
                    Insert_salesData(objVch, ObjInvoice.Charges10AccId__IM_Charges10AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }
                //#End Region

                //#Region "Tax 2"

                sign = "";
                AmtB = 0;
                // Tax slots 06 to 10 follow charge slots 06 to 10 and use the same rules, with the
                // same running SrNo and AmtD.
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0 && ObjInvoice.Tax06AccId__IM_Tax06AccId > 0)
                {
                    sign = ObjInvoice.Tax06Perc__IM_Tax06Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax06AccId__IM_Tax06AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                {
                    sign = ObjInvoice.Tax07Perc__IM_Tax07Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax07Amt__IM_Tax07Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax07AccId__IM_Tax07AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                {
                    sign = ObjInvoice.Tax08Perc__IM_Tax08Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax08Amt__IM_Tax08Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax08AccId__IM_Tax08AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                {
                    sign = ObjInvoice.Tax09Perc__IM_Tax09Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax09Amt__IM_Tax09Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Tax09AccId__IM_Tax09AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                {
                    sign = ObjInvoice.Tax10Perc__IM_Tax10Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Tax10Amt__IM_Tax10Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // Tax slot 10 is the last tax slot, so any later serial from SrNo belongs to
                    // charges 11 to 15.
                    Insert_salesData(objVch, ObjInvoice.Tax10AccId__IM_Tax10AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }
                //#End Region

                //#Region "Charges 3"

                sign = "";
                AmtB = 0;
                // Charge slots 11 to 15 form the last group of slots before round-off.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                {
                    sign = ObjInvoice.Charges11Perc__IM_Charges11Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges11AccId__IM_Charges11AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0 && ObjInvoice.Charges12AccId__IM_Charges12AccId > 0)
                {
                    sign = ObjInvoice.Charges12Perc__IM_Charges12Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges12AccId__IM_Charges12AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0 && ObjInvoice.Charges13AccId__IM_Charges13AccId > 0)
                {
                    sign = ObjInvoice.Charges13Perc__IM_Charges13Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges13AccId__IM_Charges13AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0 && ObjInvoice.Charges14AccId__IM_Charges14AccId > 0)
                {
                    sign = ObjInvoice.Charges14Perc__IM_Charges14Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges14AccId__IM_Charges14AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }

                sign = "";
                AmtB = 0;
                // Charge slot 15 is the last slot counted by SrNo. With all 25 charge and tax
                // slots filled, it gets serial 75 and SrNo ends at 74.
                if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                {
                    sign = ObjInvoice.Charges15Perc__IM_Charges15Perc.ToString().Substring(0, 1);
                    if (sign == "-")
                    {
                        AmtB = -1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;
                    }
                    else
                    {
                        AmtB = ObjInvoice.Charges15Amt__IM_Charges15Amt;
                    }
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    Insert_salesData(objVch, ObjInvoice.Charges15AccId__IM_Charges15AccId, SrNo, blnUpdateClosing);

                    SrNo -= 1;
                }
                //#End Region

                sign = "";
                AmtB = 0;
                // Round-off is posted only when it is non-zero and has an account. Unlike the
                // slots, its direction comes from the value itself with no percentage check: -0.4
                // raises AmtD by 0.4 and posts as D 0.4, while 0.4 lowers AmtD and posts as C 0.4.
                if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                {

                    AmtB = ObjInvoice.RoundOff__IM_RndOff;
                    // Round-off is subtracted from AmtD before the sales entry, so it is kept out
                    // of the sales balance.
                    AmtD = AmtD - AmtB;
                    if (AmtB < 0)
                    {
                        objVch.AmountSign__V_Sign = "D";
                        AmtB = AmtB * -1;
                    }
                    else
                    {
                        objVch.AmountSign__V_Sign = "C";
                    }
                    objVch.Amount__V_Amt = AmtB;
                    objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                    // Round-off always uses serial 2 and does not change SrNo.
                    Insert_salesData(objVch, ObjInvoice.RndOffAccId__IM_RndOffAccId, 2, blnUpdateClosing);

                }


                // The sign is reset to C because objVch still carries the sign of the last entry
                // written. The check below only ever sets D, so without the reset a leftover D
                // would remain whenever AmtD is zero or positive.
                objVch.AmountSign__V_Sign = "C";
                // A negative balance is posted as D with its size. Example: a bill of 100 with a
                // charge of 150 and a positive percentage leaves AmtD at -50, posted as D 50.
                if (AmtD < 0)
                {
                    objVch.AmountSign__V_Sign = "D";
                    AmtD = AmtD * -1;
                }
                // Amount is the size of AmtD after the flip above, never a negative value.
                objVch.Amount__V_Amt = AmtD;
                objVch.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVch.Amount__V_Amt, "");
                // The balancing entry to the sales account is written every time, even when AmtD
                // is zero; it uses serial 9 and casts the sales account id to long. Counting D as
                // negative, the entries after the header add up to the bill amount: 1000 = 50 + 90
                // + 860.
                Insert_salesData(objVch, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and logged with the same prefix text, then
                // swallowed. The caller gets no exception and no return value telling it the
                // posting failed.
                System.Windows.Forms.MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }
    }
}
