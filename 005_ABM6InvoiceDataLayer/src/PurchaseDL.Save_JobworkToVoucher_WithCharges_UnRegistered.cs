/*
 * Posts an unregistered jobwork purchase invoice as a set of ledger voucher lines. The method
 * fills one Voucher object from the invoice and saves it once as the party line at serial 1. It
 * then keeps overwriting the sign, amount and amount-in-words fields of that same object and
 * passes it to Insert_salesData for each further line: the fifth charge, round-off, the sales
 * account and, for tax type 10, each tax head with its reverse-charge counterpart. A running total
 * starts at the party amount and is adjusted by the charge and round-off before it becomes the
 * sales line amount. blnUpdateClosing is forwarded to every Insert_salesData call and, for the
 * party line, triggers UpdateopeningClosing_Transaction.
 */
using Weldano;
using ABM6_Item;
using LorraTor;
using ABM6_Reference;
using ABM6_Voucher;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Account;
using System;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {


        /// <summary>
        /// ObjInvoice is passed by ref and its RoundOff__IM_RndOff field is overwritten below, so
        /// the caller sees the computed round-off; StrType becomes the voucher type on every posted
        /// line.
        /// </summary>
        public void Save_JobworkToVoucher_WithCharges_UnRegistered(ref BaseInvoice ObjInvoice, string SaveFlag, string StrType, bool blnUpdateClosing)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Voucher objAmiData = new Voucher();

                objAmiData.ID__V_Id = ObjInvoice.Id__IM_Id;
                objAmiData.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objAmiData.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                objAmiData.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objAmiData.Year__V_Year = (String)ObjInvoice.Year__IM_Year;

                objAmiData.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                objAmiData.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;

                objAmiData.AccountId__V_AccId = (Int64)ObjInvoice.CustomerId__IM_CustId;
                // Cash invoices post the party line against the global cash account instead of the
                // customer; any other CashCredit text, including null, keeps the customer id.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    objAmiData.AccountId__V_AccId = oGlobal.cashAcc;
                }
                else
                {
                    objAmiData.AccountId__V_AccId = (Int64)ObjInvoice.CustomerId__IM_CustId;
                }

                // The party amount is RefAmt rounded to whole units with midpoints away from zero,
                // e.g. 1234.5 becomes 1235 and -1234.5 becomes -1235; only when RefAmt is exactly
                // zero is the unrounded BillAmt used instead.
                objAmiData.Amount__V_Amt = System.Math.Round(ObjInvoice.RefAmt__IM_RefAmt, 0, MidpointRounding.AwayFromZero);
                if (ObjInvoice.RefAmt__IM_RefAmt == 0)
                {
                    objAmiData.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                }
                // The amount in words is recomputed after every amount change below so that it
                // always matches the line being posted.
                objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");
                // The party line is always a credit at serial 1; every later line gets its serial
                // from its Insert_salesData call.
                objAmiData.AmountSign__V_Sign = "C";
                objAmiData.SerialNumber__V_SrNo = 1;
                objAmiData.RefNo__V_RefNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                objAmiData.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                objAmiData.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objAmiData.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                objAmiData.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objAmiData.VoucherNo__V_VoucherNo = ObjInvoice.CustRefNo__IM_CustRefNo;
                objAmiData.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                objAmiData.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;
                objAmiData.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;
                objAmiData.VoucherType__V_Type = StrType;
                objAmiData.SaveFlag = "New";
                objAmiData.WhereCondition = "";

                // objToSave refers to the same Voucher instance, and the code below keeps
                // overwriting that object's sign and amount for every other line, so the party
                // line has to be saved here before any of those changes.
                var objToSave = new AmiData();
                objToSave = objAmiData;
                ObjAmiDL.Save(objToSave);

                // Only the party account's balances are refreshed directly here; the other lines
                // pass the flag on to Insert_salesData.
                if (blnUpdateClosing == true) { UpdateOP.UpdateopeningClosing_Transaction(objAmiData.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL); }

                // Serial for charge lines, counting down from 99; with a single charge slot
                // handled, only 99 is used.
                Int32 intSrNo = 99;
                //---------------------------------------------------Charges ---------------------------
                String Cr_or_Dr_charges = "";
                // dblTotalVoucherAmt starts at the party amount and, after the charge and
                // round-off adjustments, becomes the sales line amount.
                Double dblChargesAmt = 0, dblTotalVoucherAmt = objAmiData.Amount__V_Amt;
                Cr_or_Dr_charges = "";
                dblChargesAmt = 0;

                if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0 && ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                {
                    // The charge direction comes from the first character of the percentage's
                    // text: a leading minus makes the charge negative. An empty text makes
                    // Substring throw, which ends in the catch below.
                    Cr_or_Dr_charges = Convert.ToString(ObjInvoice.Charges05Perc__IM_Charges05Perc).Substring(0, 1);
                    if (Cr_or_Dr_charges == "-") { dblChargesAmt = -1 * ObjInvoice.Charges05Amt__IM_Charges05Amt; } else { dblChargesAmt = 1 * ObjInvoice.Charges05Amt__IM_Charges05Amt; }
                    // Example: a party amount of 1000 with a charge of -50 gives a total of 1050
                    // and a debit line of 50; a charge of +50 gives a total of 950 and a credit
                    // line of 50.
                    dblTotalVoucherAmt = dblTotalVoucherAmt - dblChargesAmt;

                    if (dblChargesAmt < 0) { objAmiData.AmountSign__V_Sign = "D"; dblChargesAmt = dblChargesAmt * -1; } else { objAmiData.AmountSign__V_Sign = "C"; }

                    objAmiData.Amount__V_Amt = dblChargesAmt;
                    objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");

                    Insert_salesData(objAmiData, ObjInvoice.Charges05AccId__IM_Charges05AccId, intSrNo, blnUpdateClosing);
                    intSrNo--;
                }
                dblChargesAmt = 0;

                // The round-off is the gap between the grand taxable amount and the running total,
                // and it is written back to the invoice even when no round-off account is set.
                // Example: GTaxable 949.60 with a total of 950 gives -0.40, posted as a credit of
                // 0.40 at serial 8, after which the total becomes 949.60.
                ObjInvoice.RoundOff__IM_RndOff = ObjInvoice.GTaxable__IM_GTaxable - dblTotalVoucherAmt;
                if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                {
                    dblChargesAmt = ObjInvoice.RoundOff__IM_RndOff;
                    dblTotalVoucherAmt = ObjInvoice.GTaxable__IM_GTaxable;
                    // The sign mapping here is the reverse of the charge line: a negative
                    // round-off posts as a credit and a positive one as a debit.
                    if (dblChargesAmt < 0)
                    {
                        objAmiData.AmountSign__V_Sign = "C";
                        dblChargesAmt = dblChargesAmt * -1;
                    }
                    else
                    {
                        objAmiData.AmountSign__V_Sign = "D";
                    }
                    objAmiData.Amount__V_Amt = dblChargesAmt;
                    objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");

                    Insert_salesData(objAmiData, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                }

                // The sales line at serial 9 takes the adjusted total; a negative total is posted
                // as a debit of its absolute value.
                objAmiData.AmountSign__V_Sign = "C";
                if (dblTotalVoucherAmt < 0)
                {
                    objAmiData.AmountSign__V_Sign = "D";
                    dblTotalVoucherAmt = dblTotalVoucherAmt * -1;
                }
                objAmiData.Amount__V_Amt = dblTotalVoucherAmt;
                objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");
                //----------------------- SAVE SALES DATA --------------------------------------
                Insert_salesData(objAmiData, (Int64)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);
                //------------------ SAVE TAX DATA -------------------------
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    // Tax lines are written only for tax type 10. A head is skipped when its
                    // amount is zero or its account id is not positive. Otherwise it posts two
                    // lines of equal absolute amount: first the tax account, then the matching
                    // reverse-charge account taken from oGlobal.
                    dblChargesAmt = 0;
                    // CGST posts its tax line at serial 5 and its reverse-charge line at serial
                    // 15. Example: GCGST 90 gives a credit of 90 to Tax08 and a debit of 90 to the
                    // CGST reverse-charge account; GCGST -90 flips both sides.
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        dblChargesAmt = ObjInvoice.GCGST__IM_GCGST;
                        if (dblChargesAmt < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "D";
                            dblChargesAmt = dblChargesAmt * -1;
                        }
                        else
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");

                        Insert_salesData(objAmiData, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);

                        // The reverse-charge line takes the side opposite the tax line, judged from
                        // the sign of the invoice's tax amount.
                        objAmiData.AmountSign__V_Sign = "D";
                        if (ObjInvoice.GCGST__IM_GCGST < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");
                        // The reverse-charge account id is read from a global setting; a value
                        // that Convert.ToInt64 cannot convert throws into the catch below.
                        Insert_salesData(objAmiData, Convert.ToInt64(oGlobal.CGSTAccRC_P), 15, blnUpdateClosing);
                    }


                    dblChargesAmt = 0;
                    // SGST follows the same pattern as CGST, using serials 6 and 16.
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        dblChargesAmt = ObjInvoice.GSGST__IM_GSGST;
                        dblTotalVoucherAmt = dblTotalVoucherAmt - dblChargesAmt;

                        if (dblChargesAmt < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "D";
                            dblChargesAmt = dblChargesAmt * -1;
                        }
                        else
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");

                        Insert_salesData(objAmiData, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);

                        objAmiData.AmountSign__V_Sign = "D";
                        if (ObjInvoice.GSGST__IM_GSGST < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");
                        Insert_salesData(objAmiData, Convert.ToInt64(oGlobal.SGSTAccRC_P), 16, blnUpdateClosing);

                    }

                    dblChargesAmt = 0;
                    // IGST follows the same pattern, using serials 7 and 17.
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        dblChargesAmt = ObjInvoice.GIGST__IM_GIGST;
                        dblTotalVoucherAmt = dblTotalVoucherAmt - dblChargesAmt;

                        if (dblChargesAmt < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "D";
                            dblChargesAmt = dblChargesAmt * -1;
                        }
                        else
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");

                        Insert_salesData(objAmiData, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);

                        objAmiData.AmountSign__V_Sign = "D";
                        if (ObjInvoice.GIGST__IM_GIGST < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");
                        Insert_salesData(objAmiData, Convert.ToInt64(oGlobal.IGSTAccRC_P), 17, blnUpdateClosing);

                    }

                    dblChargesAmt = 0;
                    // Cess uses serial 88 for its tax line and serial 18 for its reverse-charge
                    // line.
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        dblChargesAmt = ObjInvoice.CessAmt__IM_CessAmt;
                        dblTotalVoucherAmt = dblTotalVoucherAmt - dblChargesAmt;

                        if (dblChargesAmt < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "D";
                            dblChargesAmt = dblChargesAmt * -1;
                        }
                        else
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");

                        Insert_salesData(objAmiData, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);

                        objAmiData.AmountSign__V_Sign = "D";
                        if (ObjInvoice.CessAmt__IM_CessAmt < 0)
                        {
                            objAmiData.AmountSign__V_Sign = "C";
                        }
                        objAmiData.Amount__V_Amt = dblChargesAmt;
                        objAmiData.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objAmiData.Amount__V_Amt, "");
                        Insert_salesData(objAmiData, Convert.ToInt64(oGlobal.CESSAccRC_P), 18, blnUpdateClosing);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the class and method names, shown in a message box and
                // logged. The exception is not rethrown, so the caller returns normally, and this
                // method does nothing to undo lines posted before the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
