/*
 * Turns one invoice into a run of voucher rows written in a fixed order. A header row is saved
 * through ObjAmiDL.Save. Then each qualifying charge, tax, GST part, cess and round-off goes
 * through its own Insert_salesData call, and a sales row comes last. Three things carry across
 * those calls: one voucher object, a running remainder and a serial counter that counts down. The
 * invoice's tax type id picks how Tax07 to Tax10 are used: as ordinary percentage taxes, or as the
 * accounts for GST parts and cess. Any exception is caught and reported inside the method and is
 * not passed back to the caller.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using LorraTor;
using Weldano;
using ABM6_Account;
using MySql.Data.MySqlClient;
using MySql.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region "Save InvoiceToVoucher_PreCharge"

        /// <summary>
        /// Posts one saved invoice as a set of voucher lines. The first line holds the whole bill
        /// amount against the customer or cash account. Each non-zero charge, tax, GST part, cess
        /// and round-off then gets its own line. Whatever is left of the bill amount goes to the
        /// sales account as the last line. Every line is written through the single voucher object
        /// built here, so only the fields changed before each Insert_salesData call differ between
        /// lines. All the other header fields repeat on every line.
        /// </summary>
        public void Save_InvoiceToVoucher_WithCharges(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            // All the work, from getting the connection to the final sales line, sits in this
            // single try block. An exception at any step, including the header save or the opening
            // and closing update, skips every line after it. Rows already written before that
            // point are left as they are.
            try
            {
                // The connection is assigned to the instance field cn rather than to a local, so
                // it stays on the object after this method returns. Nothing later in this method
                // reads cn directly.
                cn = objCmp.ConnectForReader(0);

                ABM6_Voucher.Voucher objABMVchInv = new ABM6_Voucher.Voucher();

                // Nothing in this method derives these identity fields per line. The Id, MacId,
                // RecordId and UserId set here go unchanged into the header save and every later
                // Insert_salesData call for this invoice.
                objABMVchInv.ID__V_Id = ObjInvoice.Id__IM_Id;
                objABMVchInv.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objABMVchInv.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                objABMVchInv.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                // Year and date come from the invoice, not from the current clock. Posting an
                // older invoice therefore keeps that invoice's own year and date on all of its
                // rows.
                objABMVchInv.Year__V_Year = ObjInvoice.Year__IM_Year;
                // The invoice type is written into both EntryType here and RefType below, so the
                // two fields always hold the same value on these rows.
                objABMVchInv.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                objABMVchInv.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // Only the exact text "Credit" posts the header to the customer. Any other value,
                // including a different case, posts to the cash account.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                    objABMVchInv.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                else
                    objABMVchInv.AccountId__V_AccId = oGlobal.cashAcc;
                // The header amount is the stored bill amount, unchanged. The same field seeds the
                // sales remainder further down, so every later line is measured against this
                // figure.
                objABMVchInv.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // The words are built from the amount just set. The second argument is an empty
                // string here and on every later call in this method.
                objABMVchInv.AmtInWords__V_AmtInWords =
                        Weldano.AmiGridView.CurrencyToWord
                       (objABMVchInv.Amount__V_Amt, "");
                // The header is a debit whatever the sign of the bill amount, because no sign
                // check runs before this save. Example: a bill amount of -500 is saved as "D" with
                // amount -500. All later lines instead move a negative value into a "C" sign.
                objABMVchInv.AmountSign__V_Sign = "D";
                // Serial 1 goes only to the header. The counter below stays between 75 and 99, and
                // the fixed serials are 2, 5, 6, 7, 8, 9 and 88, so no other line in this method
                // gets 1.
                objABMVchInv.SerialNumber__V_SrNo = 1;
                // RefNo and VoucherNo both get the formatted invoice number, while VchNo gets
                // InvNo. None of the three is changed again before the later lines are written.
                objABMVchInv.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;

                objABMVchInv.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                // The literal "Sales" is set once and never reassigned. Every row written for this
                // invoice, including charge, tax and round-off rows, carries this voucher type.
                objABMVchInv.VoucherType__V_Type = "Sales";
                // Prefix and suffix are copied from the invoice and, like the numbers next to
                // them, are not touched for later lines.
                objABMVchInv.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objABMVchInv.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                objABMVchInv.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objABMVchInv.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                // Only Remarks1 is copied, and it stays on the object for every later line of this
                // invoice.
                objABMVchInv.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ((LorraTor.AmiData)objABMVchInv).SaveFlag = "New";
                ((LorraTor.AmiData)objABMVchInv).WhereCondition = "";

                LorraTor.AmiData abminv;
                abminv = new LorraTor.AmiData();

                // abminv now refers to the same object as objABMVchInv. The AmiData created just
                // above is dropped. SaveFlag and WhereCondition set through the cast also apply to
                // what Save receives.
                abminv = objABMVchInv;

                // The header line is saved first, with serial number 1 and sign "D" for the full
                // bill amount. All later lines reuse this object and overwrite only the amount,
                // the sign and the amount in words.
                ObjAmiDL.Save(abminv);

                // This runs after Save, so the header row already exists when
                // UpdateopeningClosing_Transaction is called for it. The account passed is
                // whichever of the customer or the cash account was chosen above. Comparing with
                // true gives the same result as testing the flag directly.
                if (blnUpdateClosing == true)
                {
                    // Runs only when asked, and only for the header account at this point. Each
                    // later line passes the same flag on to Insert_salesData.
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objABMVchInv.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                // Serial numbers for charge and tax lines count down from 99, one step per line
                // actually posted. A skipped entry uses up no number. Example: if Charge01 is
                // skipped and Charge02 and Tax01 are posted, they get 99 and 98. GST parts, cess,
                // round-off and the sales line use the fixed numbers 5, 6, 7, 88, 8, 2 and 9
                // instead of this counter.
                int intSerialnoHelp = 99;

                // Holds only the first character of the current entry's percentage text. It is set
                // back to empty before each following entry. The GST branch never reads it.
                string strAmountSign = "";
                // Holds the current entry's signed amount, then its absolute value once the sign
                // has been moved into AmountSign__V_Sign. The row therefore always receives a
                // value of zero or more.
                Double dblTransactionAmt = 0;
                // Starts at the bill amount. Every posted line subtracts its signed amount, so
                // what remains at the end is the sales line. Example: bill 1180, Tax01 +90 and
                // Tax02 +90 leave 1000 for sales.
                Double dblSalesAmt = objABMVchInv.Amount__V_Amt;

                //Charge01
                if ((ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) && (ObjInvoice.Charges01AccId__IM_Charges01AccId>0))
                {
                    // The sign of the entry comes from the first character of the percentage's
                    // text, not from the sign of the amount. A percentage of -5 gives "-" and the
                    // amount is negated. Any other first character keeps the amount as stored.
                    strAmountSign = ObjInvoice.Charges01Perc__IM_Charges01Perc.ToString().Substring(0, 1);
                    // If the percentage text is 18, the first character is "1". If it is 0, the
                    // first character is "0". Both keep the stored amount, and only a leading
                    // minus flips it. If the text were empty, Substring(0, 1) would throw, and the
                    // catch below would end posting at this entry.
                    if (strAmountSign == "-")
                    {
                        // The percentage's sign and the amount's own sign combine. Example: an
                        // amount of -30 with a percentage of -5 becomes +30. It is then written as
                        // a debit of 30, and the remainder falls by 30.
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges01Amt__IM_Charges01Amt);
                    }
                    else
                    {
                        // Multiplying by 1 keeps the stored value with its own sign. Example: an
                        // amount of -30 with a percentage of 5 stays -30. It is then written as a
                        // credit of 30, and the remainder rises by 30.
                        dblTransactionAmt = (1) * (ObjInvoice.Charges01Amt__IM_Charges01Amt);
                    }
                    // The signed amount is taken out of the sales remainder before the sign is
                    // split off. Example: bill 1000 with a charge of 50 at a negative percentage
                    // gives -50 here, so the remainder becomes 1000 - (-50) = 1050.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    // A negative signed amount is posted as a credit "C" with its absolute value.
                    // Zero or positive is posted as a debit "D". The stored amount is therefore
                    // never negative.
                    if (dblTransactionAmt < 0)
                    {
                        // The sign letter is set only after the remainder has been updated. The
                        // remainder therefore always uses the signed value, while the row itself
                        // gets a sign letter and a non-negative amount.
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        // The sign has to be set in both branches because the shared object still
                        // holds the previous line's sign. Without this line, a charge of +40
                        // written after a credit line would also go out as "C".
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    // This overwrites the amount left by the previous line. The amount in words is
                    // recomputed for this line's own amount.
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");

                    // The entry is posted only when its amount is non-zero and its account id is
                    // positive. Otherwise it is skipped, and it neither touches the sales
                    // remainder nor uses up a serial number.
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges01AccId__IM_Charges01AccId, intSerialnoHelp, blnUpdateClosing);

                    // Decremented only after a posted line, so serial numbers stay contiguous.
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Charge02
                strAmountSign = "";
                // Reset before each entry so that a skipped entry leaves no amount from the entry
                // before it.
                dblTransactionAmt = 0;
                // Charges02 is the second entry in the posting order. Its serial is 98 if
                // Charges01 was posted and 99 if it was skipped.
                if ((ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) && (ObjInvoice.Charges02AccId__IM_Charges02AccId>0))
                {
                    // Charges02 takes its sign only from Charges02Perc. The percentage of any
                    // other entry has no effect on this line.
                    strAmountSign = ObjInvoice.Charges02Perc__IM_Charges02Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges02Amt__IM_Charges02Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges02Amt__IM_Charges02Amt);
                    }
                    // Example: a remainder of 1050, left after a -50 Charges01, becomes 1030 when
                    // Charges02 is +20.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    // The value written is the absolute figure worked out just above. A negative
                    // Charges02 amount is therefore never stored on the row as negative.
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    // The serial passed is the counter as it stands now, so it depends on how many
                    // of the entries before this one were posted.
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges02AccId__IM_Charges02AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Charge03
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges03 gets a serial between 97 and 99, depending on how many of Charges01
                // and Charges02 were posted. The test is an exact comparison with zero, so even a
                // tiny amount such as 0.001 counts as non-zero and is posted.
                if ((ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) && (ObjInvoice.Charges03AccId__IM_Charges03AccId>0))
                {
                    // As with every percentage-driven entry, only the sign of the percentage
                    // matters here. Its size is never used in this method.
                    strAmountSign = ObjInvoice.Charges03Perc__IM_Charges03Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges03Amt__IM_Charges03Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges03Amt__IM_Charges03Amt);
                    }
                    // Example: a remainder of 1000 with Charges03 at +25 becomes 975. With
                    // Charges03 at -25 it becomes 1025.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    // Charges03 goes to its own account id, which the guard above has confirmed is
                    // positive.
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges03AccId__IM_Charges03AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Charge04
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges04 gets a serial between 96 and 99, depending on how many of Charges01 to
                // Charges03 were posted.
                if ((ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) && (ObjInvoice.Charges04AccId__IM_Charges04AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges04Perc__IM_Charges04Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges04Amt__IM_Charges04Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges04Amt__IM_Charges04Amt);
                    }
                    // The remainder update has no rounding, so fractional charges carry straight
                    // through to the sales line. Example: 1000 minus 12.35 leaves 987.65.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges04AccId__IM_Charges04AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Charge05
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges05 closes the first group of charges. It gets a serial between 95 and 99.
                if ((ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) && (ObjInvoice.Charges05AccId__IM_Charges05AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges05Perc__IM_Charges05Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges05Amt__IM_Charges05Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges05Amt__IM_Charges05Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    // The shared object is passed with Charges05's amount, sign and words. All the
                    // other fields still hold the values from the header or from earlier lines.
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges05AccId__IM_Charges05AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Tax01
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Tax01 to Tax05 follow the first five charges and draw on the same counter. The
                // first posted tax therefore gets the number after the last posted charge. Tax01
                // gets a serial between 94 and 99.
                if ((ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) && (ObjInvoice.Tax01AccId__IM_Tax01AccId>0))
                {

                    // Tax01 takes its sign from its percentage text, exactly as the charges do.
                    // Example: a Tax01 amount of 90 at a percentage of 9 gives +90. That is
                    // written as a debit of 90, and the remainder falls by 90.
                    strAmountSign = ObjInvoice.Tax01Perc__IM_Tax01Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Tax01Amt__IM_Tax01Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Tax01Amt__IM_Tax01Amt);
                    }
                    // Taxes come off the same remainder as charges, so the sales line ends up net
                    // of both.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Tax01AccId__IM_Tax01AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Tax02
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Tax02 gets a serial between 93 and 99, depending on how many of the six entries
                // before it were posted.
                if ((ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) && (ObjInvoice.Tax02AccId__IM_Tax02AccId>0))
                {
                    strAmountSign = ObjInvoice.Tax02Perc__IM_Tax02Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Tax02Amt__IM_Tax02Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Tax02Amt__IM_Tax02Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Tax02AccId__IM_Tax02AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Tax03
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Tax03 gets a serial between 92 and 99.
                if ((ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) && (ObjInvoice.Tax03AccId__IM_Tax03AccId>0))
                {
                    strAmountSign = ObjInvoice.Tax03Perc__IM_Tax03Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Tax03Amt__IM_Tax03Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Tax03Amt__IM_Tax03Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;

                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Tax03AccId__IM_Tax03AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Tax04
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Tax04 gets a serial between 91 and 99.
                if ((ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) && (ObjInvoice.Tax04AccId__IM_Tax04AccId>0))
                {
                    strAmountSign = ObjInvoice.Tax04Perc__IM_Tax04Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Tax04Amt__IM_Tax04Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Tax04Amt__IM_Tax04Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;

                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Tax04AccId__IM_Tax04AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Tax05
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Tax05 gets a serial between 90 and 99. It is the last of the first group of
                // taxes.
                if ((ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) && (ObjInvoice.Tax05AccId__IM_Tax05AccId>0))
                {
                    strAmountSign = ObjInvoice.Tax05Perc__IM_Tax05Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Tax05Amt__IM_Tax05Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Tax05Amt__IM_Tax05Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    // Tax05 goes to its own account id, which the guard above has confirmed is
                    // positive. This account check applies to every entry from Charges01 through
                    // Tax05.
                    Insert_salesData(objABMVchInv, ObjInvoice.Tax05AccId__IM_Tax05AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //charges06
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges06 to Charges10 are placed after Tax05, so they come between the two
                // groups of taxes in the posting order. Charges06 gets a serial between 89 and 99.
                if ((ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) && (ObjInvoice.Charges06AccId__IM_Charges06AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges06Perc__IM_Charges06Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges06Amt__IM_Charges06Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges06Amt__IM_Charges06Amt);
                    }
                    // Example: a remainder of 1000 after the taxes, with Charges06 at +10, leaves
                    // 990 for the lines still to come.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;

                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges06AccId__IM_Charges06AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //charges07
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges07 gets a serial between 88 and 99, depending on how many of the ten
                // entries before it were posted.
                if ((ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) && (ObjInvoice.Charges07AccId__IM_Charges07AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges07Perc__IM_Charges07Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges07Amt__IM_Charges07Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges07Amt__IM_Charges07Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges07AccId__IM_Charges07AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //charges08
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges08 gets a serial between 87 and 99.
                if ((ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) && (ObjInvoice.Charges08AccId__IM_Charges08AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges08Perc__IM_Charges08Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges08Amt__IM_Charges08Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges08Amt__IM_Charges08Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges08AccId__IM_Charges08AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //charges09
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges09 gets a serial between 86 and 99.
                if ((ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) && (ObjInvoice.Charges09AccId__IM_Charges09AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges09Perc__IM_Charges09Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges09Amt__IM_Charges09Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges09Amt__IM_Charges09Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;

                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges09AccId__IM_Charges09AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //charges10
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges10 gets a serial between 85 and 99. It is the last entry that is always
                // posted before the GST or VAT branch.
                if ((ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) && (ObjInvoice.Charges10AccId__IM_Charges10AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges10Perc__IM_Charges10Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges10Amt__IM_Charges10Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges10Amt__IM_Charges10Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges10AccId__IM_Charges10AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                //Tax06
                strAmountSign = "";
                // Tax06 is the sixteenth entry in the order, so its serial is between 84 and 99.
                // It is posted in both branches below.
                dblTransactionAmt = 0;
                // Unlike Charges01 to Tax05, Tax06 is checked only for a non-zero amount. It is
                // posted even when its account id is zero or negative.
                if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    // Tax06 follows the same percentage-sign rule as the earlier taxes. Example: a
                    // Tax06 amount of 40 at a percentage of -4 gives -40. That is written as a
                    // credit of 40, and the remainder rises by 40.
                    strAmountSign = ObjInvoice.Tax06Perc__IM_Tax06Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Tax06Amt__IM_Tax06Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Tax06Amt__IM_Tax06Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    // Because the guard does not test the account, the Tax06 account id is passed
                    // exactly as stored, even when it is zero or negative.
                    Insert_salesData(objABMVchInv, ObjInvoice.Tax06AccId__IM_Tax06AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }

                // The code's own marker treats tax type 10 as GST. In that case Tax07 to Tax10 are
                // not posted as percentage taxes. Their account ids are used for cess, CGST, SGST
                // and IGST instead, and round-off is posted inside this branch.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)//gst
                {
                    // The GST branch never changes the counter, so Charges11 onward continue from
                    // where Tax06 left it. Tax07Amt to Tax10Amt and their percentages are not read
                    // at all when the type is 10.
                    dblTransactionAmt = 0;
                    // GST parts take their sign from the stored amount itself, not from a
                    // percentage string. A negative amount becomes a credit line for its absolute
                    // value.
                    if ((ObjInvoice.GCGST__IM_GCGST != 0) && (ObjInvoice.Tax08AccId__IM_Tax08AccId>0))
                    {

                        // Example: a CGST of 90 is written as a debit of 90 to the Tax08 account
                        // with serial 5. A CGST of -90 is written as a credit of 90, and the
                        // remainder rises by 90.
                        dblTransactionAmt = ObjInvoice.GCGST__IM_GCGST;
                        // As for every other line, the remainder is updated with the signed value
                        // before that value is made positive.
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        // Each line refreshes the amount in words for its own amount.
                        objABMVchInv.AmtInWords__V_AmtInWords =
                            Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        // Fixed serial numbers are used for GST parts: 5 for CGST, 6 for SGST, 7
                        // for IGST, 88 for cess and 8 for round-off. They do not depend on how
                        // many charge lines were posted.
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }
                    // Resetting between GST parts means each part starts from zero. The guard
                    // below then decides whether SGST is posted at all.
                    dblTransactionAmt = 0;
                    // SGST goes to the Tax09 account with serial 6, but only when its amount is
                    // non-zero and that account id is positive.
                    if ((ObjInvoice.GSGST__IM_GSGST != 0) && (ObjInvoice.Tax09AccId__IM_Tax09AccId>0))
                    {
                        // Example: with CGST 90 and SGST 90 on a bill of 1180, the remainder is
                        // 1090 after CGST and 1000 after SGST.
                        dblTransactionAmt = ObjInvoice.GSGST__IM_GSGST;
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords =
                            Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        // Serial 6 is fixed, so it is the same whether or not CGST was posted.
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);

                    }
                    dblTransactionAmt = 0;
                    // IGST goes to the Tax10 account with serial 7. Each of CGST, SGST and IGST is
                    // tested on its own, so any combination of the three that is non-zero with a
                    // positive account is posted.
                    if ((ObjInvoice.GIGST__IM_GIGST != 0) && (ObjInvoice.Tax10AccId__IM_Tax10AccId>0))
                    {
                        // Example: an IGST of 180 on a bill of 1180 with no CGST or SGST leaves
                        // 1000 for the sales line if nothing else is posted.
                        dblTransactionAmt = ObjInvoice.GIGST__IM_GIGST;
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords =
                            Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        // Serial 7 is fixed, just like serials 5 and 6, so the three GST parts
                        // keep the same numbers on every GST invoice.
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);

                    }
                    dblTransactionAmt = 0;
                    // Cess is tested after the three GST parts, so on a GST invoice its row is
                    // written after IGST even though its serial, 88, is higher.
                    if ((ObjInvoice.CessAmt__IM_CessAmt != 0) && (ObjInvoice.Tax07AccId__IM_Tax07AccId>0))
                    {
                        // Cess takes its sign from its stored amount, as the GST parts do.
                        // Example: a cess of 12 gives a debit of 12, and the remainder falls by
                        // 12.
                        dblTransactionAmt = ObjInvoice.CessAmt__IM_CessAmt;
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords =
                            Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        // Cess is posted to the Tax07 account with serial 88, but only when that
                        // account id is positive.
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);

                    }
                    dblTransactionAmt = 0;
                    // In the GST case round-off is posted here, before Charges11 to Charges15. The
                    // block below skips it for GST, so round-off is posted at most once per
                    // invoice.
                    if ((ObjInvoice.RoundOff__IM_RndOff != 0) && (ObjInvoice.RndOffAccId__IM_RndOffAccId>0))
                    {
                        // Example: a round-off of -0.30 is written as a credit of 0.30, and the
                        // remainder rises by 0.30 before the sales line.
                        dblTransactionAmt = ObjInvoice.RoundOff__IM_RndOff;
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords =
                            Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        Insert_salesData(objABMVchInv, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);

                    }
                }
                else//vat or none
                {
                    //Tax07----
                    strAmountSign = "";
                    // This branch runs for every tax type id other than 10. Here Tax07 to Tax10
                    // are posted as ordinary percentage-signed taxes, and the GST amounts and cess
                    // are not read.
                    dblTransactionAmt = 0;
                    // Tax07 to Tax10 in this branch are checked only for a non-zero amount. They
                    // are posted even without a positive account id.
                    if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                    {
                        // Tax07 is the seventeenth entry in this branch, so its serial is between
                        // 83 and 99.
                        strAmountSign = ObjInvoice.Tax07Perc__IM_Tax07Perc.ToString().Substring(0, 1);
                        if (strAmountSign == "-")
                        {
                            dblTransactionAmt = (-1) * (ObjInvoice.Tax07Amt__IM_Tax07Amt);
                        }
                        else
                        {
                            dblTransactionAmt = (1) * (ObjInvoice.Tax07Amt__IM_Tax07Amt);
                        }
                        // Example: a remainder of 1000 with Tax07 at +50 becomes 950.
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax07AccId__IM_Tax07AccId, intSerialnoHelp, blnUpdateClosing);
                        intSerialnoHelp = intSerialnoHelp - 1;
                    }
                    //Tax08----
                    strAmountSign = "";
                    dblTransactionAmt = 0;
                    // Tax08 gets a serial between 82 and 99. In this branch it uses its own amount
                    // and percentage, not the CGST figure.
                    if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                    {
                        strAmountSign = ObjInvoice.Tax08Perc__IM_Tax08Perc.ToString().Substring(0, 1);
                        if (strAmountSign == "-")
                        {
                            dblTransactionAmt = (-1) * (ObjInvoice.Tax08Amt__IM_Tax08Amt);
                        }
                        else
                        {
                            dblTransactionAmt = (1) * (ObjInvoice.Tax08Amt__IM_Tax08Amt);
                        }
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax08AccId__IM_Tax08AccId, intSerialnoHelp, blnUpdateClosing);
                        intSerialnoHelp = intSerialnoHelp - 1;
                    }
                    //Tax09----
                    strAmountSign = "";
                    dblTransactionAmt = 0;

                    // Tax09 gets a serial between 81 and 99. In this branch it uses its own amount
                    // and percentage, not the SGST figure.
                    if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                    {
                        strAmountSign = ObjInvoice.Tax09Perc__IM_Tax09Perc.ToString().Substring(0, 1);
                        if (strAmountSign == "-")
                        {
                            dblTransactionAmt = (-1) * (ObjInvoice.Tax09Amt__IM_Tax09Amt);
                        }
                        else
                        {
                            dblTransactionAmt = (1) * (ObjInvoice.Tax09Amt__IM_Tax09Amt);
                        }
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax09AccId__IM_Tax09AccId, intSerialnoHelp, blnUpdateClosing);
                        intSerialnoHelp = intSerialnoHelp - 1;
                    }
                    //Tax10----
                    strAmountSign = "";
                    dblTransactionAmt = 0;
                    // Tax10 gets a serial between 80 and 99. It is the last tax in this branch.
                    if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                    {
                        strAmountSign = ObjInvoice.Tax10Perc__IM_Tax10Perc.ToString().Substring(0, 1);
                        if (strAmountSign == "-")
                        {
                            dblTransactionAmt = (-1) * (ObjInvoice.Tax10Amt__IM_Tax10Amt);
                        }
                        else
                        {
                            dblTransactionAmt = (1) * (ObjInvoice.Tax10Amt__IM_Tax10Amt);
                        }
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        Insert_salesData(objABMVchInv, ObjInvoice.Tax10AccId__IM_Tax10AccId, intSerialnoHelp, blnUpdateClosing);
                        intSerialnoHelp = intSerialnoHelp - 1;
                    }
                }
                //after Tax10
                //Charge11
                strAmountSign = "";
                // Reset after either branch, so Charges11 never inherits an amount left by a GST
                // part, cess, round-off or VAT tax.
                dblTransactionAmt = 0;
                // Charges11 to Charges15 are posted after all taxes in both branches. They keep
                // counting down from wherever the serial counter stopped.
                if ((ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) && (ObjInvoice.Charges11AccId__IM_Charges11AccId>0))
                {
                    // Charges11 gets a serial between 79 and 99 after the VAT branch, or between
                    // 83 and 99 after the GST branch.
                    strAmountSign = ObjInvoice.Charges11Perc__IM_Charges11Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges11Amt__IM_Charges11Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges11Amt__IM_Charges11Amt);
                    }
                    // Charges11 to Charges15 reduce the same remainder after the taxes, so the
                    // sales line is net of them as well.
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;

                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges11AccId__IM_Charges11AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }
                //Charge12
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges12 gets a serial between 78 and 99 after the VAT branch, or between 82
                // and 99 after the GST branch.
                if ((ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) && (ObjInvoice.Charges12AccId__IM_Charges12AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges12Perc__IM_Charges12Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges12Amt__IM_Charges12Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges12Amt__IM_Charges12Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges12AccId__IM_Charges12AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }
                //Charge13
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges13 gets a serial between 77 and 99 after the VAT branch, or between 81
                // and 99 after the GST branch.
                if ((ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) && (ObjInvoice.Charges13AccId__IM_Charges13AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges13Perc__IM_Charges13Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges13Amt__IM_Charges13Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges13Amt__IM_Charges13Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges13AccId__IM_Charges13AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }
                //Charge14
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges14 gets a serial between 76 and 99 after the VAT branch, or between 80
                // and 99 after the GST branch.
                if ((ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) && (ObjInvoice.Charges14AccId__IM_Charges14AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges14Perc__IM_Charges14Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges14Amt__IM_Charges14Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges14Amt__IM_Charges14Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges14AccId__IM_Charges14AccId, intSerialnoHelp, blnUpdateClosing);

                    intSerialnoHelp = intSerialnoHelp - 1;
                }
                //Charge15
                strAmountSign = "";
                dblTransactionAmt = 0;
                // Charges15 gets a serial between 75 and 99 after the VAT branch, or between 79
                // and 99 after the GST branch. No counter serial in this method goes below 75.
                if ((ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) && (ObjInvoice.Charges15AccId__IM_Charges15AccId>0))
                {
                    strAmountSign = ObjInvoice.Charges15Perc__IM_Charges15Perc.ToString().Substring(0, 1);
                    if (strAmountSign == "-")
                    {
                        dblTransactionAmt = (-1) * (ObjInvoice.Charges15Amt__IM_Charges15Amt);
                    }
                    else
                    {
                        dblTransactionAmt = (1) * (ObjInvoice.Charges15Amt__IM_Charges15Amt);
                    }
                    dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                    if (dblTransactionAmt < 0)
                    {
                        objABMVchInv.AmountSign__V_Sign = "C";
                        dblTransactionAmt = (-1) * dblTransactionAmt;
                    }
                    else
                    {
                        objABMVchInv.AmountSign__V_Sign = "D";
                    }
                    objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                    objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                    Insert_salesData(objABMVchInv, ObjInvoice.Charges15AccId__IM_Charges15AccId, intSerialnoHelp, blnUpdateClosing);
                    intSerialnoHelp = intSerialnoHelp - 1;
                }
                // Round-off for non-GST invoices is posted with serial 2 after Charges15. This
                // differs from the GST case, which uses serial 8 and posts it before the late
                // charges.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId != 10)//not gst
                {
                    // This uses the same test against 10 as the branch above, so each invoice
                    // reaches exactly one of the two round-off blocks.
                    dblTransactionAmt = 0;
                    // Round-off is posted only when it is non-zero and has a positive account.
                    // Otherwise it stays inside the sales remainder.
                    if ((ObjInvoice.RoundOff__IM_RndOff != 0) && (ObjInvoice.RndOffAccId__IM_RndOffAccId>0))
                    {
                        dblTransactionAmt = ObjInvoice.RoundOff__IM_RndOff;
                        // Round-off is subtracted from the remainder like any other line. Example:
                        // bill 1000 with round-off +0.40 leaves 999.60 before the sales line.
                        dblSalesAmt = dblSalesAmt - dblTransactionAmt;
                        // Example: a round-off of -0.40 is written as a credit of 0.40. After the
                        // subtraction above, the remainder has already risen by 0.40.
                        if (dblTransactionAmt < 0)
                        {
                            objABMVchInv.AmountSign__V_Sign = "C";
                            dblTransactionAmt = (-1) * dblTransactionAmt;
                        }
                        else
                        {
                            objABMVchInv.AmountSign__V_Sign = "D";
                        }
                        objABMVchInv.Amount__V_Amt = dblTransactionAmt;
                        objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");
                        Insert_salesData(objABMVchInv, ObjInvoice.RndOffAccId__IM_RndOffAccId, 2, blnUpdateClosing);
                    }
                }
                //SalesAccount
                objABMVchInv.AmountSign__V_Sign = "D";
                // The sales line starts as a debit and becomes a credit only when the remainder is
                // below zero. A remainder of exactly zero is still written, as a debit of 0.
                // Example: a bill of 100 with lines totalling +150 leaves -50, written as a credit
                // of 50.
                if (dblSalesAmt < 0)
                {
                    objABMVchInv.AmountSign__V_Sign = "C";
                    dblSalesAmt = (-1) * (dblSalesAmt);
                }
                // This is the last time the shared object's amount is overwritten, so after the
                // call below it holds the absolute sales remainder.
                objABMVchInv.Amount__V_Amt = dblSalesAmt;
                // As on every line, the words are recomputed for this row's own amount, here the
                // sales remainder.
                objABMVchInv.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objABMVchInv.Amount__V_Amt, "");

                // The sales line always uses serial 9 and is always written last. It therefore
                // runs after every other line has reduced the remainder.
                Insert_salesData(objABMVchInv, ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);

            }


            catch (Exception ERR)
            {
              
                // Any failure is shown to the user and logged, and is not rethrown. Lines saved
                // before the failure stay saved, and the caller gets no signal that posting
                // stopped part way.
                MessageBox.Show("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ERR.Message);
                // MessageBox.Show waits until the dialog is closed, so this log entry is written
                // only after the user dismisses the message. The log entry and the message share
                // the same text.
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ERR.Message);
            }
        }
        #endregion
    }
}
