/*
 * Turns a commission invoice into voucher records by copying its header fields onto one voucher
 * object and saving it as a credit entry. That same object is then reused, with only its amount
 * and amount-in-words changed, to post a sales entry and possibly a tax-deducted entry through the
 * class's Insert_salesData and Insert_TDSData helpers. The steps run in a fixed order against the
 * shared connection, company and logging fields of InvoiceDL.
 */
using System;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        
        #region Tally Update

        /// <summary>
        /// Posts a commission invoice as one credit voucher, then a sales entry, then a
        /// tax-deducted entry only when Charges05 is positive. Errors are logged here and rethrown
        /// for the caller to show; entries already saved stay saved.
        /// </summary>
        public void Save_InvoiceToVoucher_ForAgentComm(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            try
            {

                // Sets the class-wide connection field cn before any save runs.
                cn = objCmp.ConnectForReader(0);
                ABM6_Voucher.Voucher objVoucher = new ABM6_Voucher.Voucher();

                objVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                objVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objVoucher.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                objVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;
                objVoucher.EntryType__V_EntryType = "P";
                objVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                objVoucher.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                objVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                objVoucher.AmountSign__V_Sign = "C";
                objVoucher.SerialNumber__V_SrNo = 1;
                objVoucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                objVoucher.VoucherType__V_Type = "Comm";
                objVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                objVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                objVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                objVoucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;

                objVoucher.SaveFlag = "New";
                objVoucher.WhereCondition = "";

                AmiData ObjV = new AmiData();
                ObjV = objVoucher;
                // Save takes an AmiData, so the voucher is passed through that type.
                ObjAmiDL.Save(ObjV);

                // Reuses the already saved object for the next entry, so the sales amount includes
                // the charge, e.g. bill 1000 plus Charges05 100 posts 1100.
                objVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");

                // Customer closing balances are refreshed only on request, after the credit
                // voucher exists and before the sales entry is written.
                if (blnUpdateClosing == true)
                {
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objVoucher.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                // The same blnUpdateClosing flag is forwarded so the sales side follows the
                // caller's choice.
                Insert_salesData(objVoucher, ObjInvoice.SalesAccId__IM_SalesAccId, 9, blnUpdateClosing);

                // A zero or negative charge skips this entry entirely.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt > 0)
                {
                    // The amount is reset to the charge alone, e.g. 100, for posting to the
                    // invoice's TDS account.
                    objVoucher.Amount__V_Amt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    objVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");
                    Insert_TDSData(objVoucher, ObjInvoice.TDSAccId);
                }

            }
            catch (Exception ex)
            {
                oGlobal.objLog.WriteExceptionLog("Err ~ InvoiceDL_Save_InvoiceToVoucher:" + ex.Message);
                // Plain throw keeps the original stack trace for the caller.
                throw;
            }
        }
        #endregion
    }
}
