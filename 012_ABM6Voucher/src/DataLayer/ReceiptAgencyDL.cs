/*
 * Posts agency receipts to a MySQL database and keeps the invoices they settle in step. Save turns
 * one Receipt into voucher rows that share one Id: a credit to the customer account, plus a debit
 * for the cash/bank account, the cash account and six further accounts. When editing, Save deletes
 * the old rows first, then writes the reference details through AmiDataDL. It then calls
 * Save_Reference_Master_Transaction, which fills the OldRefIds field with the invoices the receipt
 * settled before and rebuilds its reference rows, and after that
 * Update_NetAmountIn_invoice_master, which reads OldRefIds to recompute invoice totals, so that
 * order matters. Every method catches its own errors, shows and logs them, and returns 0 or false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;

using LorraTor;
using ABM6_reference;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        /// <summary>
        /// Supplies the database connections and the CurrentYear used to scope voucher numbers.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Reassigned from ConnectForReader(0) at the start of each query, so no method relies on a
        /// connection opened by another.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Supplies the machine id, the exception log and the account ids that decide which invoice
        /// column a transaction counts toward.
        /// </summary>
        LorraTor.ABM6_Global oGlobal;

        /// <summary>
        /// Holds the text of the most recent error, built in each catch block.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Allocates record ids and voucher Ids and writes each voucher row.
        /// </summary>
        VoucherDL oVDL;
        /// <summary>
        /// Saves reference masters, reference details and item details, all passed as AmiData.
        /// </summary>
        AmiDataDL ObjAmiDL;
        // Invoices the saved receipt settled before this save; their totals are rebuilt as well.
        List<long> OldRefIds = new List<long>();

        /// <summary>
        /// Both helper data layers are built with the same company and globals, so every write from
        /// this class goes to the same company database.
        /// </summary>
        public ReceiptAgencyDL(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            this.objCmp = ObjC;
            this.oGlobal = OG;
            oVDL = new VoucherDL(ObjC, OG);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Returns the next voucher number for the entry type in the current year. The result is
        /// the highest V_VchNo plus one, 1 when no voucher of that type exists yet, and 0 on error.
        /// For example, a stored maximum of 41 gives 42.
        /// </summary>
        public int GetVchNo(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int i = 0;
                string strQry;
                strQry = "select max(V_VchNo) from vouchers where V_EntryType=@Flag AND V_Year = @Year";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader dr = cmd.ExecuteReader();
                // An aggregate query always yields one row, so the real empty case is the NULL
                // that max() returns when no voucher matches.
                if (dr.HasRows == true)
                {
                    dr.Read();
                    if (dr[0] is DBNull)
                    {
                        i = 1;
                    }
                    else
                    {
                        // Parsing through ToString accepts whichever numeric type the provider
                        // returns for max().
                        i = int.Parse(dr.GetValue(0).ToString());
                        i = i + 1;
                    }
                }
                dr.Close();
                dr.Close();

                return i;
            }
            catch (Exception ex)
            {
                // The message names the class and method. It is shown to the user and written to
                // the exception log, and the caller only sees the 0 result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);                
                return 0;
            }
        }

        /// <summary>
        /// Returns true when no other voucher with V_Type 'Receipt' in the current year carries
        /// number InvNo. Excluding V_Id = Id lets a receipt being edited keep its own number, while
        /// an Id that matches no row checks against every receipt. On error it returns false, so
        /// the number is treated as taken.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQry;
                strQry = "select count(*) from vouchers where V_Type = 'Receipt' and V_VchNo = @InvNo and V_Year = @Year and V_Id != @Id";
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@InvNo", InvNo);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Id", Id);
                // ExecuteScalar of count(*) always gives a number, so the parse only fails if the
                // query itself fails, and that lands in the catch.
                int TrnsCnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (TrnsCnt == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Same uniqueness check as Validate_RcptNo, but it matches vouchers by V_EntryType 'RCPTD'
        /// instead of by V_Type.
        /// </summary>
        public bool Validate_RcptNoBRIBERIO(long InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQry;
                strQry = "select count(*) from vouchers where V_EntryType = 'RCPTD' and V_VchNo = @InvNo and V_Year = @Year and V_Id != @Id";
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@InvNo", InvNo);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@Id", Id);
                int TrnsCnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (TrnsCnt == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Writes one receipt as several voucher rows under one Id and returns that Id, or 0 on
        /// error. With "New", the machine id comes from the globals and a fresh record id and Id
        /// are allocated. With any other flag, the receipt's own machine id, record id and Id are
        /// reused. Each row is a clone of the receipt and sets its own serial number, account,
        /// amount, sign and amount in words.
        /// </summary>
        public long Save(Receipt oReceipt, string SaveFlag, List<referenceM> ObjreferenceMLst, List<referenceD> ObjRefDLst)
        {
            try
            {
                long Id, RId;
                int MachId = oReceipt.MacId__V_MacId;
                RId = oReceipt.RecordId__V_RecId;
                Id = oReceipt.ID__V_Id;

                // Only "New" allocates identifiers. "Edit" keeps the stored ones, so the
                // replacement rows reuse the same Id.
                if (SaveFlag == "New")
                {
                    MachId = oGlobal.MacId;
                    RId = oVDL.GetRecId(MachId, "RCPT");
                    // The voucher Id is obtained from VoucherDL.GetId using the record id that was
                    // just allocated.
                    Id = oVDL.GetId("G", Convert.ToInt64(RId));
                }

                // Serial 9 is the customer line. It is the only credit ('C') row, and all the
                // others are debits.
                Voucher objCustomer = oReceipt.Clone();
                objCustomer.ID__V_Id = Id;
                objCustomer.Year__V_Year = oReceipt.Year__V_Year;
                objCustomer.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objCustomer.EntryType__V_EntryType = "RCPT";
                objCustomer.MacId__V_MacId = MachId;
                objCustomer.RecordId__V_RecId = RId;
                objCustomer.SerialNumber__V_SrNo = 9;
                objCustomer.AccountId__V_AccId = oReceipt.CustomerAccountId;
                objCustomer.Amount__V_Amt = oReceipt.CustomerAmount;               
                objCustomer.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objCustomer.Amount__V_Amt, "");
                objCustomer.AmountSign__V_Sign = "C";
                objCustomer.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objCustomer.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // Obj2 to Obj7 carry Account2 to Account7 at serials 2 to 7, each with a debit
                // sign.
                Voucher Obj2 = oReceipt.Clone();
                Obj2.ID__V_Id = Id;
                Obj2.Year__V_Year = oReceipt.Year__V_Year;
                Obj2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj2.EntryType__V_EntryType = "RCPT";
                Obj2.MacId__V_MacId = MachId;
                Obj2.RecordId__V_RecId = RId;
                Obj2.SerialNumber__V_SrNo = 2;
                Obj2.AccountId__V_AccId = oReceipt.Account2Id;
                Obj2.Amount__V_Amt = oReceipt.Account2Amt;
                Obj2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj2.Amount__V_Amt, "");
                Obj2.AmountSign__V_Sign = "D";
                Obj2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher Obj3 = oReceipt.Clone();
                Obj3.ID__V_Id = Id;
                Obj3.Year__V_Year = oReceipt.Year__V_Year;
                Obj3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj3.EntryType__V_EntryType = "RCPT";
                Obj3.MacId__V_MacId = MachId;
                Obj3.RecordId__V_RecId = RId;
                Obj3.SerialNumber__V_SrNo = 3;
                Obj3.AccountId__V_AccId = oReceipt.Account3Id;
                Obj3.Amount__V_Amt = oReceipt.Account3Amt;              
                Obj3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj3.Amount__V_Amt, "");
                Obj3.AmountSign__V_Sign = "D";
                Obj3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher Obj4 = oReceipt.Clone();
                Obj4.ID__V_Id = Id;
                Obj4.Year__V_Year = oReceipt.Year__V_Year;
                Obj4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj4.EntryType__V_EntryType = "RCPT";
                Obj4.MacId__V_MacId = MachId;
                Obj4.RecordId__V_RecId = RId;
                Obj4.SerialNumber__V_SrNo = 4;
                Obj4.AccountId__V_AccId = oReceipt.Account4Id;
                Obj4.Amount__V_Amt = oReceipt.Account4Amt;              
                Obj4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj4.Amount__V_Amt, "");
                Obj4.AmountSign__V_Sign = "D";
                Obj4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher Obj5 = oReceipt.Clone();
                Obj5.ID__V_Id = Id;
                Obj5.Year__V_Year = oReceipt.Year__V_Year;
                Obj5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj5.EntryType__V_EntryType = "RCPT";
                Obj5.MacId__V_MacId = MachId;
                Obj5.RecordId__V_RecId = RId;
                Obj5.SerialNumber__V_SrNo = 5;
                Obj5.AccountId__V_AccId = oReceipt.Account5Id;
                Obj5.Amount__V_Amt = oReceipt.Account5Amt;
                Obj5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj5.Amount__V_Amt, "");
                Obj5.AmountSign__V_Sign = "D";
                Obj5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher Obj6 = oReceipt.Clone();
                Obj6.ID__V_Id = Id;
                Obj6.Year__V_Year = oReceipt.Year__V_Year;
                Obj6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj6.EntryType__V_EntryType = "RCPT";
                Obj6.MacId__V_MacId = MachId;
                Obj6.RecordId__V_RecId = RId;
                Obj6.SerialNumber__V_SrNo = 6;
                Obj6.AccountId__V_AccId = oReceipt.Account6Id;
                Obj6.Amount__V_Amt = oReceipt.Account6Amt;
                Obj6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj6.Amount__V_Amt, "");
                Obj6.AmountSign__V_Sign = "D";
                Obj6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher Obj7 = oReceipt.Clone();
                Obj7.ID__V_Id = Id;
                Obj7.Year__V_Year = oReceipt.Year__V_Year;
                Obj7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj7.EntryType__V_EntryType = "RCPT";
                Obj7.MacId__V_MacId = MachId;
                Obj7.RecordId__V_RecId = RId;
                Obj7.SerialNumber__V_SrNo = 7;
                Obj7.AccountId__V_AccId = oReceipt.Account7Id;
                Obj7.Amount__V_Amt = oReceipt.Account7Amt;
                Obj7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj7.Amount__V_Amt, "");
                Obj7.AmountSign__V_Sign = "D";
                Obj7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher Obj8 = oReceipt.Clone();
                Obj8.ID__V_Id = Id;
                Obj8.Year__V_Year = oReceipt.Year__V_Year;
                Obj8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj8.EntryType__V_EntryType = "RCPT";
                Obj8.MacId__V_MacId = MachId;
                Obj8.RecordId__V_RecId = RId;
                Obj8.SerialNumber__V_SrNo = 8;
                // Serial 8 carries the cash account and the cash amount.
                Obj8.AccountId__V_AccId = oReceipt.CashAccId;
                Obj8.Amount__V_Amt = oReceipt.CashAmt;
                Obj8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj8.Amount__V_Amt, "");
                Obj8.AmountSign__V_Sign = "D";
                Obj8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objCustomer .BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // Serial 1 carries the cash/bank account and amount.
                Voucher Obj9 = oReceipt.Clone();
                Obj9.ID__V_Id = Id;
                Obj9.Year__V_Year = oReceipt.Year__V_Year;
                Obj9.UserId__V_UserId = oReceipt.UserId__V_UserId;
                Obj9.EntryType__V_EntryType = "RCPT";
                Obj9.MacId__V_MacId = MachId;
                Obj9.RecordId__V_RecId = RId;
                Obj9.SerialNumber__V_SrNo = 1;
                Obj9.AccountId__V_AccId = oReceipt.CashBankAccountId;
                Obj9.Amount__V_Amt = oReceipt.CashBankAmount;
                Obj9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Obj9.Amount__V_Amt, "");
                Obj9.AmountSign__V_Sign = "D";
                Obj9.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                Obj9.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // An edit deletes every RCPT voucher row with the receipt's Id before reinserting.
                // A line whose amount has become zero therefore disappears rather than keeping its
                // old value.
                if (SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    string strQry = "Delete from vouchers where V_Id=@Id and V_EntryType='RCPT'";   
                    MySqlCommand cmd = new MySqlCommand(strQry, cn);
                    cmd.Parameters.AddWithValue("@Id", oReceipt.ID__V_Id);
                    cmd.ExecuteNonQuery();

                    // Old reference details are removed only when new ones are supplied. An edit
                    // with an empty detail list leaves the earlier detail rows in place.
                    if (ObjRefDLst.Count > 0)
                    {
                        strQry = "delete from reference_details where RD_Id = @Id And RD_Type = 'RCPT'";
                        MySqlCommand cmdcmpd = new MySqlCommand(strQry, cn);
                        cmdcmpd.Parameters.AddWithValue("@Id", oReceipt.ID__V_Id);
                        cmdcmpd.ExecuteNonQuery();
                    }
                }
                              
                // Every row is inserted with "New" because an edit has already deleted the
                // previous rows. The customer line is written even when its amount is zero.
                oVDL.Save(objCustomer, "New");

                // Lines with a zero amount are skipped. Only exact zero is tested, so a negative
                // amount is still written.
                if (Obj9.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj9, "New");
                }

                if (Obj8.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj8, "New");
                }

                if (Obj2.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj2, "New");
                }

                if (Obj3.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj3, "New");
                }

                if (Obj4.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj4, "New");
                }

                if (Obj5.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj5, "New");
                }

                if (Obj6.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj6, "New");
                }

                if (Obj7.Amount__V_Amt != 0)
                {
                    oVDL.Save(Obj7, "New");
                }

                // Save in main data based on account based, for Customer  

                if (ObjRefDLst.Count > 0)
                {
                    referenceD refD = new referenceD(objCmp, oGlobal);
                    for (int i = 0; i < ObjRefDLst.Count; i++)
                    {
                        AmiData objtvmD = new AmiData();

                        // Each detail row is tied to the customer account and to Id. On a new
                        // receipt, that makes the rows pick up the Id allocated above.
                        ObjRefDLst[i].AccId__RD_AccId = oReceipt.CustomerAccountId;
                        ObjRefDLst[i].Id__RD_Id = Id;
                        ObjRefDLst[i].SaveFlag = "New";

                        objtvmD = ObjRefDLst[i];
                        objtvmD.SaveFlag = "New";
                        // Each detail is saved as a new row, which matches the delete-then-insert
                        // approach used for edits.
                        int G4 = ObjAmiDL.Save(objtvmD);

                    }
                }
                // This must run before the invoice update. It refills OldRefIds, which the update
                // needs to rebuild invoices the receipt no longer settles.
                Save_Reference_Master_Transaction(ref ObjreferenceMLst, Id);
                Update_NetAmountIn_invoice_master(ref ObjreferenceMLst, Id);

                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// For each settled reference with a positive amount, this rebuilds the charge columns and
        /// net amount of invoice_master row RefId from every reference_transaction row with that
        /// RefId and type. The invoice total is rebuilt from scratch, not adjusted by this receipt
        /// alone. An invoice the receipt settled before is rebuilt as well, even at a zero amount.
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                string sqry = "";
                for (int j = 0; j < ObjreferenceLst.Count; j++)
                {
                    // For example, if invoice 15 was settled by the previous save and its amount
                    // is now 0, it is still in OldRefIds. It is recomputed without this receipt's
                    // share, because the earlier transactions were deleted.
                    if (ObjreferenceLst[j].Amount__R_Amt > 0 || OldRefIds.Contains(ObjreferenceLst[j].RefId__R_RefId))
                    {
                        long IM_Id = ObjreferenceLst[j].RefId__R_RefId;

                        cn = objCmp.ConnectForReader(0);
                        // Matching is by RefId and type across every voucher, not just this
                        // receipt, so the totals include other receipts against the same invoice.
                        sqry = "select * from reference_transaction where R_RefId = @RefId  and R_Type = @Type ";

                        MySqlCommand cmd = new MySqlCommand(sqry, cn);
                        cmd.Parameters.AddWithValue("@RefId", ObjreferenceLst[j].RefId__R_RefId);
                        cmd.Parameters.AddWithValue("@Type", ObjreferenceLst[j].Type__R_Type);
                        MySqlDataReader dr = cmd.ExecuteReader();

                        double IM_NetAmt = 0, TrnsAmt = 0;
                        double IM_Chrg1Amt = 0, IM_Chrg2Amt = 0, IM_Chrg3Amt = 0, IM_Chrg4Amt = 0, IM_Chrg5Amt = 0, IM_Chrg6Amt = 0, IM_Chrg7Amt = 0, IM_Chrg8Amt = 0, IM_Chrg9Amt = 0; long AccId;

                        while (dr.Read())
                        {
                            // The account tests run in order, so an account id equal to more than
                            // one configured account is counted only in the first matching column.
                            TrnsAmt = 0; AccId = 0;
                            TrnsAmt = Convert.ToDouble(dr["R_Amt"].ToString());
                            AccId = Convert.ToInt64(dr["R_AccId"].ToString());

                            // Goods return, rate difference and charges 4 to 7 go to their own
                            // columns and do not add to the net amount. The cash account goes to
                            // Chrg8 and to net, and any other account goes to Chrg1 and to net.
                            // For example, rows of 500 on a customer account, 50 on goods return
                            // and 100 on cash give Chrg1 500, Chrg2 50, Chrg8 100 and NetAmt 600.
                            if (AccId == oGlobal.GoodsReturnAcc)
                                IM_Chrg2Amt += TrnsAmt;
                            else if (AccId == oGlobal.RateDiffAcc)
                                IM_Chrg3Amt += TrnsAmt;
                            else if (AccId == oGlobal.chrg4)
                                IM_Chrg4Amt += TrnsAmt;
                            else if (AccId == oGlobal.chrg5)
                                IM_Chrg5Amt += TrnsAmt;
                            else if (AccId == oGlobal.chrg6)
                                IM_Chrg6Amt += TrnsAmt;
                            else if (AccId == oGlobal.chrg7)
                                IM_Chrg7Amt += TrnsAmt;
                            else if (AccId == oGlobal.cashAcc)
                            {
                                IM_Chrg8Amt += TrnsAmt;
                                IM_NetAmt += TrnsAmt;
                            }
                            else
                            {
                                IM_Chrg1Amt += TrnsAmt;
                                IM_NetAmt += TrnsAmt;
                            }
                        }

                        // IM_Chrg9Amt is never increased in the loop above, so the update writes 0
                        // to that column.
                        cn = objCmp.ConnectForReader(0);
                        sqry = "update invoice_master  set IM_Chrg1Amt = @Chrg1, IM_Chrg2Amt = @Chrg2,IM_Chrg3Amt = @Chrg3," +
                               "IM_Chrg4Amt = @Chrg4,IM_Chrg5Amt = @Chrg5,IM_Chrg6Amt = @Chrg6," +
                               "IM_Chrg7Amt = @Chrg7,IM_Chrg8Amt = @Chrg8,IM_Chrg9Amt = @Chrg9," +
                               "IM_NetAmt = @NetAmt where IM_Id = @IMId";

                        MySqlCommand cmdupdate = new MySqlCommand(sqry, cn);
                        cmdupdate.Parameters.AddWithValue("@Chrg1", IM_Chrg1Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg2", IM_Chrg2Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg3", IM_Chrg3Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg4", IM_Chrg4Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg5", IM_Chrg5Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg6", IM_Chrg6Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg7", IM_Chrg7Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg8", IM_Chrg8Amt);
                        cmdupdate.Parameters.AddWithValue("@Chrg9", IM_Chrg9Amt);
                        cmdupdate.Parameters.AddWithValue("@NetAmt", IM_NetAmt);
                        // Targets the invoice_master row whose IM_Id equals the reference's RefId.
                        cmdupdate.Parameters.AddWithValue("@IMId", IM_Id);
                        cmdupdate.ExecuteNonQuery();

                        dr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces this receipt's reference rows. It records the invoices linked before, resets
        /// their cleared flag, deletes the receipt's RCPT rows from reference and
        /// reference_transaction, and inserts each entry with a positive amount together with its
        /// item details. It returns the result of the last save or flag update, which is 0 when
        /// nothing is inserted or on error.
        /// </summary>
        public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                long G4 = 0;
                int Count = ObjreferenceLst.Count;
                AmiData objtvmD = new AmiData();

                cn = objCmp.ConnectForReader(0);
                // Reads the R_RefId of every existing reference row for this receipt, so their
                // invoices can be marked not cleared before the receipt's references are rebuilt.
                MySqlCommand cmd1 = new MySqlCommand("Select R_RefId from reference where R_Id=@Id and R_Type='RCPT'", cn);
                cmd1.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr;
                
                long RefId = 0;
                // The list is rebuilt on every call, so ids from an earlier save on the same
                // instance do not carry into this one.
                OldRefIds = new List<long>();
                dr = cmd1.ExecuteReader();
                while (dr.Read())
                {
                    // Rows with an empty R_RefId are skipped and never reach the clear-flag reset.
                    if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                    {
                        RefId = long.Parse(dr["R_RefId"].ToString());
                        OldRefIds.Add(RefId);
                    }

                }
                dr.Close();

                string Qry = "";
                // Marks each earlier invoice as not cleared. Entries flagged 'T' below set the
                // cleared flag again.
                Qry = " Update reference Set R_Clear='F' where R_Id =  @RefId and R_Type in ('I','IO')";
                cn = objCmp.ConnectForReader(0);
                foreach (long OldRefId in OldRefIds)
                {
                    MySqlCommand cmdDelAct = new MySqlCommand(Qry, cn);
                    cmdDelAct.Parameters.AddWithValue("@RefId", OldRefId);
                    cmdDelAct.ExecuteNonQuery();
                }

                // Both deletes run even when the list is empty, so passing no entries removes
                // every reference the receipt had.
                Qry = "Delete from reference where R_Id=@Id and R_Type='RCPT'";
                MySqlCommand cmdDelMst = new MySqlCommand(Qry, cn);
                cmdDelMst.Parameters.AddWithValue("@Id", Id);
                cmdDelMst.ExecuteNonQuery();

                Qry = "Delete from reference_transaction where R_Id=@Id and R_Type='RCPT'";
                MySqlCommand cmdDelTrns = new MySqlCommand(Qry, cn);
                cmdDelTrns.Parameters.AddWithValue("@Id", Id);
                cmdDelTrns.ExecuteNonQuery();



                for (int j = 0; j < Count; j++)
                {
                    // Every entry is stamped with the receipt Id and marked new, even the entries
                    // skipped below.
                    ObjreferenceLst[j].SaveFlag = "New";
                    ObjreferenceLst[j].Id__R_Id = Id;

                    // An entry with a zero or negative amount is not saved, so the invoice it
                    // names is no longer linked to this receipt.
                    if (ObjreferenceLst[j].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[j].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[j].Amount__R_Amt, "");

                        objtvmD = ObjreferenceLst[j];
                        G4 = Convert.ToInt64(ObjAmiDL.Save(objtvmD));

                        // Only entries flagged 'T' mark their invoice cleared again. The others
                        // stay 'F' from the reset above.
                        if (ObjreferenceLst[j].Clear__R_Clear.ToString() == "T")
                        {
                            G4 = Update_InvoiceCleared_Flag(ObjreferenceLst[j]);
                        }


                        // Item details are numbered 1 to n in list order, regardless of any serial
                        // numbers they carried before.
                        for (int i = 0; i < ObjreferenceLst[j].ItemDetail.Count; i++)
                        {
                            ObjreferenceLst[j].ItemDetail[i].SaveFlag = "New";
                            ObjreferenceLst[j].ItemDetail[i].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[j].ItemDetail[i].SrNo__R_SrNo = i + 1;

                            objtvmD = ObjreferenceLst[j].ItemDetail[i];
                            // Each item detail is saved against the receipt Id, so it is replaced
                            // on every save along with its parent entry.
                            G4 = Convert.ToInt64(ObjAmiDL.Save(objtvmD));
                        }
                    }
                }
                return G4;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sets R_Clear on the reference row whose R_Id is the entry's RefId and whose type and
        /// account match, which is the invoice's row rather than the receipt's. It returns 1 once
        /// the update runs, whether or not a row matched, and 0 on error.
        /// </summary>
        public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
        {
            try
            {
                string strQry = "update reference Set R_Clear=@Clear where R_Id=@RefId and R_Type=@RefType and R_AccId=@AccId";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                // The flag is stored as text, so a 'T' entry writes 'T' and undoes the 'F' set
                // during the reset.
                cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear.ToString());
                cmd.Parameters.AddWithValue("@RefId", ObjreferenceM.RefId__R_RefId);
                cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                cmd.Parameters.AddWithValue("@AccId", ObjreferenceM.AccId__R_AccId);
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }


}
