/*
 * Turns an invoice into voucher lines: one party line for the bill amount, then a line for each
 * charge, tax, GST, cess and round-off amount that has a value and, for most of them, an account.
 * The last line goes to the sales account and takes whatever part of the bill amount the earlier
 * lines did not take. The party line is written by ObjAmiDL.Save, and every later line by
 * Insert_salesData, using one reused Voucher object whose amount, sign and amount in words are
 * overwritten before each call. A running remainder starts at the bill amount, and each posted
 * line subtracts its signed value from it, so the sales line balances the bill against the lines
 * before it. Whether TaxTypeId is 10 decides which GST lines are posted, and any exception stops
 * the run, is shown to the user and is logged.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// ObjInvoice is only read here and never reassigned. StrType becomes the voucher type of
        /// every line. blnUpdateClosing drives the closing update for the party account here and is
        /// passed on unchanged to each Insert_salesData call.
        /// </summary>
        public void Save_JobworkToVoucher_WithCharges(ref BaseInvoice ObjInvoice, String SaveFlag, String StrType, Boolean blnUpdateClosing)
        {

            // All lines are written inside this one try. A failure on any line stops every line
            // after it, and the catch below does not rethrow.
            try
            {

                cn = objCmp.ConnectForReader(0);
                // This single Voucher object carries every line the method writes. The header
                // fields set below stay on it throughout, while only amount, sign and amount in
                // words change from line to line.
                Voucher ObjVoucher = new Voucher();

                // Id, machine id, record id, user and year all come from the invoice, so each line
                // built from this object starts from the invoice's own keys.
                ObjVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVoucher.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;
                // The invoice Type fills both EntryType here and RefType further down.
                ObjVoucher.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;

                // Only the exact, case-sensitive string "Cash" selects the cash account. Any other
                // value, including "cash" or null, posts the party line to the customer account
                // instead.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    ObjVoucher.AccountId__V_AccId = oGlobal.cashAcc;
                }
                else
                {
                    // The customer id is cast to long for the voucher's account field.
                    ObjVoucher.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }

                ObjVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // The amount in words is worked out here for the bill amount. Each charge and tax
                // line below works it out again for its own amount.
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                // The party line is always a credit with serial number 1. The charge, tax and
                // sales lines set their own sign and serial number later.
                ObjVoucher.AmountSign__V_Sign = "C";
                ObjVoucher.SerialNumber__V_SrNo = 1;
                // CustRefNo fills both RefNo and VoucherNo, while the invoice number goes to
                // VchNo, with prefix and suffix kept in their own fields.
                ObjVoucher.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjVoucher.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;//Credit/Debit Note Remarks2-> RegNo... 3-> GstType
                // The reverse-charge value is copied as it stands and stays on every later line
                // built from this object.
                ObjVoucher.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;
                // The caller's voucher type is set once here and is not changed for any later
                // line.
                ObjVoucher.VoucherType__V_Type = StrType;

                // The party line is always saved as a new record with an empty WhereCondition.
                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";
                AmiData ObjAmiData = new AmiData();
                // Save takes the voucher through its AmiData type, so the values set above are
                // what it receives.
                ObjAmiData = ObjVoucher;
                ObjAmiDL.Save(ObjAmiData);

                // Only the party account is updated here, and only after its line has been saved.
                // For every later line the same flag goes to Insert_salesData.
                if (blnUpdateClosing == true)
                {
                    UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                // Serial number counter for the charge and tax lines. It counts down from 99, and
                // only posted lines use it. If all of the first sixteen possible lines are posted,
                // it reaches 84. At most 25 lines can use it in one call, ending at 75. The other
                // lines get the fixed numbers 5, 6, 7, 8, 88, 2 and 9.
                int intSrNo = 99;
                // Holds only the first character of a percentage's text. That character decides
                // the sign of the line.
                String stPerc = "";
                // ntotalAmt starts at the bill amount and ends as the sales line's value. nCharges
                // is the signed value of the line being built.
                Double nCharges = 0, ntotalAmt = ObjVoucher.Amount__V_Amt;

                // A charge is posted only when its amount is non-zero and its account id is
                // positive. A skipped charge is never subtracted, so its amount stays in ntotalAmt
                // and ends up on the sales line.
                if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0 && ObjInvoice.Charges01AccId__IM_Charges01AccId > 0)
                {

                    // The sign comes from the percentage, not from the amount: the amount is
                    // negated only when the percentage's text starts with "-".
                    stPerc = ObjInvoice.Charges01Perc__IM_Charges01Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        // Amount 50 with percentage -5 gives -50 here. Amount -50 with percentage
                        // -5 gives +50, because the two minus signs cancel.
                        nCharges = -1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;

                    }
                    // Subtracting the signed value means a negative charge raises the remainder. A
                    // bill of 1130 with a -50 discount leaves 1180 before any tax.
                    ntotalAmt = ntotalAmt - nCharges;

                    // A negative value becomes a debit line carrying its absolute value, so the
                    // amount passed on is never negative. Zero cannot reach this point because of
                    // the guard above.
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // The post-decrement passes the current number and then lowers it. Charges01
                    // is the first line that can use the counter, so when posted it always gets
                    // 99.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges01AccId__IM_Charges01AccId, intSrNo--, blnUpdateClosing);


                }

                // The counter moves only when a line is posted. Charges02 therefore gets 98 when
                // Charges01 was posted and 99 when it was skipped.
                stPerc = ""; nCharges = 0;
                // Same rule as Charges01: non-zero amount and positive account, or the amount
                // stays in the remainder.
                if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0 && ObjInvoice.Charges02AccId__IM_Charges02AccId > 0)
                {

                    // The sign is read again from this charge's own percentage. Nothing carries
                    // over from the previous block.
                    stPerc = ObjInvoice.Charges02Perc__IM_Charges02Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;

                    }
                    // A positive 20 here lowers the remainder by 20 and becomes a credit line of
                    // 20.
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // Gets 97 or 98 when earlier charges were skipped, down to 99 when this is the
                    // first line posted.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges02AccId__IM_Charges02AccId, intSrNo--, blnUpdateClosing);

                }


                stPerc = ""; nCharges = 0;
                // Charges03 follows the same guard and sign rule as the two before it.
                if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0 && ObjInvoice.Charges03AccId__IM_Charges03AccId > 0)
                {

                    stPerc = ObjInvoice.Charges03Perc__IM_Charges03Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;

                    }
                    // Each subtraction lowers the remainder that the sales line finally takes, so
                    // every posted line changes the sales amount.
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With both earlier charges posted this line gets 97.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges03AccId__IM_Charges03AccId, intSrNo--, blnUpdateClosing);

                }


                stPerc = ""; nCharges = 0;
                // Charges04 follows the same guard and sign rule as the charges before it.
                if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0 && ObjInvoice.Charges04AccId__IM_Charges04AccId > 0)
                {

                    stPerc = ObjInvoice.Charges04Perc__IM_Charges04Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;

                    }
                    // The signed value is subtracted before the sign is turned into "D" or "C".
                    // The remainder therefore sees the true sign while the line records a positive
                    // amount.
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With all three earlier charges posted this line gets 96.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges04AccId__IM_Charges04AccId, intSrNo--, blnUpdateClosing);

                }


                stPerc = ""; nCharges = 0;
                // Charges05 follows the same guard and sign rule as the charges before it.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0 && ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                {

                    stPerc = ObjInvoice.Charges05Perc__IM_Charges05Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier charge posted this line gets 95.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges05AccId__IM_Charges05AccId, intSrNo--, blnUpdateClosing);


                }

                stPerc = ""; nCharges = 0;
                // Tax01 to Tax05 use the same rules as the charges: non-zero amount, positive
                // account, and the sign taken from the first character of the percentage.
                if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0 && ObjInvoice.Tax01AccId__IM_Tax01AccId > 0)
                {

                    // A tax of 90 at 9 percent gives +90, a credit line of 90, and lowers the
                    // remainder by 90.
                    stPerc = ObjInvoice.Tax01Perc__IM_Tax01Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;

                    }
                    // A tax with a negative percentage adds to the remainder in the same way a
                    // discount does.
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {

                        ObjVoucher.AmountSign__V_Sign = "C";
                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // Tax01 takes the next counter value after the charges, which is 94 when all
                    // five charges were posted.
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax01AccId__IM_Tax01AccId, intSrNo--, blnUpdateClosing);


                }


                stPerc = ""; nCharges = 0;
                // Tax02 follows the same guard and sign rule as Tax01.
                if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0 && ObjInvoice.Tax02AccId__IM_Tax02AccId > 0)
                {

                    stPerc = ObjInvoice.Tax02Perc__IM_Tax02Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // Continues the countdown. With every earlier line posted this is 93.
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax02AccId__IM_Tax02AccId, intSrNo--, blnUpdateClosing);
                }


                stPerc = ""; nCharges = 0;
                // Tax03 follows the same guard and sign rule as the taxes before it.
                if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0 && ObjInvoice.Tax03AccId__IM_Tax03AccId > 0)
                {

                    stPerc = ObjInvoice.Tax03Perc__IM_Tax03Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 92.
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax03AccId__IM_Tax03AccId, intSrNo--, blnUpdateClosing);


                }


                stPerc = ""; nCharges = 0;
                // Tax04 follows the same guard and sign rule as the taxes before it.
                if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0 && ObjInvoice.Tax04AccId__IM_Tax04AccId > 0)
                {

                    stPerc = ObjInvoice.Tax04Perc__IM_Tax04Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 91.
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax04AccId__IM_Tax04AccId, intSrNo--, blnUpdateClosing);


                }


                stPerc = ""; nCharges = 0;
                // Tax05 follows the same guard and sign rule as the taxes before it.
                if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0 && ObjInvoice.Tax05AccId__IM_Tax05AccId > 0)
                {

                    stPerc = ObjInvoice.Tax05Perc__IM_Tax05Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 90.
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax05AccId__IM_Tax05AccId, intSrNo--, blnUpdateClosing);


                }
                stPerc = ""; nCharges = 0;
                // Charges06 to Charges10 come after the five taxes, so their serial numbers
                // continue below the taxes' numbers in the countdown.
                if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0 && ObjInvoice.Charges06AccId__IM_Charges06AccId > 0)
                {

                    // Same sign rule: a leading "-" in the percentage's text negates the stored
                    // amount.
                    stPerc = ObjInvoice.Charges06Perc__IM_Charges06Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 89.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges06AccId__IM_Charges06AccId, intSrNo--, blnUpdateClosing);


                }
                stPerc = ""; nCharges = 0;
                // Charges07 follows the same guard and sign rule as the other charges.
                if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0 && ObjInvoice.Charges07AccId__IM_Charges07AccId > 0)
                {

                    stPerc = ObjInvoice.Charges07Perc__IM_Charges07Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 88.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges07AccId__IM_Charges07AccId, intSrNo--, blnUpdateClosing);



                }
                stPerc = ""; nCharges = 0;
                // Charges08 follows the same guard and sign rule as the other charges.
                if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0 && ObjInvoice.Charges08AccId__IM_Charges08AccId > 0)
                {

                    stPerc = ObjInvoice.Charges08Perc__IM_Charges08Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 87.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges08AccId__IM_Charges08AccId, intSrNo--, blnUpdateClosing);



                }
                stPerc = ""; nCharges = 0;
                // Charges09 follows the same guard and sign rule as the other charges.
                if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0 && ObjInvoice.Charges09AccId__IM_Charges09AccId > 0)
                {

                    stPerc = ObjInvoice.Charges09Perc__IM_Charges09Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 86.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges09AccId__IM_Charges09AccId, intSrNo--, blnUpdateClosing);



                }
                stPerc = ""; nCharges = 0;
                // Charges10 follows the same guard and sign rule as the other charges.
                if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0 && ObjInvoice.Charges10AccId__IM_Charges10AccId > 0)
                {

                    stPerc = ObjInvoice.Charges10Perc__IM_Charges10Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 85.
                    Insert_salesData(ObjVoucher, ObjInvoice.Charges10AccId__IM_Charges10AccId, intSrNo--, blnUpdateClosing);



                }



                stPerc = ""; nCharges = 0;
                // Tax06 needs only a non-zero amount. Its account id is not checked, so it is
                // posted with whatever Tax06AccId holds, including zero.
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    // The sign still comes from the first character of Tax06's percentage.
                    stPerc = ObjInvoice.Tax06Perc__IM_Tax06Perc.ToString().Substring(0, 1);

                    if (stPerc == "-")
                    {
                        nCharges = -1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    }
                    else
                    {
                        nCharges = 1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;

                    }
                    ntotalAmt = ntotalAmt - nCharges;
                    if (nCharges < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        nCharges = nCharges * -1;
                    }
                    else
                    {
                        ObjVoucher.AmountSign__V_Sign = "C";

                    }
                    ObjVoucher.Amount__V_Amt = nCharges;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    // With every earlier line posted this is 84, the lowest number the counter can
                    // reach before the tax-type split.
                    Insert_salesData(ObjVoucher, ObjInvoice.Tax06AccId__IM_Tax06AccId, intSrNo--, blnUpdateClosing);
                }


                // For TaxTypeId 10, GST is posted from the GCGST, GSGST and GIGST totals and the
                // cess amount, each with a fixed serial number. For any other type, Tax07 to Tax10
                // are posted from their own amounts using the counter.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {

                    nCharges = 0;
                    // CGST is posted only when its total is non-zero and Tax08's account is
                    // positive. Otherwise the amount stays in the remainder.
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        // No percentage is read for the GST totals. The value keeps its own sign,
                        // so a negative GCGST becomes a debit line.
                        nCharges = ObjInvoice.GCGST__IM_GCGST;

                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // The serial number is fixed at 5 whatever lines came before. SGST gets 6
                        // and IGST gets 7 below.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }


                    nCharges = 0;
                    // SGST goes to Tax09's account under the same non-zero and positive-account
                    // guard.
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        // Taken as stored. For example, 45 becomes a credit line of 45 and lowers
                        // the remainder by 45.
                        nCharges =  ObjInvoice.GSGST__IM_GSGST;

                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);
                    }


                    nCharges = 0;
                    // IGST goes to Tax10's account under the same guard.
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        // Taken as stored. For example, -12 adds 12 to the remainder and is
                        // written as a debit of 12.
                        nCharges = ObjInvoice.GIGST__IM_GIGST;

                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);
                    }

                    nCharges = 0;
                    // In this branch the cess amount goes to Tax07's account.
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        nCharges = ObjInvoice.CessAmt__IM_CessAmt;

                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Cess has the fixed serial number 88, separate from the counter.
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);
                    }

                    nCharges = 0;
                    // The round-off line needs a non-zero round-off and a positive round-off
                    // account. When it is skipped, Charges15Amt is never posted in this branch and
                    // stays in the remainder.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                        {

                        // This branch never posts Charges15 on its own line, so its amount is
                        // always added to the round-off here, whatever Charges15AccId holds.
                        // Round-off 0.40 with Charges15Amt 2 gives one credit line of 2.40.
                        nCharges = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                      
                            ntotalAmt = ntotalAmt - nCharges;
                            if (nCharges < 0)
                            {
                                ObjVoucher.AmountSign__V_Sign = "D";
                                nCharges = nCharges * -1;
                            }
                            else
                            {
                                ObjVoucher.AmountSign__V_Sign = "C";
                            }
                            ObjVoucher.Amount__V_Amt = nCharges;
                            ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                            // The round-off line has fixed serial 8 in this branch and serial 2 in
                            // the other branch.
                            Insert_salesData(ObjVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                        }

                    }
                    else
                    {

                        stPerc = ""; nCharges = 0;
                        // Tax07 to Tax10 need only a non-zero amount here. Their account ids are
                        // not checked.
                        if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                        {
                            // Unlike the GST totals in the other branch, these taxes take their
                            // sign from the percentage's first character.
                            stPerc = ObjInvoice.Tax07Perc__IM_Tax07Perc.ToString().Substring(0, 1);

                            if (stPerc == "-")
                            {
                                nCharges = -1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;
                            }
                            else
                            {
                                nCharges = 1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;

                            }
                            ntotalAmt = ntotalAmt - nCharges;
                            if (nCharges < 0)
                            {
                                ObjVoucher.AmountSign__V_Sign = "D";
                                nCharges = nCharges * -1;
                            }
                            else
                            {
                                ObjVoucher.AmountSign__V_Sign = "C";

                            }
                            ObjVoucher.Amount__V_Amt = nCharges;
                            ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                            // These lines use the counter, so their numbers follow whatever number
                            // Tax06 left.
                            Insert_salesData(ObjVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, intSrNo--, blnUpdateClosing);
                        }


                        stPerc = ""; nCharges = 0;
                        // Tax08 follows the same rules as Tax07: non-zero amount only, with the
                        // sign taken from the percentage.
                        if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                        {
                            stPerc = ObjInvoice.Tax08Perc__IM_Tax08Perc.ToString().Substring(0, 1);

                            if (stPerc == "-")
                            {
                                nCharges = -1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;
                            }
                            else
                            {
                                nCharges = 1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;

                            }
                            ntotalAmt = ntotalAmt - nCharges;
                            if (nCharges < 0)
                            {
                                ObjVoucher.AmountSign__V_Sign = "D";
                                nCharges = nCharges * -1;
                            }
                            else
                            {
                                ObjVoucher.AmountSign__V_Sign = "C";

                            }
                            ObjVoucher.Amount__V_Amt = nCharges;
                            ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                            // With every earlier line posted this is 82.
                            Insert_salesData(ObjVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, intSrNo--, blnUpdateClosing);
                        }


                        stPerc = ""; nCharges = 0;
                        // Tax09 follows the same rules as Tax07.
                        if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                        {
                            stPerc = ObjInvoice.Tax09Perc__IM_Tax09Perc.ToString().Substring(0, 1);

                            if (stPerc == "-")
                            {
                                nCharges = -1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;
                            }
                            else
                            {
                                nCharges = 1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;

                            }
                            ntotalAmt = ntotalAmt - nCharges;
                            if (nCharges < 0)
                            {
                                ObjVoucher.AmountSign__V_Sign = "D";
                                nCharges = nCharges * -1;
                            }
                            else
                            {
                                ObjVoucher.AmountSign__V_Sign = "C";

                            }
                            ObjVoucher.Amount__V_Amt = nCharges;
                            ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                            // With every earlier line posted this is 81.
                            Insert_salesData(ObjVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, intSrNo--, blnUpdateClosing);
                        }


                        stPerc = ""; nCharges = 0;
                        // Tax10 follows the same rules as Tax07.
                        if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                        {
                            stPerc = ObjInvoice.Tax10Perc__IM_Tax10Perc.ToString().Substring(0, 1);

                            if (stPerc == "-")
                            {
                                nCharges = -1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;
                            }
                            else
                            {
                                nCharges = 1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;

                            }
                            ntotalAmt = ntotalAmt - nCharges;
                            if (nCharges < 0)
                            {
                                ObjVoucher.AmountSign__V_Sign = "D";
                                nCharges = nCharges * -1;
                            }
                            else
                            {
                                ObjVoucher.AmountSign__V_Sign = "C";

                            }
                            ObjVoucher.Amount__V_Amt = nCharges;
                            ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                            // With every earlier line posted this is 80.
                            Insert_salesData(ObjVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, intSrNo--, blnUpdateClosing);
                        }



                    }







                    // Charges11 to Charges14 come after the tax-type branch, so they run for every
                    // tax type and continue the countdown from where that branch left it.
                    stPerc = ""; nCharges = 0;
                    if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                    {

                        // Same sign rule as the other charges: a leading "-" in the percentage's
                        // text negates the amount.
                        stPerc = ObjInvoice.Charges11Perc__IM_Charges11Perc.ToString().Substring(0, 1);

                        if (stPerc == "-")
                        {
                            nCharges = -1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
                        }
                        else
                        {
                            nCharges = 1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;

                        }
                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // In type 10 this gets 83 at the lowest, because the counter stopped at 84
                        // before the GST lines. In other types it gets 79 at the lowest.
                        Insert_salesData(ObjVoucher, ObjInvoice.Charges11AccId__IM_Charges11AccId, intSrNo--, blnUpdateClosing);



                    }

                    stPerc = ""; nCharges = 0;
                    // Charges12 follows the same guard and sign rule as Charges11.
                    if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0 && ObjInvoice.Charges12AccId__IM_Charges12AccId > 0)
                    {

                        stPerc = ObjInvoice.Charges12Perc__IM_Charges12Perc.ToString().Substring(0, 1);

                        if (stPerc == "-")
                        {
                            nCharges = -1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;
                        }
                        else
                        {
                            nCharges = 1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;

                        }
                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {

                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Continues the countdown after Charges11.
                        Insert_salesData(ObjVoucher, ObjInvoice.Charges12AccId__IM_Charges12AccId, intSrNo--, blnUpdateClosing);


                    }


                    stPerc = ""; nCharges = 0;
                    // Charges13 follows the same guard and sign rule as Charges11.
                    if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0 && ObjInvoice.Charges13AccId__IM_Charges13AccId > 0)
                    {

                        stPerc = ObjInvoice.Charges13Perc__IM_Charges13Perc.ToString().Substring(0, 1);

                        if (stPerc == "-")
                        {
                            nCharges = -1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;
                        }
                        else
                        {
                            nCharges = 1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;

                        }
                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {

                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Continues the countdown after Charges12.
                        Insert_salesData(ObjVoucher, ObjInvoice.Charges13AccId__IM_Charges13AccId, intSrNo--, blnUpdateClosing);


                    }

                    stPerc = ""; nCharges = 0;
                    // Charges14 follows the same guard and sign rule as Charges11.
                    if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0 && ObjInvoice.Charges14AccId__IM_Charges14AccId > 0)
                    {

                        stPerc = ObjInvoice.Charges14Perc__IM_Charges14Perc.ToString().Substring(0, 1);

                        if (stPerc == "-")
                        {
                            nCharges = -1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;
                        }
                        else
                        {
                            nCharges = 1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;

                        }
                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Continues the countdown after Charges13.
                        Insert_salesData(ObjVoucher, ObjInvoice.Charges14AccId__IM_Charges14AccId, intSrNo--, blnUpdateClosing);
                    }

                // Outside type 10, Charges15 gets its own line and the round-off is posted
                // separately with fixed serial 2.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId != 10)
                {

                    stPerc = ""; nCharges = 0;
                    // Charges15 is posted only with a non-zero amount and a positive account. With
                    // account 0 it can instead be folded into the round-off below.
                    if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                    {
                        // Here Charges15's sign follows its percentage. When it is folded into the
                        // round-off, its amount is added as stored.
                        stPerc = ObjInvoice.Charges15Perc__IM_Charges15Perc.ToString().Substring(0, 1);

                        if (stPerc == "-")
                        {
                            nCharges = -1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        }
                        else
                        {
                            nCharges = 1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;

                        }
                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";

                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        // Charges15 is the last line that can use the counter. At its lowest it
                        // gets 75.
                        Insert_salesData(ObjVoucher, ObjInvoice.Charges15AccId__IM_Charges15AccId, intSrNo--, blnUpdateClosing);
                    }



                    stPerc = ""; nCharges = 0;
                    // The round-off needs a non-zero value and a positive round-off account. When
                    // it is skipped, an unposted Charges15 amount stays in the remainder.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        nCharges = ObjInvoice.RoundOff__IM_RndOff;
                        // Charges15Amt joins the round-off only when Charges15 has no account, so
                        // an amount already posted on its own line is not counted twice. Round-off
                        // 0.40 with Charges15Amt 2 gives 2.40 when Charges15AccId is 0, and 0.40
                        // when it is 7.
                        if (ObjInvoice.Charges15AccId__IM_Charges15AccId==0)
                        {
                            nCharges = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        }
                        

                        ntotalAmt = ntotalAmt - nCharges;
                        if (nCharges < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                            nCharges = nCharges * -1;
                        }
                        else
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                        }
                        ObjVoucher.Amount__V_Amt = nCharges;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 2, blnUpdateClosing);
                    }

                }

               
                // The sign is reset to credit first, because the object still carries the sign of
                // the last line written.
                ObjVoucher.AmountSign__V_Sign = "C";
                // The sales line takes whatever the earlier lines left. For example, bill 1130,
                // discount -50 and taxes of 90 and 90 leave 1000, posted as a credit of 1000. When
                // the lines add up to more than the bill, the negative remainder becomes a debit.
                if (ntotalAmt < 0)
                {
                    ObjVoucher.AmountSign__V_Sign = "D";
                    ntotalAmt = ntotalAmt * -1;
                }
                ObjVoucher.Amount__V_Amt = ntotalAmt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                // The sales line is always written with serial 9, even when the remainder is zero.
                // The sales account id is cast to long.
                Insert_salesData(ObjVoucher, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);
            }
            catch (Exception objErr)
            {
                // Builds text of the form "Err ~ <runtime class name> ~  <method name>()  :
                // <message> Source : <source>", using the runtime type name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + objErr.Message + " Source : " + objErr.Source;
                // The message box is modal and waits until the user closes it. After that, the
                // same text goes to the exception log. The method then returns normally, so the
                // caller cannot tell a failure from success.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
