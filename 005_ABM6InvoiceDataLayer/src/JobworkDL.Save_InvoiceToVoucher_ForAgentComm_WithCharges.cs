/*
 * Turns an invoice into accounting voucher lines through one reused voucher object. Header fields
 * are copied from the invoice, and the customer line is saved through the shared data object with
 * its account balance updated. Twenty-five charge and tax fields are then checked in a fixed
 * order, and a line is posted through Insert_salesData only when its amount and account are both
 * set. Each posted signed amount is subtracted from a running remainder that starts at the bill
 * amount, and after an optional round-off line the sales account receives what remains. The
 * voucher object, the srNo counter and that remainder carry state from one step to the next, so
 * the steps must run in this order.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

using System.Data.SqlClient;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using MySql.Data;

using LorraTor;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region global       


        #endregion
        /// <summary>
        /// Posts one invoice as a set of voucher lines. First comes the customer line for the full
        /// bill. Then there is one line per non-zero charge or tax that has an account, then the
        /// round-off line, and last the sales remainder.
        /// </summary>
        public void Save_InvoiceToVoucher_ForAgentComm_WithCharges(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            // The whole posting runs inside one try block. If a step fails partway, the Save and
            // Insert_salesData calls already made are not undone here, and nothing is passed back
            // to the caller beyond the message and log entry in the catch.
            try
            {
                // The connection is stored in the cn field. It is opened through the company
                // object with argument 0.
                cn = objCmp.ConnectForReader(0);

                // A single voucher instance serves as the header for the saved customer line and
                // as the template for every detail line passed to Insert_salesData.
                ABM6_Voucher.Voucher objVoucher = new ABM6_Voucher.Voucher();


                #region //Load Voucher Attributes
                // Id, MacId and RecordId are copied unchanged from the invoice, so every line
                // written from this voucher carries the invoice's own identity values.
                objVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                objVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objVoucher.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;

                // User and year are copied from the invoice rather than taken from the session, so
                // the voucher belongs to the same user and year as the invoice.
                objVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;

                // Every line this method writes carries entry type "P".
                objVoucher.EntryType__V_EntryType = "P";
                // The voucher date is the invoice date, and it stays the same on every detail line
                // posted below.
                objVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // The customer account set here is the account of the saved header line and the
                // account passed to the balance update after the save.
                objVoucher.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                // The bill amount set here does two jobs: it is the customer line's amount, and
                // the running sales remainder is seeded from it further down.
                objVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // The amount is converted to words from the voucher field. This must happen after
                // Amount__V_Amt is set to the bill amount.
                objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");

                // The customer line starts with sign "C". The detail blocks overwrite this sign
                // for each line they post.
                objVoucher.AmountSign__V_Sign = "C";
                // Serial number 1 belongs only to the customer line. Detail lines pass their own
                // serial numbers to Insert_salesData, so the 1 left here is not reused.
                objVoucher.SerialNumber__V_SrNo = 1;
                // The invoice number is used both as the reference number and as the voucher
                // number.
                objVoucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                // The invoice type becomes the reference type, so it is paired with the invoice
                // number that was set as the reference number.
                objVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                // Any prefix other than "R", including an empty one, gives a "DIESEL" voucher
                // type.
                if (ObjInvoice.Prefix__IM_Prefix != "R")
                    objVoucher.VoucherType__V_Type = "DIESEL";
                else
                    objVoucher.VoucherType__V_Type = "REPAIR";
                // Prefix, suffix and the short invoice number are copied as they stand. The prefix
                // is kept even though it has already been used to pick the voucher type.
                objVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                // VchNo takes the short invoice number, while VoucherNo and RefNo take the full
                // invoice number.
                objVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objVoucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                // This line throws if Remarks1 is null, and the catch below then reports the
                // error.
                objVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                // The header always saves as a new record with no where condition, whatever
                // SaveFlag is passed in. SaveFlag is not read in this method.
                objVoucher.SaveFlag = "New";
                // With an empty where condition and the "New" flag, the save is treated as an
                // insert of a fresh header.
                objVoucher.WhereCondition = "";
                #endregion

                // The voucher is saved through its AmiData base type. The customer line is written
                // with serial number 1 and a "C" sign for the whole bill amount.
                AmiData objVchData = new AmiData();
                // After this assignment objVchData refers to the same voucher object, so the save
                // sees every header field set above.
                objVchData = objVoucher;
                // The header must be saved before any detail line is inserted, because the detail
                // lines reuse this object's identity and reference fields.
                ObjAmiDL.Save(objVchData);

               
                //Post AccountBal for the 1st Account
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objVoucher.AccountId__V_AccId, objCmp, oGlobal,ObjAmiDL);

                // Charge and tax lines are numbered downward from 99, one step per posted line.
                // Example: three non-zero charges get serial numbers 99, 98 and 97. The customer
                // line keeps 1, round-off takes 2 and sales takes 9.
                int srNo = 99;
                // chargesSign holds at most one character, the first one of the percentage's text
                // form, and it is compared only with "-".
                string chargesSign = "";
                // Despite its name, this variable holds the signed amount of the current line. The
                // sales remainder is reduced by this signed value, and afterwards the value is
                // turned into the non-negative amount that is posted.
                double posnegMuliplier = 0;
                #region //Sales
                // The running remainder starts at the full bill amount. It must be read before
                // objVoucher.Amount__V_Amt is overwritten by the first charge line.
                double salesPartyBillAmt = objVoucher.Amount__V_Amt;

                // A charge is posted only when its amount is non-zero and it has an account id
                // above zero. An amount with no account is skipped and stays in the sales
                // remainder.
                if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0 && ObjInvoice.Charges01AccId__IM_Charges01AccId > 0)
                {
                    // The sign comes from the first character of the percentage's text form, not
                    // from the amount. A rate of -5 makes this line a debit reduction even when
                    // the stored amount is positive. A rate of 0 or any positive rate keeps the
                    // amount's own sign.
                    chargesSign = ObjInvoice.Charges01Perc__IM_Charges01Perc.ToString().Substring(0, 1);
                    // The minus test is the only sign rule. A rate such as 0.5 or 12 gives "0" or
                    // "1", and both fall to the else branch.
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges01Amt__IM_Charges01Amt;
                    // Every charge line is taken out of the bill total, so the sales line gets
                    // what is left. Example: bill 1180 with a +180 tax charge leaves 1000 for
                    // sales. With a -50 discount charge it leaves 1230.
                    salesPartyBillAmt -= posnegMuliplier;

                    // A negative signed amount is posted as a debit of its absolute value, so the
                    // stored amount is never negative. Example: a signed amount of -50 is stored
                    // as "D" with an amount of 50.
                    if (posnegMuliplier < 0)
                    {
                        // The sign is written onto the shared voucher before the amount, and both
                        // are read together by Insert_salesData.
                        objVoucher.AmountSign__V_Sign = "D";
                        // The flip happens after the remainder is updated, so the remainder gets
                        // the signed value while the posted amount gets its absolute value.
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    // The header's bill amount on objVoucher is overwritten here. From this point
                    // the object holds the current line's amount, not the bill.
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    // The words are rebuilt for every line from the amount just set, so each
                    // inserted line carries wording that matches its own amount.
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    // The same objVoucher is reused for every line, with only the sign and amount
                    // changed here. The header fields set above are shared by all the detail
                    // lines.
                    Insert_salesData(objVoucher, ObjInvoice.Charges01AccId__IM_Charges01AccId, srNo);
                    // srNo moves only after a successful post. A skipped field leaves the next
                    // posted line with the same serial number the skipped one would have had.
                    srNo = srNo - 1;
                }
                #endregion

                #region //Tax01Amt VAT
                // chargesSign and posnegMuliplier are reset before each block so that nothing from
                // the previous charge carries into this one.
                chargesSign = "";
                posnegMuliplier = 0;
                // Serial numbers follow the order in which lines are posted, not the field number.
                // If Charges01 was skipped, Charges02 gets 99. If Charges01 was posted, Charges02
                // gets 98.
                if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0 && ObjInvoice.Charges02AccId__IM_Charges02AccId > 0)
                {
                    // An amount of 0 with an account set is still skipped by the test above, so
                    // its percentage is never read.
                    chargesSign = ObjInvoice.Charges02Perc__IM_Charges02Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges02Amt__IM_Charges02Amt;
                    // The remainder is now the bill minus the first two posted signed amounts.
                    // Example: bill 1180 with 90 and 90 gives 1000.
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges02AccId__IM_Charges02AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion

                #region //Tax02Amt CST
                chargesSign = "";
                posnegMuliplier = 0;
                // The third charge field repeats the same pattern, so a change to the sign or
                // remainder rule must be made in all twenty-five blocks.
                if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0 && ObjInvoice.Charges03AccId__IM_Charges03AccId > 0)
                {
                    // The sign is taken from Charges03's own percentage. chargesSign was reset
                    // above, so it cannot inherit "-" from Charges02.
                    chargesSign = ObjInvoice.Charges03Perc__IM_Charges03Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges03Amt__IM_Charges03Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges03AccId__IM_Charges03AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion

                #region //CCESS
                chargesSign = "";
                posnegMuliplier = 0;
                // The fourth charge field. Its account id must be above zero, so an id of 0 or a
                // negative id leaves this amount in the sales remainder.
                if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0 && ObjInvoice.Charges04AccId__IM_Charges04AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges04Perc__IM_Charges04Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges04Amt__IM_Charges04Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges04AccId__IM_Charges04AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //SAChargesTaxAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // The fifth charge field is the last of the first charge group. The next block
                // moves to the Tax01 fields before Charges06 is checked.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0 && ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges05Perc__IM_Charges05Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges05AccId__IM_Charges05AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //SbcAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // The tax fields follow the same rule as the charges: a non-zero amount, an
                // account id above zero, and a sign from the first character of the matching
                // percentage.
                if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0 && ObjInvoice.Tax01AccId__IM_Tax01AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax01Perc__IM_Tax01Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax01Amt__IM_Tax01Amt;
                    // A tax amount lowers the sales remainder exactly as a charge does. Example:
                    // bill 1050 with a Tax01 of 50 at rate 5 leaves 1000 for sales.
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax01AccId__IM_Tax01AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //ServiceTaxAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax02 takes the next free serial number after the lines posted so far. With
                // Charges01, Charges02 and Tax01 posted, Tax02 gets 96.
                if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0 && ObjInvoice.Tax02AccId__IM_Tax02AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax02Perc__IM_Tax02Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax02Amt__IM_Tax02Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax02AccId__IM_Tax02AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //AbatementAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // A negative amount with a positive rate stays negative. Example: amount -20 at
                // rate 10 gives -20, the remainder rises by 20, and the line is posted as "D" for
                // 20.
                if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0 && ObjInvoice.Tax03AccId__IM_Tax03AccId > 0)
                {
                    // A negative rate and a negative amount cancel out. Example: rate -12 and
                    // amount -30 give -1 * -30 = 30, which is posted as "C" for 30 and lowers the
                    // remainder by 30.
                    chargesSign = ObjInvoice.Tax03Perc__IM_Tax03Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax03Amt__IM_Tax03Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax03AccId__IM_Tax03AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax04Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax04 uses only the Tax04 amount, account and percentage fields. Values from
                // other blocks do not reach it except through srNo and the remainder.
                if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0 && ObjInvoice.Tax04AccId__IM_Tax04AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax04Perc__IM_Tax04Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax04Amt__IM_Tax04Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax04AccId__IM_Tax04AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax05Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax05 is the last tax field of the first tax group. Posting continues with
                // Charges06 before Tax06 is checked.
                if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0 && ObjInvoice.Tax05AccId__IM_Tax05AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax05Perc__IM_Tax05Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax05AccId__IM_Tax05AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //SportsCesssAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges06 starts the second charge group. Its serial number depends on how many
                // of the ten earlier blocks posted, so with all ten posted it gets 89.
                if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0 && ObjInvoice.Charges06AccId__IM_Charges06AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges06Perc__IM_Charges06Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges06Amt__IM_Charges06Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges06AccId__IM_Charges06AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //AHEPCess
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges07 follows the same rule. A skipped amount here is not lost: it is still
                // part of the sales remainder because nothing was subtracted.
                if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0 && ObjInvoice.Charges07AccId__IM_Charges07AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges07Perc__IM_Charges07Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges07Amt__IM_Charges07Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges07AccId__IM_Charges07AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //SAChargesChequesAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges08 is checked only after Charges07, so serial numbers keep descending in
                // the block order written here.
                if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0 && ObjInvoice.Charges08AccId__IM_Charges08AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges08Perc__IM_Charges08Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges08Amt__IM_Charges08Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges08AccId__IM_Charges08AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //ChequesReturningAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges09 follows the same rule. Any sign other than a leading minus on its
                // percentage posts the amount with its own sign.
                if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0 && ObjInvoice.Charges09AccId__IM_Charges09AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges09Perc__IM_Charges09Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges09Amt__IM_Charges09Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges09AccId__IM_Charges09AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //PenaltyAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges10 closes the second charge group. With every block up to here posted, it
                // takes serial number 85.
                if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0 && ObjInvoice.Charges10AccId__IM_Charges10AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges10Perc__IM_Charges10Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges10Amt__IM_Charges10Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges10AccId__IM_Charges10AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax06Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax06 starts the second tax group, checked after Charges10, with the same
                // amount, account and percentage test.
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0 && ObjInvoice.Tax06AccId__IM_Tax06AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax06Perc__IM_Tax06Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax06Amt__IM_Tax06Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax06AccId__IM_Tax06AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax07Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax07 follows the same rule. Each posted line reaches Insert_salesData with the
                // header fields from the top of the method still unchanged.
                if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax07Perc__IM_Tax07Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax07Amt__IM_Tax07Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax08Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax08 follows the same rule. Only sign, amount and words on objVoucher change
                // between calls, and the account and serial number are passed as arguments.
                if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax08Perc__IM_Tax08Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax08Amt__IM_Tax08Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax09Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax09 follows the same rule. A large negative rate such as -100 still yields "-"
                // as its first character and flips the amount.
                if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax09Perc__IM_Tax09Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax09Amt__IM_Tax09Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //Tax10Amt
                chargesSign = "";
                posnegMuliplier = 0;
                // Tax10 is the last tax field. With every block so far posted it gets serial
                // number 80.
                if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                {
                    chargesSign = ObjInvoice.Tax10Perc__IM_Tax10Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Tax10Amt__IM_Tax10Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //RcmIgstAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges11 starts the last charge group, checked after all ten tax fields.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges11Perc__IM_Charges11Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges11AccId__IM_Charges11AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //RcmCgstAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges12 follows the same rule. Its posted amount and sign are taken from this
                // block alone, after the reset above.
                if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0 && ObjInvoice.Charges12AccId__IM_Charges12AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges12Perc__IM_Charges12Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges12Amt__IM_Charges12Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges12AccId__IM_Charges12AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //RcmSgstAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges13 follows the same rule. A positive signed amount here is posted as "C"
                // and lowers the sales remainder.
                if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0 && ObjInvoice.Charges13AccId__IM_Charges13AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges13Perc__IM_Charges13Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges13Amt__IM_Charges13Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges13AccId__IM_Charges13AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //RcmUtgstAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges14 follows the same rule. A negative signed amount is posted as "D" and
                // raises the sales remainder by its size.
                if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0 && ObjInvoice.Charges14AccId__IM_Charges14AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges14Perc__IM_Charges14Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges14Amt__IM_Charges14Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges14AccId__IM_Charges14AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //ExportIgstAmt
                chargesSign = "";
                posnegMuliplier = 0;
                // Charges15 is the last of the twenty-five blocks. If every block posts, it takes
                // serial number 75 and srNo ends at 74, which stays above the fixed numbers 9 and
                // 2.
                if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                {
                    chargesSign = ObjInvoice.Charges15Perc__IM_Charges15Perc.ToString().Substring(0, 1);
                    if (chargesSign == "-")
                        posnegMuliplier = -1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;
                    else
                        posnegMuliplier = 1 * ObjInvoice.Charges15Amt__IM_Charges15Amt;
                    salesPartyBillAmt -= posnegMuliplier;

                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_salesData(objVoucher, ObjInvoice.Charges15AccId__IM_Charges15AccId, srNo);
                    srNo = srNo - 1;
                }
                #endregion
                #region //RoundOff
                chargesSign = "";
                posnegMuliplier = 0;
                // Round-off is posted only when it is non-zero and has an account above zero. If
                // it has no account, the amount stays inside the sales remainder.
                if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                {
                    // The round-off value is used directly. No percentage is read, so the "" left
                    // in chargesSign by the reset plays no part.
                    posnegMuliplier = ObjInvoice.RoundOff__IM_RndOff;
                    // Round-off uses its own sign as stored, with no percentage test. A round-off
                    // of -0.40 takes 0.40 off the sales remainder and is posted as a debit of
                    // 0.40.
                    salesPartyBillAmt -= posnegMuliplier;
                    // As on the charge lines, a negative round-off sets sign "D" and is made
                    // positive before it is stored on the voucher.
                    if (posnegMuliplier < 0)
                    {
                        objVoucher.AmountSign__V_Sign = "D";
                        posnegMuliplier *= -1;
                    }
                    else
                    {
                        objVoucher.AmountSign__V_Sign = "C";
                    }
                    // The amount and words from the last posted charge line are replaced here, so
                    // the round-off line carries only its own value.
                    objVoucher.Amount__V_Amt = posnegMuliplier;
                    objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    // The round-off line always takes serial number 2 and does not move the srNo
                    // counter. Its serial number stays fixed however many charge lines come before
                    // it.
                    Insert_salesData(objVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 2);
                }
                #endregion
                #region //SalesParty
                // The sign is reset to credit here because objVoucher still carries the sign of
                // the last charge or round-off line posted.
                objVoucher.AmountSign__V_Sign = "C";
                // A negative remainder, where the charges exceed the bill, is posted to sales as a
                // debit of the absolute value. This keeps the stored amount non-negative, as on
                // the charge lines.
                if (salesPartyBillAmt < 0)
                {
                    // Example: bill 100 with a posted charge of 120 at a positive rate leaves -20,
                    // which is posted to sales as "D" for 20.
                    objVoucher.AmountSign__V_Sign = "D";
                    // The remainder is made positive only after its sign has been recorded, so the
                    // sales line's amount is never negative.
                    salesPartyBillAmt *= -1;
                }
                // Worked trace: bill 1180, Charges01 90, Charges02 90 and round-off 0.20 leave
                // 999.80. The credits are then 90 at serial 99, 90 at 98, 0.20 at 2 and 999.80 at
                // 9, which together make 1180.
                objVoucher.Amount__V_Amt = salesPartyBillAmt;
                // The words are rebuilt from the final remainder after any sign flip, so they
                // never describe a negative value.
                objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                // Sales is always posted with serial number 9, even when its remainder is zero. It
                // is the balancing line that makes the credits match the customer's bill amount.
                Insert_salesData(objVoucher, ObjInvoice.SalesAccId__IM_SalesAccId, 9);
                #endregion

            }
            catch (Exception ex)
            {
                // The message box is shown from the data layer. The exception is not rethrown, so
                // the caller returns normally and gets no other sign that posting stopped partway.
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                // The log entry is written with the same text, but only after the modal message
                // box is closed, because MessageBox.Show blocks until then.
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
            }
        }
    }
}
