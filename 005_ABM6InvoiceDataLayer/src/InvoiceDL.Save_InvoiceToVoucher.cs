/*
 * Turns a saved invoice into voucher lines: a party line for the whole bill amount, then a line
 * for each tax, charge or round-off amount that has a value and an account, then a closing line to
 * the sales account for the rest of the bill. Each method builds one Voucher, saves the party line
 * through ObjAmiDL.Save, and can refresh the party account's opening and closing figures through
 * UpdateOP. It then reuses and rewrites the same object for each later line it hands to
 * Insert_salesData or Insert_VatData. A running sales figure starts at the bill amount and loses
 * each posted amount with its sign, so the closing line takes whatever the other lines do not
 * cover. Errors are written to oGlobal.objLog and raised again to the caller.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ClassLibrary1;           //For INIAccess
using Weldano;
using LorraTor;
using ABM6_Voucher;            //For Voucher
using ABM6_Account;            //For UpdateOP
using ABM6_Reference;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Posts one invoice to the current company database. Cancelled invoices, and invoices
        /// whose type is "Proforma Invoice", are skipped before anything is saved. Invoices with
        /// TaxTypeId 10 post GST and charge lines through Insert_salesData. Other tax types post
        /// VAT lines through Insert_VatData, but only when the company INI value Common/TrasferTax
        /// reads "T".
        /// </summary>
        public void Save_InvoiceToVoucher_2019(ref BaseInvoice ObjInvoice, string SaveFlag, Boolean blnUpdateClosing, String VType)
        {
            try
            {
                // Returning here writes nothing, so a cancelled invoice gets no voucher lines and
                // no balance update from this method.
                if (ObjInvoice.IsCancel__IM_IsCancel == true)
                {
                    return;
                }
                // The null check guards the ToString call. The comparison is exact and
                // case-sensitive, so "proforma invoice" in lower case would still be posted.
                if (ObjInvoice.InvoiceType__IM_InvoiceType != null)
                {
                    if (ObjInvoice.InvoiceType__IM_InvoiceType.ToString() == "Proforma Invoice")
                    {
                        return;
                    }
                }
                cn = objCmp.ConnectForReader(0);
                // The header fields are set once on this object. For later lines the method
                // rewrites only amount, words and sign, and on the VAT path also the account and
                // serial number.
                ABM6_Voucher.Voucher ObjVou = new ABM6_Voucher.Voucher();
                ObjVou.ID__V_Id = ObjInvoice.Id__IM_Id ;
                ObjVou.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVou.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjVou.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVou.Year__V_Year = ObjInvoice.Year__IM_Year ;

                ObjVou.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjVou.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // The match ignores case, so "Credit" and "CREDIT" both post the party line to the
                // customer account, and "Cash" posts it to the shared cash account. Any other
                // value, including an empty string, falls to the agent account. A null CashCredit
                // throws on ToLower, which the catch logs and raises again.
                if (ObjInvoice.CashCredit__IM_CashCredit.ToLower() == "credit")
                {
                    //------For Credit Invoice
                    ObjVou.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }
                else if (ObjInvoice.CashCredit__IM_CashCredit.ToLower() == "cash")
                {
                    //----For cash Invoice -Cash
                    ObjVou.AccountId__V_AccId = oGlobal.cashAcc;
                }
                else
                {
                    // The cast throws if AgentId has no value, and the exception is logged and
                    // raised to the caller, which shows it.
                    ObjVou.AccountId__V_AccId = (long)ObjInvoice.AgentId__IM_AgentId;
                }
                //-----Update Cash type in Voucher
                if (!string.IsNullOrEmpty(ObjInvoice.CashCredit__IM_CashCredit))
                    ObjVou.VoucherType2__V_Type2 = ObjInvoice.CashCredit__IM_CashCredit;
                
                // Type2 above and Extra1 here are set only for non-empty values; otherwise they
                // keep whatever the new Voucher starts with.
                if (!string.IsNullOrEmpty(ObjInvoice.TransportName__IM_Transport))
                    ObjVou.Extra1__V_Extra1 = ObjInvoice.TransportName__IM_Transport;


                // The party line carries the full bill amount as a debit with serial number 1. The
                // lines after it split the same amount among tax, charge and sales accounts.
                ObjVou.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt ;
                // The words are built from the current amount with an empty second argument. Each
                // later line rebuilds them after changing the amount, so they match the line being
                // written.
                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                ObjVou.AmountSign__V_Sign = "D";
                ObjVou.SerialNumber__V_SrNo  = 1;
                ObjVou.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo ;
                ObjVou.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVou.VoucherType__V_Type = VType;
                ObjVou.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVou.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix ;
                ObjVou.StrVoucherNo__V_StrVoucherNo = ObjInvoice.StrInvNo__IM_StrInvNo ;
                ObjVou.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVou.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVou.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1 ;
                ObjVou.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3 ;
                ObjVou.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;

                // The voucher is saved as a new record with an empty WhereCondition.
                ObjVou.SaveFlag = "New";
                ObjVou.WhereCondition = "";
                AmiData objData = new AmiData();
                // Save takes an AmiData, so the Voucher is handed over through that type.
                objData = ObjVou;

                // The party line is saved before any tax line, so if a later step throws, this
                // line stays saved and the catch logs the error and raises it again.
                ObjAmiDL.Save(objData);

                // Only the party account is refreshed here, and only when the caller asks for it.
                if (blnUpdateClosing == true)
                {
                    UpdateOP.UpdateopeningClosing_Transaction(ObjVou.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
                // Clearing the flag means every Insert_salesData call below receives false rather
                // than the caller's value.
                blnUpdateClosing = false;

                // sales starts at the bill amount, and each posted line subtracts its signed
                // amount. For example, a bill of 1180 with GCGST 90, GSGST 90 and a round-off of
                // -0.40 leaves 1180 - 90 - 90 + 0.40 = 1000.40 for the sales account.
                double sales= ObjInvoice.BillAmt__IM_BillAmt;
                // cess is a scratch value reused for every component, not only the cess amount,
                // and it is reset to 0 before each block.
                double cess = 0;
                // Only TaxTypeId 10 takes this path; every other value goes to the VAT branch
                // below.
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    //----Added on 29-08-17
                    //---for GST utgst Amt
                    cess = 0;
                    // A component is posted only when its amount is non-zero and its account id is
                    // positive. Without an account, the amount is not subtracted and stays in the
                    // sales remainder.
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        cess = ObjInvoice.GCGST__IM_GCGST ;
                        // The subtraction uses the signed amount before it is made positive, so a
                        // negative component raises the remainder.
                        sales = sales - cess;
                        // A negative amount is posted as a credit of its absolute value, and a
                        // positive one as a debit; for example, -12.50 becomes 12.50 with sign
                        // "C". The sign must be set on each line because ObjVou still holds the
                        // sign of the previous line.
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        // The literal passed with each account goes straight to Insert_salesData:
                        // 5 with GCGST, 6 with GSGST, 7 with GIGST, 88 with CessAmt and Charges01,
                        // 87 with Charges11, 8 with round-off, and 9 with Charges15 and the final
                        // sales line.
                        Insert_salesData(ObjVou, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }

                    cess = 0;
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        cess = ObjInvoice.GSGST__IM_GSGST;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);
                    }
                    cess = 0;
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        cess = ObjInvoice.GIGST__IM_GIGST;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);
                    }
                    //------------Sesss Added on 18 Jan 18
                    cess = 0;
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        cess = ObjInvoice.CessAmt__IM_CessAmt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);
                    }

                    //-----------Added On 7 june 17
                    cess = 0;
                    // Charges11 is posted with 87, while Charges01 below reuses 88, the same
                    // number as the cess line.
                    if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                    {
                        cess = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Charges11AccId__IM_Charges11AccId, 87, blnUpdateClosing);
                    }
                    cess = 0;
                    if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0 && ObjInvoice.Charges01AccId__IM_Charges01AccId > 0)
                    {
                        cess = ObjInvoice.Charges01Amt__IM_Charges01Amt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Charges01AccId__IM_Charges01AccId, 88, blnUpdateClosing);
                    }

                   
                    cess = 0;
                    // Both positive and negative round-off are posted here, each with its own
                    // sign, unlike the transport method, which posts only a positive one.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        cess = ObjInvoice.RoundOff__IM_RndOff ;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                    }

                    cess = 0;
                    // Charges15 is posted with 9, the same number the final sales line uses.
                    if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                    {
                        cess = ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Charges15AccId__IM_Charges15AccId, 9, blnUpdateClosing);
                    }
                }
                else
                {
                    // If this setting is not "T", no VAT line is written, sales stays equal to the
                    // bill amount, and the closing line carries all of it.
                    if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "TrasferTax", "T") == "T")
                    {
                        //***********Vat insert
                        if (ObjInvoice.Tax1AccId__IM_Tax1AccId > 0 || ObjInvoice.Tax2AccId__IM_Tax2AccId > 0)
                        {
                            if (ObjInvoice.Tax06Amt__IM_Tax06Amt > 0)
                            {
                                // Unlike the GST path, this branch writes the account and serial
                                // number onto ObjVou itself before calling Insert_VatData. After
                                // this, the shared voucher no longer holds the party account.
                                ObjVou.Amount__V_Amt = ObjInvoice.Tax06Amt__IM_Tax06Amt;
                                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                                // VAT amounts are posted as credits, the opposite side from the
                                // party debit.
                                ObjVou.AmountSign__V_Sign = "C";
                                ObjVou.AccountId__V_AccId = (long)ObjInvoice.Tax1AccId__IM_Tax1AccId;
                                ObjVou.SerialNumber__V_SrNo = 2;
                                Insert_VatData(ObjVou);
                                sales = sales - ObjInvoice.Tax06Amt__IM_Tax06Amt;
                            }
                            if (ObjInvoice.Tax07Amt__IM_Tax07Amt > 0)
                            {
                                ObjVou.Amount__V_Amt = ObjInvoice.Tax07Amt__IM_Tax07Amt;
                                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                                ObjVou.AmountSign__V_Sign = "C";
                                ObjVou.AccountId__V_AccId = (long)ObjInvoice.Tax2AccId__IM_Tax2AccId;
                                ObjVou.SerialNumber__V_SrNo = 3;
                                Insert_VatData(ObjVou);
                                sales = sales - ObjInvoice.Tax07Amt__IM_Tax07Amt;
                            }
                            // The round-off line sits inside the tax-account check above. If
                            // neither Tax1AccId nor Tax2AccId is set, a round-off stays in the
                            // sales remainder.
                            if (ObjInvoice.RoundOff__IM_RndOff != 0)
                            {
                                // A positive round-off is a credit of its value, and a negative
                                // one is a debit of its absolute value. Both post to
                                // oGlobal.RoundOffSales with serial 8.
                                if (ObjInvoice.RoundOff__IM_RndOff > 0)
                                {
                                    ObjVou.Amount__V_Amt = ObjInvoice.RoundOff__IM_RndOff;
                                    ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                                    ObjVou.AmountSign__V_Sign = "C";
                                }
                                else
                                {

                                    ObjVou.Amount__V_Amt = ObjInvoice.RoundOff__IM_RndOff * -1;
                                    ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                                    ObjVou.AmountSign__V_Sign = "D";
                                }
                                ObjVou.AccountId__V_AccId = oGlobal.RoundOffSales;
                                ObjVou.SerialNumber__V_SrNo = 8;
                                Insert_VatData(ObjVou);
                                // The signed value is subtracted, so a round-off of -0.25 adds
                                // 0.25 to the remainder while its line shows 0.25 as a debit.
                                sales = sales - ObjInvoice.RoundOff__IM_RndOff;
                            }

                        }
                    }
                }
                ObjVou.Amount__V_Amt = sales;
                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                // The remainder is written with sign "D" as set here, whatever sign the earlier
                // lines left on ObjVou.
                ObjVou.AmountSign__V_Sign = "D";

            
                // This call posts to SalesAccId, not to the account on ObjVou, which after the VAT
                // branch holds the last VAT or round-off account.
                Insert_salesData(ObjVou, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);
                // ------End---------
            }
            catch (Exception Ex)
            {

                // The same message text is used by all three methods, so the log does not say
                // which one failed. A bare throw keeps the original stack trace for the caller.
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + Ex.Message);
                throw;

            }


        }
        /// <summary>
        /// Posts an invoice like the first method on the GST path, but only for GCGST, GSGST,
        /// GIGST, cess and a positive round-off, with no VAT branch for other tax types. There is
        /// no cancel or proforma check, so any invoice passed in is posted.
        /// </summary>
        public void Save_InvoiceToVoucher_Transport(ref BaseInvoice ObjInvoice, string SaveFlag, Boolean blnUpdateClosing, String VType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_Voucher.Voucher ObjVou = new ABM6_Voucher.Voucher();
                ObjVou.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVou.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVou.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjVou.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVou.Year__V_Year = ObjInvoice.Year__IM_Year;

                ObjVou.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjVou.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // This comparison is exact, so only "Credit" goes to the customer account.
                // "credit", null or any other value posts to the cash account, and there is no
                // agent case.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    //------For Credit Invoice
                    ObjVou.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    //----For cash Invoice -Cash
                    ObjVou.AccountId__V_AccId = oGlobal.cashAcc;
                }
                ObjVou.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                ObjVou.AmountSign__V_Sign = "D";
                ObjVou.SerialNumber__V_SrNo = 1;
                ObjVou.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVou.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVou.VoucherType__V_Type = VType;
                ObjVou.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVou.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVou.StrVoucherNo__V_StrVoucherNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                ObjVou.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVou.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;

                ObjVou.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjVou.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;

                ObjVou.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;

                ObjVou.SaveFlag = "New";
                ObjVou.WhereCondition = "";
                AmiData objData = new AmiData();
                objData = ObjVou;
                ObjAmiDL.Save(objData);
                // blnUpdateClosing is not cleared in this method, so every Insert_salesData call
                // below also receives the caller's value.
                if (blnUpdateClosing == true)
                {
                    UpdateOP.UpdateopeningClosing_Transaction(ObjVou.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                double sales = ObjInvoice.BillAmt__IM_BillAmt;
                double cess = 0;
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {

                    //----------Added on 15 Mar 17 
                    //---for GST utgst Amt
                    cess = 0;
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId>0)
                    {
                        cess = ObjInvoice.GCGST__IM_GCGST;
                        sales = sales - cess;
                        // This method writes the component signs as lower-case "c" and "d", while
                        // its party and closing lines use upper-case "D".
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "c"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "d";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);
                    }

                    cess = 0;
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        cess = ObjInvoice.GSGST__IM_GSGST;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "c"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "d";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);
                    }
                    cess = 0;
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        cess = ObjInvoice.GIGST__IM_GIGST ;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "c"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "d";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);
                    }

                    //------------Sesss Added on 18 Jan 18
                    cess = 0;
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        cess = ObjInvoice.CessAmt__IM_CessAmt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "c"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "d";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);
                    }
                    cess = 0;
                    // Only a positive round-off with an account set is posted here.
                    // A negative round-off stays inside the sales remainder.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RoundOff__IM_RndOff > 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        cess = ObjInvoice.RoundOff__IM_RndOff;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "c"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "d";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                    }
                 }
                // With a tax type other than 10, nothing is subtracted, and the sales account
                // receives the whole bill amount.
                ObjVou.Amount__V_Amt = sales;
                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                ObjVou.AmountSign__V_Sign = "D";

          
                Insert_salesData(ObjVou, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);
                // ------End---------
            }
            catch (Exception Ex)
            {

                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + Ex.Message);
                throw;

            }


        }

        /// <summary>
        /// Posts like the first method, but to the database named by DBName, which is passed to
        /// Save, UpdateopeningClosing and every Insert_salesData call. It has no cancel, proforma
        /// or VAT handling, and it matches "Credit" exactly, as the transport method does. On the
        /// GST path it posts the same components as the first method except Charges01.
        /// </summary>
        public void Save_InvoiceToVoucher_2019_DBName(ref BaseInvoice ObjInvoice, string SaveFlag, Boolean blnUpdateClosing, String VType, string DBName)
        {
            try
            {
                ABM6_Voucher.Voucher ObjVou = new ABM6_Voucher.Voucher();
                ObjVou.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVou.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVou.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjVou.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVou.Year__V_Year = ObjInvoice.Year__IM_Year;

                ObjVou.EntryType__V_EntryType = ObjInvoice.Type__IM_Type;
                ObjVou.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    //------For Credit Invoice
                    ObjVou.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    //----For cash Invoice -Cash
                    ObjVou.AccountId__V_AccId = oGlobal.cashAcc;
                }
                ObjVou.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                ObjVou.AmountSign__V_Sign = "D";
                ObjVou.SerialNumber__V_SrNo = 1;
                ObjVou.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVou.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVou.VoucherType__V_Type = VType;
                ObjVou.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVou.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVou.StrVoucherNo__V_StrVoucherNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                ObjVou.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVou.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;

                ObjVou.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjVou.GSTType__V_GSTType = ObjInvoice.Remarks3__IM_Remarks3;

                ObjVou.ReverseFlag__V_ReverseFlag = ObjInvoice.ReverseCharge__IM_ReverseCharge;

                ObjVou.SaveFlag = "New";
                ObjVou.WhereCondition = "";
                AmiData objData = new AmiData();
                objData = ObjVou;
                ObjAmiDL.Save(objData, DBName);
                if (blnUpdateClosing == true)
                {
                    // This variant calls UpdateopeningClosing with the database name, where the
                    // other two methods call the _Transaction form.
                    UpdateOP.UpdateopeningClosing(ObjVou.AccountId__V_AccId, objCmp, oGlobal, DBName,ObjAmiDL);
                }
                // As in the first method, clearing the flag makes the later Insert_salesData calls
                // receive false.
                blnUpdateClosing = false;

                double sales = ObjInvoice.BillAmt__IM_BillAmt;
                double cess = 0;
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                {
                    //----Added on 29-08-17
                    //---for GST utgst Amt
                    cess = 0;
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        cess = ObjInvoice.GCGST__IM_GCGST;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing, DBName);
                    }

                    cess = 0;
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        cess = ObjInvoice.GSGST__IM_GSGST;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing, DBName);
                    }
                    cess = 0;
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        cess = ObjInvoice.GIGST__IM_GIGST;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing, DBName);
                    }

                    //------------Sesss Added on 18 Jan 18
                    cess = 0;
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        cess = ObjInvoice.CessAmt__IM_CessAmt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing, DBName);
                    }
                    //-----------Added On 7 june 17
                    cess = 0;
                    if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0 && ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                    {
                        cess = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Charges11AccId__IM_Charges11AccId, 87, blnUpdateClosing, DBName);
                    }
                    //-------added on 19 may 20
                    cess = 0;
                    // Both signs of round-off are posted here, a negative one as a credit of its
                    // absolute value.
                    if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                    {
                        cess = ObjInvoice.RoundOff__IM_RndOff;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing, DBName);
                    }
                    cess = 0;
                    if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0 && ObjInvoice.Charges15AccId__IM_Charges15AccId > 0)
                    {
                        cess = ObjInvoice.Charges15Amt__IM_Charges15Amt;
                        sales = sales - cess;
                        if (cess < 0) { ObjVou.AmountSign__V_Sign = "C"; cess = cess * -1; }
                        else ObjVou.AmountSign__V_Sign = "D";
                        ObjVou.Amount__V_Amt = cess;
                        ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                        Insert_salesData(ObjVou, ObjInvoice.Charges15AccId__IM_Charges15AccId, 9, blnUpdateClosing, DBName);
                    }
                }
                // With no Charges01 line in this method, any Charges01 amount stays in the
                // remainder posted to SalesAccId.
                ObjVou.Amount__V_Amt = sales;
                ObjVou.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVou.Amount__V_Amt, "");
                ObjVou.AmountSign__V_Sign = "D";


                Insert_salesData(ObjVou, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing, DBName);
                // ------End---------
            }
            catch (Exception Ex)
            {

                // Uses the same log text as the other two methods before raising the error again.
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + Ex.Message);
                throw;

            }


        }
    }
}
