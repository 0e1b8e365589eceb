/*
 * Copies a purchase invoice into the ledger, reference, stock and invoice tables through the
 * shared ObjAmiDL writer, using the class-level connection cn, objCmp, oGlobal and the InvoiceId
 * field. Save is the entry point: it writes the header, then the item lines that carry the
 * header's id, then calls reference, voucher, stock and stock-reference helpers as INI settings
 * and invoice fields dictate. The other three methods post a return, each from the same invoice.
 * The voucher method posts a reverse-charge voucher set, the reference method one open reference
 * row, and the stock method one minus-quantity stock row per stocked line. Every method catches
 * all exceptions, shows them in a message box and writes them to the exception log, so rows saved
 * before a failure stay in place. Save reports a caught failure by returning 0; the other methods
 * return nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using LorraTor;
using System.Data.SqlClient;
using ABM6_Voucher;
using Weldano;
using MySql.Data.MySqlClient;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Save or update PurchaseReturn Unregistered Data in voucher
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <param name="SaveFlag"></param>
        public void Save_PurchaseReturnToVoucher_UnRegistered(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                // A single Voucher object is reused for every posted line. The header fields set
                // in this block stay in place, and each later step only changes the sign, the
                // amount and the amount in words before the next insert.
                Voucher ObjVoucher = new Voucher();

                ObjVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVoucher.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
                ObjVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;
                ObjVoucher.EntryType__V_EntryType = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // Only the exact text "Credit" posts to the party account held in CustomerId. Any
                // other value, including null, posts to the global cash account.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    ObjVoucher.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    ObjVoucher.AccountId__V_AccId = oGlobal.cashAcc;
                }
                // The header amount is RefAmt, falling back to BillAmt only when RefAmt is exactly
                // zero. For example, RefAmt 0 and BillAmt 1180 gives 1180, while RefAmt 1000 and
                // BillAmt 1180 gives 1000.
                ObjVoucher.Amount__V_Amt = ObjInvoice.RefAmt__IM_RefAmt;
                if (ObjInvoice.RefAmt__IM_RefAmt == 0)
                {
                    ObjVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                }
                // The amount in words is rebuilt each time the amount changes, so the saved text
                // matches the saved figure.
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                // The first row is a debit with serial number 1. It is the only row here saved
                // directly through ObjAmiDL, and every later row goes through Insert_salesData.
                ObjVoucher.AmountSign__V_Sign = "D";
                ObjVoucher.SerialNumber__V_SrNo = 1;
                ObjVoucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                ObjVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                // The voucher type is "PurchaseR" unless the invoice prefix is "JR", in which case
                // it is "JobworkR". The prefix also becomes the entry type and the prefix of every
                // row.
                ObjVoucher.VoucherType__V_Type = "PurchaseR";

                if (ObjInvoice.Prefix__IM_Prefix == "JR")
                {
                    ObjVoucher.VoucherType__V_Type = "JobworkR";
                }

                // The voucher is always inserted as new with no where clause, whatever SaveFlag
                // the caller passes in.
                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";
                AmiData objData = new AmiData();
                objData = ObjVoucher;
                ObjAmiDL.Save(objData);

                // When asked, the opening and closing balances of the header account are
                // recomputed right after the header row is saved, before the round-off, sales and
                // tax rows are posted.
                if (blnUpdateClosing)
                {
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
                //here sales data
                double dblAmt = ObjVoucher.Amount__V_Amt;
                double dblRndOff = 0;
                dblRndOff = 0;
                // RoundOff is written back into the caller's invoice as GTaxable minus the header
                // amount. For example, GTaxable 1000.60 and amount 1000 gives 0.60, which is
                // posted as a credit of 0.60. GTaxable 999.70 gives -0.30, which is posted as a
                // debit of 0.30.
                ObjInvoice.RoundOff__IM_RndOff = ObjInvoice.GTaxable__IM_GTaxable - (dblAmt);
                // A round-off row is posted only when the difference is nonzero and a round-off
                // account is set. Only in that case does the sales row below use GTaxable;
                // otherwise it keeps the header amount.
                if (ObjInvoice.RoundOff__IM_RndOff != 0 && ObjInvoice.RndOffAccId__IM_RndOffAccId > 0)
                {
                    dblRndOff = ObjInvoice.RoundOff__IM_RndOff;
                    dblAmt = ObjInvoice.GTaxable__IM_GTaxable;
                    if (dblRndOff < 0)
                    {
                        ObjVoucher.AmountSign__V_Sign = "D";
                        dblRndOff = dblRndOff * -1;
                    }
                    else
                        ObjVoucher.AmountSign__V_Sign = "C";
                    ObjVoucher.Amount__V_Amt = dblRndOff;
                    ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                    Insert_salesData(ObjVoucher, ObjInvoice.RndOffAccId__IM_RndOffAccId, 8, blnUpdateClosing);
                }

                // The sales row is a debit of the amount, or a credit of its absolute value when
                // the amount is negative. It is posted to SalesAccId without checking that the id
                // is set.
                ObjVoucher.AmountSign__V_Sign = "D";
                if (dblAmt < 0)
                {
                    ObjVoucher.AmountSign__V_Sign = "C";
                    dblAmt = dblAmt * -1;
                }
                ObjVoucher.Amount__V_Amt = dblAmt;
                ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                Insert_salesData(ObjVoucher, (long)ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);

                //tax
                if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)//gst
                {
                    // The cess and three GST amounts are handled alike. dblAmt is cleared first so
                    // a skipped tax carries no amount over from the previous step. Each tax posts
                    // only when its amount is nonzero and its tax account id is positive.
                    dblAmt = 0;
                    if (ObjInvoice.GCGST__IM_GCGST != 0 && ObjInvoice.Tax08AccId__IM_Tax08AccId > 0)
                    {
                        // A positive tax is a debit and a negative one is a credit of its absolute
                        // value. For example, GCGST -90 posts a credit of 90 to the tax account,
                        // and the offsetting row then posts a debit of 90.
                        dblAmt = ObjInvoice.GCGST__IM_GCGST;
                        if (dblAmt < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                            dblAmt = dblAmt * -1;
                        }
                        else
                            ObjVoucher.AmountSign__V_Sign = "D";
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax08AccId__IM_Tax08AccId, 5, blnUpdateClosing);

                        // The offsetting reverse-charge line takes the side opposite the tax line
                        // just posted, judged from the sign of the invoice's tax amount.
                        ObjVoucher.AmountSign__V_Sign = "C";
                        if (ObjInvoice.GCGST__IM_GCGST < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                        }
                        // dblAmt is already the absolute value here. The amount in words is not
                        // rebuilt, but it still holds the text made for this same amount just
                        // above.
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        // The offsetting account comes from oGlobal and is used without a check
                        // that it is set.
                        Insert_salesData(ObjVoucher, oGlobal.CGSTAccRC_P, 15, blnUpdateClosing);//15 for cgst return p
                    }


                    dblAmt = 0;
                    if (ObjInvoice.GSGST__IM_GSGST != 0 && ObjInvoice.Tax09AccId__IM_Tax09AccId > 0)
                    {
                        // Same sign rule as CGST: a positive SGST is a debit to Tax09AccId, and
                        // the offsetting row goes to the global SGST account on the opposite side.
                        dblAmt = ObjInvoice.GSGST__IM_GSGST;
                        if (dblAmt < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                            dblAmt = dblAmt * -1;
                        }
                        else
                            ObjVoucher.AmountSign__V_Sign = "D";
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax09AccId__IM_Tax09AccId, 6, blnUpdateClosing);

                        ObjVoucher.AmountSign__V_Sign = "C";
                        if (ObjInvoice.GSGST__IM_GSGST < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                        }
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        Insert_salesData(ObjVoucher, oGlobal.SGSTAccRC_P, 16, blnUpdateClosing);//16 for sgst return p
                    }

                    dblAmt = 0;
                    if (ObjInvoice.GIGST__IM_GIGST != 0 && ObjInvoice.Tax10AccId__IM_Tax10AccId > 0)
                    {
                        // Same sign rule as CGST: a positive IGST is a debit to Tax10AccId, and
                        // the offsetting row goes to the global IGST account on the opposite side.
                        dblAmt = ObjInvoice.GIGST__IM_GIGST;
                        if (dblAmt < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                            dblAmt = dblAmt * -1;
                        }
                        else
                            ObjVoucher.AmountSign__V_Sign = "D";
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax10AccId__IM_Tax10AccId, 7, blnUpdateClosing);

                        ObjVoucher.AmountSign__V_Sign = "C";
                        if (ObjInvoice.GIGST__IM_GIGST < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                        }
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        Insert_salesData(ObjVoucher, oGlobal.IGSTAccRC_P, 17, blnUpdateClosing);//17 for igst return p
                    }

                    dblAmt = 0;
                    if (ObjInvoice.CessAmt__IM_CessAmt != 0 && ObjInvoice.Tax07AccId__IM_Tax07AccId > 0)
                    {
                        // Cess follows the same pattern, with its tax row on Tax07AccId and its
                        // offsetting row on the global cess account.
                        dblAmt = ObjInvoice.CessAmt__IM_CessAmt;
                        if (dblAmt < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "C";
                            dblAmt = dblAmt * -1;
                        }
                        else
                            ObjVoucher.AmountSign__V_Sign = "D";
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        ObjVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                        Insert_salesData(ObjVoucher, ObjInvoice.Tax07AccId__IM_Tax07AccId, 88, blnUpdateClosing);

                        ObjVoucher.AmountSign__V_Sign = "C";
                        if (ObjInvoice.CessAmt__IM_CessAmt < 0)
                        {
                            ObjVoucher.AmountSign__V_Sign = "D";
                        }
                        ObjVoucher.Amount__V_Amt = dblAmt;
                        Insert_salesData(ObjVoucher, oGlobal.CESSAccRC_P, 17, blnUpdateClosing);
                    }
                }

            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <class> ~ <method>() : <message> Source :
                // <source>". The exception is not rethrown, so rows already inserted stay and the
                // caller cannot tell that the method failed.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Save or update Purchase Return Data in reference
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <param name="SaveFlag"></param>
        public void Save_PurchaseReturnToreference(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The reference row is built from the invoice header and saved as a single new
                // row, with no update path, whatever SaveFlag says.
                ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(objCmp, oGlobal);
                ObjreferenceM.Id__R_Id = ObjInvoice.Id__IM_Id;
                ObjreferenceM.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjreferenceM.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjreferenceM.Year__R_Year = ObjInvoice.Year__IM_Year;
                ObjreferenceM.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjreferenceM.Type__R_Type = ObjInvoice.Prefix__IM_Prefix;
                // RefId 0 with RefType "Z", together with Clear and ManualClear set to "F", saves
                // the entry as an uncleared item.
                ObjreferenceM.RefId__R_RefId = 0;
                ObjreferenceM.RefType__R_RefType = "Z";
                ObjreferenceM.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjreferenceM.Date__R_Date = ObjInvoice.Date__IM_Date;
                // Unlike the voucher method, this always uses the CustomerId account and the full
                // BillAmt, whatever RefAmt or the cash/credit setting holds. The amount is saved
                // with sign 'D'.
                ObjreferenceM.AccId__R_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                ObjreferenceM.Amount__R_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                ObjreferenceM.Sign__R_Sign = 'D';
                ObjreferenceM.Clear__R_Clear = "F";
                ObjreferenceM.ManualClear__R_ManualClear = "F";
                ObjreferenceM.AgentId__R_AgentId = (long)ObjInvoice.AgentId__IM_AgentId;
                ObjreferenceM.SaveFlag = "New";
                ObjreferenceM.WhereCondition = "";
                AmiData objData = new AmiData();
                objData = ObjreferenceM;
                ObjAmiDL.Save(objData);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


        /// <summary>
        /// Save or update Purchase Return data in StockMaster
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <param name="SaveFlag"></param>
        public void Save_PurchaseReturnToStockMaster(ref ABM6_Invoice.Defination.Purchase ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // A new StockMaster is built for each line inside the loop, so no value from one
                // line leaks into the next.
                ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);

                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    // Lines flagged "N" are skipped entirely and produce no stock row.
                    if (ObjInvoice.InvoiceItemDetail[i].StockFlag__IT_StockFlag == "N")
                    {

                    }
                    else
                    {
                        ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                        ObjStockMaster.Id__S_Id = ObjInvoice.Id__IM_Id;
                        ObjStockMaster.MacId__S_MacId = ObjInvoice.MacId__IM_MacId;
                        ObjStockMaster.RecId__S_RecId = ObjInvoice.RecordId__IM_RecId;
                        ObjStockMaster.Date__S_Date = ObjInvoice.Date__IM_Date;
                        ObjStockMaster.Year__S_Year = ObjInvoice.Year__IM_Year;
                        ObjStockMaster.EntryNo__S_EntryNo = "";
                        ObjStockMaster.Remarks__S_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                        ObjStockMaster.AccId__S_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                        // Every row has the quantity sign '-'. The voucher type is "PR", or "JR"
                        // for the "JR" prefix, and the bill number is the invoice number as text.
                        ObjStockMaster.QtySign__S_QtySign = '-';
                        ObjStockMaster.BillNo__S_BillNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                        ObjStockMaster.VoucherType__S_VoucherType = "PR";
                        if (ObjInvoice.Prefix__IM_Prefix == "JR")
                        {
                            ObjStockMaster.VoucherType__S_VoucherType = "JR";
                        }
                        ObjStockMaster.SrNo__S_SrNo = int.Parse(ObjInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                        ObjStockMaster.ItemId__S_ItemId = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                        ObjStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                        ObjStockMaster.Rate__S_Rate = double.Parse(ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                        // The quantity is StockQty when it is positive. Otherwise it is Pcs for
                        // rate type "P" and Mtrs for any other rate type. For example, StockQty 0,
                        // rate type "P" and Pcs 12 gives 12; the same line with rate type "M" and
                        // Mtrs 35.5 gives 35.5.
                        if (ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                        {
                            ObjStockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                        }
                        else
                        {
                            if (ObjInvoice.InvoiceItemDetail[i].RateType__IT_RateType == "P")
                            {
                                ObjStockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                            }
                            else
                            {
                                ObjStockMaster.Qty__S_Qty = double.Parse(ObjInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                            }
                        }
                        // Fields whose source value is null are not assigned. A fresh
                        // StockMaster is taken for every line, so such a field keeps its default.
                        if (ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                        {
                            ObjStockMaster.Category__S_Category = ObjInvoice.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();
                        }
                        if (ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2 != null)
                        {
                            ObjStockMaster.Godown__S_Godown = ObjInvoice.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString();
                        }
                        if (ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3 != null)
                        {
                            ObjStockMaster.RollNo__S_RollNo = ObjInvoice.InvoiceItemDetail[i].Desc3__IT_Desc3.ToString();
                        }
                        if (ObjInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3 != null)
                        {
                            // Extra1 takes Remark3, and falls back to Remark1 only when Remark3 is
                            // null. An empty but non-null Remark3 still wins.
                            ObjStockMaster.Extra1__S_Extra1 = ObjInvoice.InvoiceItemDetail[i].Remark3__IT_Remark3.ToString();
                        }
                        else if (ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                        {
                            ObjStockMaster.Extra1__S_Extra1 = ObjInvoice.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();
                        }
                        // The size-wise quantities and the colour fields are copied as they stand,
                        // with no null check.
                        ObjStockMaster.XS__S_XS = ObjInvoice.InvoiceItemDetail[i].XS__IT_XS;
                        ObjStockMaster.S__S_S = ObjInvoice.InvoiceItemDetail[i].S__IT_S;
                        ObjStockMaster.M__S_M = ObjInvoice.InvoiceItemDetail[i].M__IT_M;
                        ObjStockMaster.L__S_L = ObjInvoice.InvoiceItemDetail[i].L__IT_L;
                        ObjStockMaster.XL__S_XL = ObjInvoice.InvoiceItemDetail[i].XL__IT_XL;
                        ObjStockMaster.TwoXL__S_2XL = ObjInvoice.InvoiceItemDetail[i].TwoXL__IT_2XL;
                        ObjStockMaster.ThreeXL__S_3XL = ObjInvoice.InvoiceItemDetail[i].ThreeXL__IT_3XL;
                        ObjStockMaster.FourXL__S_4XL = ObjInvoice.InvoiceItemDetail[i].FourXL__IT_4XL;
                        ObjStockMaster.FiveXL__S_5XL = ObjInvoice.InvoiceItemDetail[i].FiveXL__IT_5XL;
                        ObjStockMaster.SixXL__S_6XL = ObjInvoice.InvoiceItemDetail[i].SixXL__IT_6XL;
                        ObjStockMaster.SevenXL__S_7XL = ObjInvoice.InvoiceItemDetail[i].SevenXL__IT_7XL;
                        ObjStockMaster.EightXL__S_8XL = ObjInvoice.InvoiceItemDetail[i].EightXL__IT_8XL;
                        ObjStockMaster.NineXL__S_9XL = ObjInvoice.InvoiceItemDetail[i].NineXL__IT_9XL;
                        ObjStockMaster.TenXL__S_10XL = ObjInvoice.InvoiceItemDetail[i].TenXL__IT_10XL;
                        ObjStockMaster.Color__S_Color = ObjInvoice.InvoiceItemDetail[i].Color__IT_Color;
                        ObjStockMaster.ColorIds__S_ColorIds = ObjInvoice.InvoiceItemDetail[i].ColorIds__IT_ColorIds;
                        ObjStockMaster.SaveFlag = "New";
                        ObjStockMaster.WhereCondition = "";
                        // A missing or empty Extra2 is set to "T" on the caller's invoice line
                        // itself. As a result, only lines explicitly marked with some other value
                        // are left out of stock.
                        if (ObjInvoice.InvoiceItemDetail[i].Extra2__IT_Extra2 == null || ObjInvoice.InvoiceItemDetail[i].Extra2__IT_Extra2 == "")
                            ObjInvoice.InvoiceItemDetail[i].Extra2__IT_Extra2 = "T";
                        if (ObjInvoice.InvoiceItemDetail[i].Extra2__IT_Extra2 == "T")
                        {
                            // Lines in the GST charges group are never written to stock, even when
                            // they are flagged for it.
                            if (ObjInvoice.InvoiceItemDetail[i].GroupNo != oGlobal.GSTChargesGroup)
                            {
                                AmiData objData = new AmiData();
                                objData = ObjStockMaster;
                                ObjAmiDL.Save(objData);
                            }
                        }
                    }

                }
                // The adapter below reads through cn, which is opened again after the loop of
                // saves.
                cn = objCmp.ConnectForReader(0);
                // Grouping by item gives each item id on the invoice exactly once. The list comes
                // from the saved purchase lines, so it includes items whose lines were skipped
                // above.
                string strsql = " select IT_ItemId from purchase_transaction where IT_Id = " + ObjInvoice.Id__IM_Id + " group by IT_ItemId";
                DataTable dtItemId = new DataTable();
                MySqlDataAdapter adpItem = new MySqlDataAdapter(strsql, cn);
                adpItem.Fill(dtItemId);
                for (int i = 0; i < dtItemId.Rows.Count; i++)
                {
                    long lngItemId = long.Parse(dtItemId.Rows[i]["IT_ItemId"].ToString());
                    // Opening and closing stock are recomputed per item only after all of this
                    // invoice's stock rows are written, so each total includes them.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(lngItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Save or update Purchase Data
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <returns></returns>
        public Int64 Save(BaseInvoice ObjInvoice)
        {
            try
            {
                // ItemIdList gathers, from every saved line, the item id, purchase rate and tax
                // percentages. The optional rate-update steps after the line loop use this list.
                AmiData objData = new AmiData();
                List<ABM6_Item.Item> ItemIdList = new List<ABM6_Item.Item>();
                Int64 result = 0;
                    // Any SaveFlag other than "New" or "Edit" saves nothing; result stays 0, the
                    // challan step is skipped, and 0 is returned.
                    if (ObjInvoice.SaveFlag == "New")
                    {
                        ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                        // The record id must be drawn before the invoice id, because GetId takes
                        // it as input. The id is kept in the InvoiceId field and copied onto the
                        // header and onto every line.
                        ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                        InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                        ObjInvoice.Id__IM_Id = InvoiceId;
                        ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        objData = ObjInvoice;
                        // The code treats a return of 1 from ObjAmiDL.Save as success. On success,
                        // result is replaced by the new invoice id; any other value is passed
                        // straight back to the caller.
                        result = ObjAmiDL.Save(objData);
                    if (result == 1)
                    {
                        result = Convert.ToInt64(InvoiceId);
                        // Transport details are updated per party as soon as the header is saved.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return result;
                    }
                        if (result > 0)
                        {
                            ABM6_Invoice.Defination.Purchase objPurch = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            // Each line is stamped with the new header id and saved as new. The
                            // first failed line save returns that value at once, leaving the
                            // header and the earlier lines saved.
                            for (int i = 0; i < objPurch.InvoiceItemDetail.Count; i++)
                            {
                                objPurch.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                objPurch.InvoiceItemDetail[i].SaveFlag = "New";
                                ABM6_Item.Item objItem = new ABM6_Item.Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(objPurch.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                objItem.PurchaseRate1__IM_PRate1 = objPurch.InvoiceItemDetail[i].Rate__IT_Rate;
                                objItem.Vat__IM_Vat = objPurch.InvoiceItemDetail[i].VatPer__IT_VatPer;
                                objItem.AddTax__IM_AddTax = objPurch.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                                ItemIdList.Add(objItem);
                                objData = objPurch.InvoiceItemDetail[i];
                                result = ObjAmiDL.Save(objData);

                                if (result == 1)
                                {
                                    result = Convert.ToInt64(InvoiceId);
                                }
                                else
                                {
                                    return result;
                                }
                            }
                        }
                        // The UpdateItemRateList setting defaults to "F", so the rate-list update
                        // runs only when the company INI sets it to "T".
                        String strMultiRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                       , "UpdateItemRateList", "F");
                        if (strMultiRate == "T")
                        {
                            Update_CustomerWise_Item_Rate(ref ItemIdList, ObjInvoice);
                        }

                        // The UpdateItemRate setting also defaults to "F", so each item's rate is
                        // updated only when the INI enables it.
                        String strIniRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                        , "UpdateItemRate", "F");
                        if (strIniRate == "T")
                        {
                            Update_Item_Rate(ref ItemIdList);
                        }
                        // A reference row is written for every payment mode except exactly "Cash".
                        // A TDS reference is added whenever Charges05AccId is set.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_PurchaseToreference(ref ObjInvoice, "New");
                        }
                        if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                        {
                            Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                        }
                        // Reverse charge "T" selects the voucher routine for unregistered
                        // suppliers; any other value selects the normal purchase voucher routine.
                        if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);
                        }
                        else
                        {
                            Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                        }

                        // Stock saving defaults to "T", so it runs unless the INI sets
                        // StockSaveFlag to something else.
                        String StrStockTransaction = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                        , "StockSaveFlag", "T");
                        // A bill made from challans moves no stock: its challans moved the goods.
                        if (StrStockTransaction.ToString() == "T" && string.IsNullOrEmpty(ObjInvoice.ChallanId__IM_ChallanIds))
                        {
                            ABM6_Invoice.Defination.Purchase objPurchaseData = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            Save_PurchaseToStockMaster(ref objPurchaseData, "New", true);
                        }

                        // The stock-reference setting is read under the key "SrockReferenceFlag"
                        // and defaults to "F", so it runs only when that key is "T".
                        String StrStockReference = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                        , "SrockReferenceFlag", "F");
                        if (StrStockReference.ToString() == "T")
                        {
                            Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                        }
                    }
                    else
                    {
                        if (ObjInvoice.SaveFlag == "Edit")
                        {
                            // Edit keeps the existing id and record id and saves the header again.
                            // It then rebuilds every dependent row from scratch rather than
                            // updating rows in place.
                            ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                            objData = ObjInvoice;
                            result = ObjAmiDL.Save(objData);

                            if (result == 1)
                            {
                                result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                Update_Transport_CustomerWise(ref ObjInvoice);
                            }
                            else
                            {
                                return result;
                            }
                            // The delete command runs on cn, so the connection is taken before the
                            // old lines are removed.
                            cn = objCmp.ConnectForReader(0);
                            if (result > 0)
                            {
                                // All saved lines of this invoice are deleted and each current
                                // line is inserted again as new. A line removed in the editor
                                // therefore disappears, and a failure partway through leaves only
                                // the lines saved so far.
                                String StrSql = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                                MySqlCommand cmd = new MySqlCommand(StrSql, cn);
                                cmd.ExecuteNonQuery();

                                ABM6_Invoice.Defination.Purchase objPurch = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                                for (int i = 0; i < objPurch.InvoiceItemDetail.Count; i++)
                                {
                                    objPurch.InvoiceItemDetail[i].SaveFlag = "New";
                                    objPurch.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                                    objItem.Id__IM_ItemId = Convert.ToInt64(objPurch.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                    objItem.PurchaseRate1__IM_PRate1 = objPurch.InvoiceItemDetail[i].Rate__IT_Rate;
                                    objItem.Vat__IM_Vat = objPurch.InvoiceItemDetail[i].VatPer__IT_VatPer;
                                    objItem.AddTax__IM_AddTax = objPurch.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                                    ItemIdList.Add(objItem);
                                    objData = objPurch.InvoiceItemDetail[i];
                                    result = ObjAmiDL.Save(objData);

                                    if (result == 1)
                                    {
                                        result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                    }
                                    else
                                    {
                                        return result;
                                    }
                                }

                            }
                            String strMultiRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                        , "UpdateItemRateList", "F");
                            if (strMultiRate == "T")
                            {
                                Update_CustomerWise_Item_Rate(ref ItemIdList, ObjInvoice);
                            }
                            String strIniRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                            , "UpdateItemRate", "F");
                            if (strIniRate == "T")
                            {
                                Update_Item_Rate(ref ItemIdList);
                            }
                            // Old reference and voucher rows under type "P" are removed before the
                            // new ones are posted. Without this, an edit would leave duplicate
                            // postings for the same invoice.
                            Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                            Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");
                            if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                            {
                                Save_PurchaseToreference(ref ObjInvoice, "New");
                            }
                            if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                            {
                                Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                            }
                            if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                            {
                                Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);
                            }
                            else
                            {
                                Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                            }

                            String StrStockTransaction = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                            , "StockSaveFlag", "T");
                            if (StrStockTransaction.ToString() == "T")
                            {
                                // Old stock rows are removed whenever stock saving is on. They are
                                // written again only for a bill with no challans, so an edited
                                // challan-based bill ends with no stock rows of its own.
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());

                                ABM6_Invoice.Defination.Purchase objPurchaseData = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                                if (string.IsNullOrEmpty(ObjInvoice.ChallanId__IM_ChallanIds))
                                    Save_PurchaseToStockMaster(ref objPurchaseData, "New", true);
                            }

                            String StrStockReference = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew"
                            , "SrockReferenceFlag", "F");
                            if (StrStockReference.ToString() == "T")
                            {
                                // The stock reference is deleted and rebuilt only when the
                                // stock-reference setting is "T"; otherwise the existing rows are
                                // left as they are.
                                Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());
                                Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                            }

                        }
                    }
                

                // Update from Challan

                if (result > 0 && ObjInvoice.ChallanId__IM_ChallanIds != null)
                {
                    // At this point result holds the invoice id. It is passed so the listed
                    // challans are marked against this bill, and this runs only when the id string
                    // is non-empty.
                    if (ObjInvoice.ChallanId__IM_ChallanIds.Length > 0)
                    {
                        UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, result, "");
                    }
                }
                return result;

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                    ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Any exception ends the save with 0, whatever was already written. Callers can
                // treat 0 the same as a failed save.
                return 0;
            }
        }
    }
}
