/*
 * Posts invoice amounts into the voucher ledger by filling one Voucher from a BaseInvoice, saving
 * it through ObjAmiDL, then reusing the same Voucher object for each later line with its amount,
 * sign, account and serial number changed. The agency commission path writes a supplier debit,
 * hands a sales line to Insert_salesData_Agency and, when Charges05 is positive, adds a TDS debit
 * via Insert_TDSData_Agency. The sales-return path credits the customer or cash account, may split
 * out two tax lines and a round-off line, and passes the remainder to Insert_salesData. Account
 * balances are refreshed through UpdateOP after saves, and each method logs and rethrows failures.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ClassLibrary1;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// strType becomes the voucher prefix, while the invoice's ID, machine, record, user and
        /// year fields are copied so the voucher rows can be tied back to the invoice.
        /// </summary>
        public void Save_InvoiceToVoucher_ForAgentComm_Agency(ref BaseInvoice ObjInvoice, string SaveFlag,   string strType )
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                Voucher objV = new Voucher();

                objV.ID__V_Id = ObjInvoice.Id__IM_Id;
                objV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objV.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
                objV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objV.Year__V_Year = ObjInvoice.Year__IM_Year;               

                // The "IC" entry type and "Comm" voucher type mark these rows as commission
                // entries, apart from the "SR" and "SalesR" values used by the sales-return path
                // below.
                objV.EntryType__V_EntryType = "IC"; 
                objV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;



               
                // The first line debits the supplier for the bill amount alone, as serial number
                // 1. Later lines reuse this object, so every field set here carries over unless it
                // is overwritten.
                objV.AccountId__V_AccId = (long)ObjInvoice.SuppId__IM_SuppId;
              
                objV.Amount__V_Amt =(double)ObjInvoice.BillAmt__IM_BillAmt;
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
              
                objV.AmountSign__V_Sign = "D";
                
                objV.SerialNumber__V_SrNo = 1;
                objV.RefNo__V_RefNo =  ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objV.RefType__V_RefType = ObjInvoice.Type__IM_Type;

          
                objV.VoucherType__V_Type = "Comm";
                objV.Prefix__V_Prefix = strType;
                objV.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
               
                objV.VchNo__V_VchNo =  ObjInvoice.InvNo__IM_InvNo;
                objV.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
               
                objV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;


                // This save is marked "New" with an empty where condition. The helper methods
                // reset SaveFlag to "New" but keep whatever WhereCondition the object already
                // holds.
                objV.SaveFlag = "New";
                objV.WhereCondition = "";

                AmiData objAmi = new AmiData();
                objAmi = objV;
                ObjAmiDL.Save(objAmi);


                // After the supplier entry is saved, the amount is raised to bill plus Charges05
                // for the sales line. For example, a bill of 1000 with 50 charges gives 1050, and
                // the amount in words is rebuilt to match.
                objV.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");

               
                // Refreshes balances for the supplier account. It must run before the account ID
                // on objV is replaced by the sales and TDS steps.
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                // The voucher arrives with its sign still "D" and the sales account passed
                // separately. Any field this call changes on objV is still set when the TDS step
                // runs.
                Insert_salesData_Agency(objV, ObjInvoice.SalesAccId__IM_SalesAccId);

                // A zero or negative Charges05 skips the TDS line. A positive value is posted on
                // its own, such as 50 in the example above.
                if (ObjInvoice.Charges05Amt__IM_Charges05Amt > 0)
                {
                    objV.Amount__V_Amt = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                    objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    this.Insert_TDSData_Agency(objV,ObjInvoice.TDSAccId);
                }


            }
            catch (Exception ex)
            {
                // Errors are logged, then rethrown for the caller to show. Entries saved before
                // the failure stay in place, and the caller is told the posting is incomplete.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                            ex.Message + " Source : " + ex.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }


        /// <summary>
        /// Writes the counter line for a voucher the caller has already filled. The sign is
        /// flipped, so "C" becomes "D" and "D", blank or any other value becomes "C". The line then
        /// goes to TDSAccID as serial number 2, and that account's balances are refreshed. Amount,
        /// date and reference fields are kept from the caller's object.
        /// </summary>
        public  void Insert_TDSData(Voucher objV,long TDSAccID)
        {
            try
            {
               
                    AmiData ObjAmi = new AmiData();
                    objV.SaveFlag = "New";
                    if (objV.AmountSign__V_Sign == "C")
                    {
                        objV.AmountSign__V_Sign = "D";
                    }
                    else
                    {
                        objV.AmountSign__V_Sign = "C";
                    }                          

                    objV.SerialNumber__V_SrNo = 2;
                    objV.AccountId__V_AccId = TDSAccID;
                    ObjAmi = objV;                

                    ObjAmiDL.Save(ObjAmi);

                    // The balance refresh runs only after the save returns. If Save throws, the
                    // catch logs and rethrows before this line is reached.
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);             

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                            ex.Message + " Source : " + ex.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Works like Insert_TDSData, except the sign is always forced to "D" rather than flipped,
        /// which matches the agency path where Charges05 is debited to the TDS account.
        /// </summary>
        public void Insert_TDSData_Agency(Voucher objV, long TDSAccID)
        {
            try
            {

                AmiData ObjAmi = new AmiData();
                objV.SaveFlag = "New";
                objV.AmountSign__V_Sign = "D";

               
                objV.SerialNumber__V_SrNo = 2;
                objV.AccountId__V_AccId = TDSAccID;
                ObjAmi = objV;

                ObjAmiDL.Save(ObjAmi);

                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                            ex.Message + " Source : " + ex.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Records a sales return. The first line credits the buyer's account for the full bill,
        /// then tax and round-off lines follow, and the sales line with serial number 9 takes what
        /// is left. blnUpdateClosing decides whether the first account is refreshed here, and it is
        /// also passed on to Insert_salesData.
        /// </summary>
        public void Save_SalesReturnToVoucher(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher objV = new Voucher();

                objV.ID__V_Id = ObjInvoice.Id__IM_Id;
                objV.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                objV.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
                objV.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                objV.Year__V_Year = ObjInvoice.Year__IM_Year;
                objV.EntryType__V_EntryType = "SR";
                objV.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;



                // Only the exact text "Credit" picks the customer account. Any other value,
                // including null or different casing, posts to the global cash account.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    objV.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    objV.AccountId__V_AccId = oGlobal.cashAcc; 
                }
                objV.Amount__V_Amt = (double)ObjInvoice.BillAmt__IM_BillAmt;
                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                objV.AmountSign__V_Sign = "C";
                objV.SerialNumber__V_SrNo = 1;
                objV.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objV.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                objV.VoucherType__V_Type  = "SalesR"; 
                 objV.Prefix__V_Prefix  = ObjInvoice.Prefix__IM_Prefix ;
                 objV.Suffix__V_Suffix  = ObjInvoice.Suffix__IM_Suffix;
                objV.VchNo__V_VchNo  = ObjInvoice.InvNo__IM_InvNo ;
                objV.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                objV.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;


                objV.SaveFlag = "New";
                objV.WhereCondition = "";

                AmiData objAmi = new AmiData();
                objAmi = objV;
                ObjAmiDL.Save(objAmi);


                if (blnUpdateClosing == true)
                {
                    ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }

                // BillAfrTaxAmt starts at the full bill and loses each tax and round-off amount
                // posted, which leaves the net sales value.
                double BillAfrTaxAmt =(double)ObjInvoice.BillAmt__IM_BillAmt;
                // The company INI key "TrasferTax" in section "Common" defaults to "T" when it is
                // absent. Any other value skips the split, so the sales line gets the whole bill.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "Common", "TrasferTax", "T") == "T")
                {
                    // Tax lines are split out only if at least one tax account ID is positive.
                    // Each tax amount is then posted only when it is itself positive.
                    if (ObjInvoice.Tax1AccId__IM_Tax1AccId > 0 || ObjInvoice.Tax2AccId__IM_Tax2AccId > 0)
                    {
                        if (ObjInvoice.Tax06Amt__IM_Tax06Amt > 0)
                        {

                            objV.Amount__V_Amt = ObjInvoice.Tax06Amt__IM_Tax06Amt;
                            objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                            objV.AmountSign__V_Sign = "D";

                            // Tax06 goes to the first tax account as serial 2, and Tax07 goes to
                            // the second tax account as serial 3.
                            objV.AccountId__V_AccId = (long)ObjInvoice.Tax1AccId__IM_Tax1AccId;
                            objV.SerialNumber__V_SrNo = 2;

                            Insert_VatData(objV);


                            BillAfrTaxAmt = BillAfrTaxAmt - ObjInvoice.Tax06Amt__IM_Tax06Amt;
                        }

                        if (ObjInvoice.Tax07Amt__IM_Tax07Amt > 0)
                        {

                            objV.Amount__V_Amt = ObjInvoice.Tax07Amt__IM_Tax07Amt;
                            objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                            objV.AmountSign__V_Sign = "D";

                            objV.AccountId__V_AccId = (long)ObjInvoice.Tax2AccId__IM_Tax2AccId;
                            objV.SerialNumber__V_SrNo = 3;

                            Insert_VatData(objV);


                            BillAfrTaxAmt = BillAfrTaxAmt - ObjInvoice.Tax07Amt__IM_Tax07Amt;
                        }

                        // A positive round-off is debited as it stands. A negative one is made
                        // positive and credited, so the posted amount stays non-negative and the
                        // sign carries the direction.
                        if (ObjInvoice.RoundOff__IM_RndOff != 0)
                        {
                            if (ObjInvoice.RoundOff__IM_RndOff > 0)
                            {
                                objV.Amount__V_Amt = ObjInvoice.RoundOff__IM_RndOff;
                                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                                objV.AmountSign__V_Sign = "D";
                            }
                            else
                            {
                                objV.Amount__V_Amt = ObjInvoice.RoundOff__IM_RndOff * -1;
                                objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                                objV.AmountSign__V_Sign = "C";
                            }


                            objV.AccountId__V_AccId = oGlobal.RoundOffSales;
                            objV.SerialNumber__V_SrNo = 8;

                            Insert_VatData(objV);


                            // The signed round-off is subtracted, so a negative value adds back. A
                            // bill of 1180 with taxes of 90 and 90 and a round-off of 0.40 leaves
                            // 999.60, while a round-off of -0.30 leaves 1000.30.
                            BillAfrTaxAmt = BillAfrTaxAmt - ObjInvoice.RoundOff__IM_RndOff;
                        }
                        // This runs only inside the tax block. Otherwise the amount still holds
                        // BillAmt from the first line.
                        objV.Amount__V_Amt = BillAfrTaxAmt;
                        objV.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objV.Amount__V_Amt, "");
                    }
                }

                // The sign is reset to "C" because the tax and round-off steps may have left it as
                // "D".
                objV.AmountSign__V_Sign = "C";
                // Serial 9 comes after serials 2, 3 and 8 used above.
                this.Insert_salesData(objV, (long)ObjInvoice.SalesAccId__IM_SalesAccId,9,blnUpdateClosing);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                            ex.Message + " Source : " + ex.Source;

                // This method shows the message box before logging, so the log write waits until
                // the box is closed. The exception is then rethrown.
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }

        }
    }
}
