/*
 * Posts a purchase or jobwork invoice to the voucher ledger as a series of voucher lines. Each
 * public save method fills one Voucher from the invoice header and saves it as the party or cash
 * line. It then reuses and changes that same object for every later line, resetting amount,
 * amount-in-words and the D/C sign before passing it to Insert_salesData, Insert_VatData or
 * Insert_TDSData. A running amount taken from the bill is adjusted as tax, charge and round-off
 * lines are posted, and it is posted last against the invoice's sales account. Errors are caught
 * in each method, shown in a message box and logged, and are not rethrown.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Builds the party line, then posts round-off, Charges11 and the sales-account line. When
        /// TaxTypeId is 10, it posts each nonzero GST or cess amount twice: once to the invoice's
        /// tax account and once, with the opposite sign, to the matching oGlobal reverse-charge
        /// account. No amount here is rounded, and tax lines do not reduce the sales-line amount.
        /// The method overwrites RoundOff__IM_RndOff on the invoice.
        /// </summary>
        public void Save_PurchaseToVoucher_UnRegistered(ref BaseInvoice ObjInvoice, string SaveFlag, string StrType, bool blnUpdateClosing)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjV = new Voucher();
                // Identity, date and numbering fields are set once and stay on ObjV for every
                // later line, because all lines reuse this one object.
                ObjV.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjV.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjV.Year__V_Year = ObjInvoice.Year__IM_Year;
                ObjV.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;

                AmiData AD;

                // Only the exact string "Credit" posts to the customer. Any other value, including
                // null or a different letter case, posts to oGlobal.cashAcc.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    ObjV.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;

                }
                else
                {
                    ObjV.AccountId__V_AccId = oGlobal.cashAcc;
                }

                // RefAmt takes precedence, and only a zero RefAmt falls back to BillAmt.
                ObjV.Amount__V_Amt = ObjInvoice.RefAmt__IM_RefAmt;
                if (ObjInvoice.RefAmt__IM_RefAmt == 0)
                {
                    ObjV.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                }
                // Amount-in-words is recomputed whenever Amount changes, so the two fields agree
                // on each saved line.
                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                ObjV.AmountSign__V_Sign = "C";
                ObjV.SerialNumber__V_SrNo = 1;
                ObjV.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjV.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjV.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjV.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjV.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjV.VoucherNo__V_VoucherNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjV.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;
                ObjV.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;
                ObjV.VoucherType__V_Type = StrType;
                ObjV.SaveFlag = "New";
                ObjV.WhereCondition = "";
                AD = new AmiData();
                // Save receives the voucher object itself through the AmiData-typed variable.
                AD = ObjV;
                ObjAmiDL.Save(AD);

                // The closing refresh for the party account runs only on request, and the same
                // flag is forwarded to every Insert_salesData call below.
                if (blnUpdateClosing == true)
                {
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                double dblTotalAmt;
                double dblAmt;
                dblAmt = 0;

                dblTotalAmt = 0;
                // dblAmt starts as the party-line amount and becomes the sales-line amount, unless
                // the round-off branch replaces it with GTaxable.
                dblAmt = ObjV.Amount__V_Amt;
                dblTotalAmt = 0;
                // For Round off
                ObjInvoice.RoundOff__IM_RndOff = (ObjInvoice.GTaxable__IM_GTaxable) - dblAmt;
                // A line is posted only if the difference is nonzero and the round-off account id
                // is positive. Otherwise dblAmt keeps the party amount.
                if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                {
                    dblTotalAmt = ObjInvoice.RoundOff__IM_RndOff;
                    dblAmt = ObjInvoice.GTaxable__IM_GTaxable;

                    // A negative difference becomes a credit of its absolute value and a positive
                    // one a debit. In the 0.40 example the round-off account is debited 0.40 and
                    // dblAmt becomes 1000.40.
                    if (dblTotalAmt < 0)
                    {
                        ObjV.AmountSign__V_Sign = "C";
                        dblTotalAmt = dblTotalAmt * -1;
                    }
                    else
                    {
                        ObjV.AmountSign__V_Sign = "D";
                    }

                    ObjV.Amount__V_Amt = dblTotalAmt;
                    ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                    // The target account is passed separately, so ObjV.AccountId still holds the
                    // party or cash account during these later calls.
                    Insert_salesData(ObjV, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                }

                dblTotalAmt = 0;
                // Charges11 follows the same negative-credit, positive-debit rule but leaves
                // dblAmt untouched, so it does not change the sales-line amount.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                {
                    dblTotalAmt = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                    if (dblTotalAmt < 0)
                    {
                        ObjV.AmountSign__V_Sign = "C";
                        dblTotalAmt = dblTotalAmt * -1;
                    }
                    else
                    {
                        ObjV.AmountSign__V_Sign = "D";
                    }

                    ObjV.Amount__V_Amt = dblTotalAmt;
                    ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                    Insert_salesData(ObjV, ObjInvoice.Charges11AccId__IM_Charges11AccId, 87, blnUpdateClosing);
                }

                // The sales line is a credit of dblAmt, switched to a debit of its absolute value
                // when dblAmt is negative. Continuing the example, it credits 1000.40 to
                // SalesAccId.
                ObjV.AmountSign__V_Sign = "C";
                if (dblAmt < 0)
                {
                    ObjV.AmountSign__V_Sign = "D";
                    dblAmt = dblAmt * -1;
                }
                ObjV.Amount__V_Amt = dblAmt;
                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                Insert_salesData(ObjV, ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);

                // Tax lines are posted only for TaxTypeId 10; for any other type the method ends
                // after the sales line.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    dblTotalAmt = 0;
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.GCGST__IM_GCGST;
                        // Tax lines use the reverse of the round-off rule: positive tax is a
                        // credit and negative tax a debit, always posted as an absolute amount.
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);

                        // The reverse-charge counterpart line takes the side opposite the tax line
                        // above, judged from the sign of the invoice's tax amount.
                        ObjV.AmountSign__V_Sign = "D";
                        if (ObjInvoice.GCGST__IM_GCGST < 0)
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        // dblTotalAmt already holds the absolute value and AmtInWords was set for
                        // it just above, so the counterpart reuses both. For example, CGST 90
                        // credits Tax08AccId 90 and debits CGSTAccRC_P 90.
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        Insert_salesData(ObjV, oGlobal.CGSTAccRC_P, 15, blnUpdateClosing);
                    }
                    dblTotalAmt = 0;
                    // SGST, IGST and cess repeat the tax-line-then-counterpart pattern with their
                    // own tax account, code and reverse-charge account. Each block is skipped when
                    // its amount is zero or its account id is not positive.
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.GSGST__IM_GSGST;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);

                        ObjV.AmountSign__V_Sign = "D";
                        if (ObjInvoice.GSGST__IM_GSGST < 0)
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        Insert_salesData(ObjV, oGlobal.SGSTAccRC_P, 16, blnUpdateClosing);
                    }

                    dblTotalAmt = 0;
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.GIGST__IM_GIGST;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);

                        ObjV.AmountSign__V_Sign = "D";
                        if (ObjInvoice.GIGST__IM_GIGST < 0)
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        Insert_salesData(ObjV, oGlobal.IGSTAccRC_P, 17, blnUpdateClosing);
                    }

                    dblTotalAmt = 0;
                    // Cess posts to Tax07AccId, and its counterpart goes to oGlobal.CESSAccRC_P.
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.CessAmt__IM_CessAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);

                        ObjV.AmountSign__V_Sign = "D";
                        if (ObjInvoice.CessAmt__IM_CessAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        Insert_salesData(ObjV, oGlobal.CESSAccRC_P, 17, blnUpdateClosing);
                    }

                }
              

            }
            catch (Exception Exc)
            {
                // An exception stops posting at that point, and nothing in this method removes
                // lines already saved. The error is shown and logged but not rethrown, so the
                // caller gets no failure signal.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Saves the party line for the rounded bill amount, then splits that amount into separate
        /// lines. For TaxTypeId 10, it posts each rounded GST, cess, charge and round-off amount
        /// while adjusting a running balance. For other types, when the company INI setting allows,
        /// it posts up to two tax lines and a round-off line through Insert_VatData. The remaining
        /// balance is credited to the sales account last, so that line takes up whatever the
        /// separate lines did not.
        /// </summary>
        public void Save_PurchaseToVoucher(ref BaseInvoice ObjInvoice, string SaveFlag, string StrType, bool blnUpdateClosing)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjV = new Voucher();
                ObjV.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjV.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjV.Year__V_Year = ObjInvoice.Year__IM_Year;
                ObjV.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                AmiData AD;
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    ObjV.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;

                }
                else
                {
                    ObjV.AccountId__V_AccId = oGlobal.cashAcc;
                }
                ObjV.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                // Rounds to two decimals with midpoints away from zero. For example, 1180.125
                // becomes 1180.13, where banker's rounding would give 1180.12.
                ObjV.Amount__V_Amt = Math.Round(ObjV.Amount__V_Amt, 2, MidpointRounding.AwayFromZero);
                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                ObjV.AmountSign__V_Sign = "C";
                ObjV.SerialNumber__V_SrNo = 1;
                ObjV.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjV.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjV.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjV.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjV.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjV.VoucherNo__V_VoucherNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjV.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;
                ObjV.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;
                ObjV.VoucherType__V_Type = StrType;
                ObjV.SaveFlag = "New";
                ObjV.WhereCondition = "";
                    AD = new AmiData();
                    AD = ObjV;
                    ObjAmiDL.Save(AD);
                    if (blnUpdateClosing == true)
                    {
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                double dblTotalAmt;
                double dblAmt;
                // The running balance for the sales line starts from the same rounded bill amount
                // and is adjusted by each line posted below.
                dblAmt = ObjInvoice.BillAmt__IM_BillAmt;
                dblAmt = Math.Round(dblAmt, 2, MidpointRounding.AwayFromZero);
                dblTotalAmt = 0;
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    //CGST Account                   
                    dblTotalAmt = 0;
                    // Each amount is rounded the same way, and its signed value is subtracted from
                    // the balance before the sign is stripped. A negative amount therefore
                    // increases what is left for the sales line.
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.GCGST__IM_GCGST;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        dblAmt -= dblTotalAmt;
                        // Positive amounts are credits and negative ones are debits of their
                        // absolute value.
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }

                    //sgst Account
                    dblTotalAmt = 0;
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.GSGST__IM_GSGST;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        dblAmt -= dblTotalAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);
                    }

                    //IGST Account
                    dblTotalAmt = 0;
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.GIGST__IM_GIGST;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        dblAmt -= dblTotalAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);
                    }

                    //CESS Account
                    dblTotalAmt = 0;
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.CessAmt__IM_CessAmt;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        dblAmt -= dblTotalAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);
                    }

                    dblTotalAmt = 0;
                    // Charges11 is checked as amount nonzero and account positive, like the tax
                    // lines above.
                    if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        dblAmt -= dblTotalAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Charges11AccId__IM_Charges11AccId, 87, blnUpdateClosing);
                    }

                    dblTotalAmt = 0;
                    // Here the check is on a nonzero account id and a positive amount. Charges05
                    // is the only amount added back to the balance, and with a positive amount it
                    // is posted as a debit.
                    if (ObjInvoice.Charges05AccId__IM_Charges05AccId != 0 && ObjInvoice.Charges05Amt__IM_Charges05Amt > 0)
                    {
                        dblTotalAmt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        dblAmt += dblTotalAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "C";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "D";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.Charges05AccId__IM_Charges05AccId, 86, blnUpdateClosing);
                    }

                    // For Round off
                    dblTotalAmt = 0;
                    // Only a nonzero RoundOff triggers this line, but its amount also includes
                    // Charges15. When RoundOff is zero, Charges15 is neither posted nor
                    // subtracted.
                    if ((ObjInvoice.RoundOff__IM_RndOff) != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        dblTotalAmt = ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        dblTotalAmt = Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                        // For example, a bill of 1180.00 with CGST 89.80, SGST 89.80, round-off
                        // 0.40 and no charges leaves 1180 − 89.80 − 89.80 − 0.40 = 1000.00 for the
                        // sales line.
                        dblAmt -= dblTotalAmt;
                        if (dblTotalAmt < 0)
                        {
                            ObjV.AmountSign__V_Sign = "D";
                            dblTotalAmt = dblTotalAmt * -1;
                        }
                        else
                        {
                            ObjV.AmountSign__V_Sign = "C";
                        }
                        ObjV.Amount__V_Amt = dblTotalAmt;
                        ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                        Insert_salesData(ObjV, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                    }
                }
                else
                {
                    // For other tax types, lines are posted only when the Common/TrasferTax key in
                    // the company INI file reads "T" and at least one of the two tax account ids
                    // is positive. Otherwise the balance stays at the full bill amount.
                    if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "TrasferTax", "T") == "T")
                    {
                        if (ObjInvoice.Tax1AccId__IM_Tax1AccId > 0 || ObjInvoice.Tax2AccId__IM_Tax2AccId > 0)
                        {
                            // Only positive tax amounts are posted here, always as debits with
                            // fixed serial numbers. Insert_VatData refreshes the account's closing
                            // whatever blnUpdateClosing says.
                            if (ObjInvoice.Tax06Amt__IM_Tax06Amt > 0)
                            {
                                ObjV.Amount__V_Amt = ObjInvoice.Tax06Amt__IM_Tax06Amt;
                                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                                ObjV.AmountSign__V_Sign = "D";
                                // These lines overwrite ObjV.AccountId and SerialNumber, and those
                                // values are still on ObjV when the final line is passed to
                                // Insert_salesData.
                                ObjV.AccountId__V_AccId = ObjInvoice.Tax1AccId__IM_Tax1AccId;
                                ObjV.SerialNumber__V_SrNo = 2;
                                Insert_VatData(ObjV);
                                dblAmt -= ObjInvoice.Tax06Amt__IM_Tax06Amt;
                            }
                            if (ObjInvoice.Tax07Amt__IM_Tax07Amt > 0)
                            {
                                ObjV.Amount__V_Amt = ObjInvoice.Tax07Amt__IM_Tax07Amt;
                                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                                ObjV.AmountSign__V_Sign = "D";
                                ObjV.AccountId__V_AccId = ObjInvoice.Tax2AccId__IM_Tax2AccId;
                                ObjV.SerialNumber__V_SrNo = 3;
                                Insert_VatData(ObjV);
                                dblAmt -= ObjInvoice.Tax07Amt__IM_Tax07Amt;
                            }

                            // A positive round-off is a debit and a negative one a credit of its
                            // absolute value to oGlobal.RoundOffPurchase, which is the opposite of
                            // the TaxTypeId 10 branch. The signed value is subtracted: bill 1050,
                            // Tax06Amt 50 and RoundOff −0.20 leave 1050 − 50 + 0.20 = 1000.20.
                            if (ObjInvoice.RoundOff__IM_RndOff != 0)
                            {
                                if (ObjInvoice.RoundOff__IM_RndOff > 0)
                                {
                                    ObjV.Amount__V_Amt = ObjInvoice.RoundOff__IM_RndOff;
                                    ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                                    ObjV.AmountSign__V_Sign = "D";
                                }
                                else
                                {
                                    ObjV.Amount__V_Amt = ObjInvoice.RoundOff__IM_RndOff * -1;
                                    ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                                    ObjV.AmountSign__V_Sign = "C";
                                }
                                ObjV.AccountId__V_AccId = oGlobal.RoundOffPurchase;
                                ObjV.SerialNumber__V_SrNo = 8;
                                Insert_VatData(ObjV);
                                dblAmt -= ObjInvoice.RoundOff__IM_RndOff;
                            }
                        }
                    }
                }
                // The remaining balance is posted as a credit to SalesAccId with no absolute value
                // taken, so the amount is exactly what the adjustments above left.
                ObjV.Amount__V_Amt = dblAmt;
                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                ObjV.AmountSign__V_Sign = "C";
                Insert_salesData(ObjV, ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);

            }
            catch (Exception Exc)
            {
                // Same handling as the other catch blocks: lines saved before the failure remain,
                // and the caller is not told of the error.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Saves one fully prepared voucher line as new, then always refreshes opening and closing
        /// for its AccountId. The caller must set amount, words, sign, account and serial number
        /// first. Errors are shown and logged here, so the caller carries on with its balance as if
        /// the save had succeeded.
        /// </summary>
        public void Insert_VatData(Voucher objV)
        {
            try
            {
                AmiData AD = new AmiData();
                objV.SaveFlag = "New";
                AD = objV;
                ObjAmiDL.Save(AD);
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Always posts the party line to the customer, with no cash path, as a credit of BillAmt
        /// with type "Jobwork", and refreshes that account's closing without a flag. It then posts
        /// BillAmt plus Charges05Amt to the sales account and, when Charges05Amt is positive,
        /// Charges05Amt to TDSAccId. For example, a bill of 9800 with Charges05 of 200 gives party
        /// 9800, sales 10000 and TDS 200.
        /// </summary>
        public void Save_JobworkToVoucher(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjV = new Voucher();
                ObjV.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjV.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjV.Year__V_Year = ObjInvoice.Year__IM_Year;
                ObjV.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                ObjV.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                ObjV.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                ObjV.AmountSign__V_Sign = "C";
                ObjV.SerialNumber__V_SrNo = 1;
                ObjV.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjV.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjV.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjV.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjV.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjV.VoucherNo__V_VoucherNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                ObjV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                // GSTType and ReverseFlag are not set on this voucher, unlike the two purchase
                // methods.
                ObjV.VoucherType__V_Type = "Jobwork";
                ObjV.SaveFlag = "New";
                ObjV.WhereCondition = "";
                    AmiData AD = new AmiData();
                    AD = ObjV;
                    ObjAmiDL.Save(AD);
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);


                // No sign is assigned for the sales and TDS lines here. ObjV is passed on with the
                // sign it holds at that point, "C" from the header unless a called method changes
                // it.
                ObjV.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                // This call uses the two-argument Insert_salesData overload, with no code and no
                // closing flag.
                Insert_salesData(ObjV, ObjInvoice.SalesAccId__IM_SalesAccId);
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt > 0)
                {
                    ObjV.Amount__V_Amt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    ObjV.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjV.Amount__V_Amt, "");
                    // Only a positive Charges05Amt produces a TDS line, but the sales line above
                    // includes Charges05Amt whatever its sign.
                    Insert_TDSData(ObjV, ObjInvoice.TDSAccId);
                }

            }
            catch (Exception Exc)
            {
                // Errors are shown and logged but not rethrown, and lines saved before the failure
                // remain.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source + "";
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
