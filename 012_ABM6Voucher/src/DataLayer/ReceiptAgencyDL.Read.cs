/*
 * Reads, saves and deletes receipt vouchers, along with the reference rows that tie receipt
 * amounts to invoices, and keeps the invoice_master flags in step.
 * Save_Reference_Master_TransactionBRIBERIONew first undoes, when editing, the invoice flags set
 * by the earlier save. It then deletes and rewrites every RCPTD reference row for the voucher and
 * sets IM_RNo, IM_Insurance and IM_Courier on each referenced invoice. The three read methods
 * confirm that a vouchers row exists and then build a Receipt from numbered slot rows fetched
 * through oVDL.Read. Delete removes the RCPT voucher rows and their reference_details, then
 * recalculates balances for each account the voucher used, and every method catches its own
 * exceptions, shows and logs them, and returns 0 or null.
 */
using System;
using System.Collections.Generic;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_reference;
using ABM6_Account;
using System.Data.SqlTypes;
using ClassLibrary1;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        /// <summary>
        /// Rewrites the RCPTD reference rows for voucher Id from ObjreferenceLst and reflags each
        /// referenced invoice. When SaveFlag is "Edit" it first clears the flags left by the
        /// previous save, so the final invoice state depends only on the current list. It returns
        /// the result of the last ObjAmiDL.Save call, or 0 if no entry has a positive amount or an
        /// exception occurs, so a caller cannot tell those cases apart by the return value.
        /// </summary>
        public long Save_Reference_Master_TransactionBRIBERIONew( ref List<referenceM> ObjreferenceLst, long Id,
                                                            long RecId, string SaveFlag)
        {
            try
            {
                long Result__ = 0;
                // The count is taken once, so the list must not change length while the loop runs.
                int _Count = ObjreferenceLst.Count;

                // This starts as a fresh AmiData but is replaced by each saved referenceM entry
                // before use.
                AmiData _objreference = new AmiData();
                string CmdText;

                Result__ = 0;
                // Only the exact string "Edit" takes this branch; any other value skips straight
                // to the delete and re-insert.
                if (SaveFlag == "Edit")
                {
                    //For Invoice Cleared Started
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand("Select R_RefId,R_ManualClear from reference where R_Id=" + Id.ToString() + " and R_Type='RCPTD' ", cn);
                    string rRefId = "";
                    // These two values are declared outside the row loop, so a row with an empty
                    // R_RefId or R_ManualClear keeps the previous row's value.
                    char rManualClear = 'F';
                    MySqlDataReader dr1;
                    dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        // A DBNull column converts to "" through ToString, so this test keeps the
                        // previous value when the column is null.
                        if (dr1["R_RefId"].ToString() != "" && dr1["R_RefId"] != null)
                        { rRefId = dr1["R_RefId"].ToString(); }
                        // char.Parse throws unless the text is exactly one character, and the
                        // catch below then makes the whole save return 0.
                        if (dr1["R_ManualClear"].ToString() != "" && dr1["R_ManualClear"] != null)
                            rManualClear = char.Parse(dr1["R_ManualClear"].ToString());
                        // Any value other than 'T' is forced to 'F', so only 'T' triggers the
                        // extra IM_Insurance reset below.
                        if (rManualClear == 'T')
                        {
                            rManualClear = 'T';
                        }
                        else { rManualClear = 'F'; }

                        // dr1 is still open at this point, so the update goes through the
                        // connection returned for argument 1 instead of the reader's.
                        cn = objCmp.ConnectForReader(1);

                        // Clearing IM_RNo always applies; IM_Insurance is cleared only for rows
                        // that were saved as manual clears.
                        CmdText = "update invoice_master Set IM_RNo ='F'   ";
                        if (rManualClear == 'T')
                        {
                            CmdText += " , IM_Insurance ='F' ";
                        }
                        MySqlCommand cmd = new MySqlCommand();
                        // R_RefId may hold several comma-separated invoice ids. For example, "12,
                        // 15" becomes parameters @RefId0 = "12" and @RefId1 = "15", giving "where
                        // IM_Id in (@RefId0,@RefId1)".
                        string[] refIds = rRefId.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        List<string> refParams = new List<string>();
                        for (int k = 0; k < refIds.Length; k++)
                        {
                            refParams.Add("@RefId" + k);
                            cmd.Parameters.AddWithValue("@RefId" + k, refIds[k].Trim());
                        }
                        CmdText += " where IM_Id in (" + string.Join(",", refParams) + ") ";

                        cmd.CommandText = CmdText;
                        cmd.Connection = cn;
                        // With no ids the statement would end in "in ()", which MySQL rejects, so
                        // the update is skipped.
                        if (refParams.Count > 0)
                            cmd.ExecuteNonQuery();

                    }
                    cn = objCmp.ConnectForReader(2);

                    // This undoes the manual-clear branch further down, which stamps IM_Courier
                    // with this voucher's Id on invoices that had no positive amount.
                    CmdText = "update invoice_master Set IM_RNo ='F' , IM_Insurance ='F',IM_courier = ''  where IM_courier in (" + Id + ")";

                    cmd1 = new MySqlCommand(CmdText, cn);
                    cmd1.ExecuteNonQuery();


                }

                //For Invoice Cleared Ended

                cn = objCmp.ConnectForReader(0);
                // The delete runs for both new and edited saves, so every reference row for this
                // voucher is rebuilt from the list.
                string _Query1 = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='RCPTD'";
                MySqlCommand _Cmd1 = new MySqlCommand(_Query1, cn);
                _Cmd1.ExecuteNonQuery();


                for (int _Index = 0; _Index < _Count; _Index++)
                {
                    // Each entry is marked "New" and tied to this voucher, so ObjAmiDL.Save treats
                    // it as an insert after the delete above.
                    ObjreferenceLst[_Index].SaveFlag = "New";
                    ObjreferenceLst[_Index].Id__R_Id = Id;
                    // Convert.ToInt32 throws OverflowException when RecId is outside the int
                    // range, and the catch then returns 0.
                    ObjreferenceLst[_Index].RecId__R_RecId = Convert.ToInt32(RecId);
                    // Only entries with a positive amount get a reference row; zero or negative
                    // entries can only touch invoice_master through the manual-clear branch.
                    if (ObjreferenceLst[_Index].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[_Index].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[_Index].Amount__R_Amt, "");
                        _objreference = ObjreferenceLst[_Index];
                        // Result__ is overwritten on each save, so only the last saved entry's
                        // result is returned.
                        Result__ = Convert.ToInt64(ObjAmiDL.Save(_objreference));
                        //For InvoiceCleared Started


                        cn = objCmp.ConnectForReader(1);
                        // This counts RCPTD reference rows for the same invoice that are marked as
                        // manual clears.
                        CmdText ="select count(*)from  Reference where R_REFId= " + ObjreferenceLst[_Index].RefId__R_RefId + " and R_Type='RCPTD' AND R_ManualClear = 'T'";

                        MySqlCommand cmd = new MySqlCommand(CmdText, cn);
                        int  manualCount = Int32.Parse(cmd.ExecuteScalar().ToString());

                        cn = objCmp.ConnectForReader(2);

                        // This counts whether the invoice is already marked insured and carries a
                        // non-empty IM_Courier, which the manual-clear branch sets.
                        string StrCmd = "select count(*)from  invoice_master where IM_Courier != '' AND IM_ID= " + ObjreferenceLst[_Index].RefId__R_RefId + " and IM_Insurance = 'T'";

                         cmd = new MySqlCommand(StrCmd, cn);
                        int  InsCount  = Int32.Parse(cmd.ExecuteScalar().ToString());

                        string Insurance = "F";

                        // If neither count finds a row, the entry's own ManualClear value is used;
                        // if either count is at least 1, the invoice stays "T". For example,
                        // counts 0 and 0 with ManualClear "F" give "F", while counts 1 and 0 give
                        // "T" whatever the entry says.
                        if(manualCount ==0 && InsCount ==0)
                        {
                            Insurance = ObjreferenceLst[_Index].ManualClear__R_ManualClear;

                        }
                        else
                        {
                            Insurance = "T";
                        }
                        // IM_RNo takes the entry's Clear value and IM_Insurance takes the value
                        // chosen above.
                        CmdText = "update invoice_master Set IM_RNo =@RNo,IM_Insurance = @Insurance where IM_Id=" + ObjreferenceLst[_Index].RefId__R_RefId + " ";

                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd1 = new MySqlCommand(CmdText, cn);
                        cmd1.Parameters.AddWithValue("@RNo", ObjreferenceLst[_Index].Clear__R_Clear);
                        cmd1.Parameters.AddWithValue("@Insurance", Insurance);
                        cmd1.ExecuteNonQuery();

                    }
                    else
                    {
                        // For a non-positive amount, only a "T" ManualClear has any effect. Any
                        // other value leaves the invoice untouched and saves no reference row.
                        if(ObjreferenceLst[_Index].ManualClear__R_ManualClear == "T")
                        {
                            // IM_Courier is set to this voucher's Id, and that is the value the
                            // Edit path matches in order to undo this update.
                            CmdText = "update invoice_master Set IM_Courier = "+ ObjreferenceLst[_Index].Id__R_Id + " , IM_RNo =@RNo,IM_Insurance = 'T' where IM_Id=" + ObjreferenceLst[_Index].RefId__R_RefId + " ";
							
							
                            cn = objCmp.ConnectForReader(2);
                            MySqlCommand cmd1 = new MySqlCommand(CmdText, cn);
                            cmd1.Parameters.AddWithValue("@RNo", ObjreferenceLst[_Index].Clear__R_Clear);
                            cmd1.ExecuteNonQuery();

                        }
                        //For InvoiceCleared Ended
                    }
                }
                // Statements already executed before an exception are not rolled back by this
                // method.
                return Result__;
            }
            catch (Exception ex)
            {
                // The message carries the class and method names. It is shown in a message box and
                // written to the exception log, and 0 is returned in place of a result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }



        /// <summary>
        /// Sets R_Clear on the reference rows matching the entry's RefId, RefType and account id.
        /// It returns 1 whenever the statement runs, even if no row matched, and 0 only when an
        /// exception is caught.
        /// </summary>
        public long Update_InvoiceCleared_FlagBRIBERIO(referenceM ObjreferenceM)
        {
            try
            {
                //For Invoice Cleared Begin
                string CmdText = "update reference Set R_Clear=@Clear where R_Id=" + ObjreferenceM.RefId__R_RefId + " and R_Type=@RefType and R_AccId=" + ObjreferenceM.AccId__R_AccId + "";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(CmdText, cn);
                cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                cmd.ExecuteNonQuery();
                //For Invoice Cleared End


                return 1;
            }
            catch (Exception ex)
            {
                // Failures are shown and logged the same way as in the save method, and 0 is
                // returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }


        /// <summary>
        /// Builds a Receipt from slots 9 and 1 through 7 of a voucher, without slot 8, BankDate or
        /// Invno. Unlike Read, it copies the amounts of slots 2 to 7 but not their account ids or
        /// names.
        /// </summary>
        public Receipt ReadNew(long VoucherId)
        {
            try
            {
                Receipt _Main = new Receipt();

                Voucher RS = new Voucher();
                Voucher CB = new Voucher();
                Voucher A2 = new Voucher();
                Voucher A3 = new Voucher();
                Voucher A4 = new Voucher();
                Voucher A5 = new Voucher();
                Voucher A6 = new Voucher();
                Voucher A7 = new Voucher();

                cn = objCmp.ConnectForReader(0);
                // No V_EntryType filter is applied, so a vouchers row of any entry type with this
                // V_Id lets the RCPT slot reads go ahead.
                MySqlCommand cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // With no matching row, an empty Receipt is returned rather than null; null is
                // returned only after an exception.
                if (dr.HasRows)
                {
                    // Each call reads one slot row of the voucher by the number given. The row
                    // read with 9 supplies the header and customer fields, and the row read with 1
                    // supplies the cash or bank fields.
                    RS = oVDL.Read(VoucherId, 9, "RCPT");
                    CB = oVDL.Read(VoucherId, 1, "RCPT");
                    A2 = oVDL.Read(VoucherId, 2, "RCPT");
                    A3 = oVDL.Read(VoucherId, 3, "RCPT");
                    A4 = oVDL.Read(VoucherId, 4, "RCPT");
                    A5 = oVDL.Read(VoucherId, 5, "RCPT");
                    A6 = oVDL.Read(VoucherId, 6, "RCPT");
                    A7 = oVDL.Read(VoucherId, 7, "RCPT");

                    _Main.ID__V_Id = RS.ID__V_Id;
                    _Main.MacId__V_MacId = RS.MacId__V_MacId;
                    _Main.RecordId__V_RecId = RS.RecordId__V_RecId;
                    // The serial number, header account id and sign are fixed values rather than
                    // read from the slot row.
                    _Main.SerialNumber__V_SrNo = 0;
                    _Main.VoucherDate__V_Date = RS.VoucherDate__V_Date;
                    _Main.AccountId__V_AccId = 0;
                    _Main.Amount__V_Amt = RS.Amount__V_Amt;
                    _Main.AmountSign__V_Sign = "A";
                    _Main.RefNo__V_RefNo = RS.RefNo__V_RefNo;
                    _Main.RefType__V_RefType = RS.RefType__V_RefType;
                    _Main.Remarks__V_Remarks = RS.Remarks__V_Remarks;
                    _Main.VoucherType__V_Type = RS.VoucherType__V_Type;
                    _Main.Prefix__V_Prefix = RS.Prefix__V_Prefix;
                    _Main.Suffix__V_Suffix = RS.Suffix__V_Suffix;
                    _Main.VchNo__V_VchNo = RS.VchNo__V_VchNo;
                    _Main.VoucherNo__V_VoucherNo = RS.VoucherNo__V_VoucherNo;
                    _Main.VoucherType2__V_Type2 = RS.VoucherType2__V_Type2;
                    _Main.Prefix2__V_Prefix2 = RS.Prefix2__V_Prefix2;
                    _Main.Suffix2__V_Suffix2 = RS.Suffix2__V_Suffix2;
                    _Main.VchNo2__V_VchNo2 = RS.VchNo2__V_VchNo2;
                    _Main.VoucherNo2__V_VoucherNo2 = RS.VoucherNo2__V_VoucherNo2;
                    _Main.Flag__V_Flag = RS.Flag__V_Flag;
                    _Main.Extra1__V_Extra1 = RS.Extra1__V_Extra1;
                    _Main.Extra2__V_Extra2 = RS.Extra2__V_Extra2;
                    _Main.Extra3__V_Extra3 = RS.Extra3__V_Extra3;

                    _Main.CustomerAccountId = RS.AccountId__V_AccId;
                    _Main.CustomerAccountName = RS.AccountName;
                    _Main.CashBankAccountId = CB.AccountId__V_AccId;
                    _Main.CashBankAccountName = CB.AccountName;
                    _Main.CashBankAmount = CB.Amount__V_Amt;
                    _Main.CustomerAmount = RS.Amount__V_Amt;
                    // These amounts are copied even when the slot has no account, so they hold
                    // whatever oVDL.Read returned for an empty slot.
                    _Main.Account2Amt = A2.Amount__V_Amt;
                    _Main.Account3Amt = A3.Amount__V_Amt;
                    _Main.Account4Amt = A4.Amount__V_Amt;
                    _Main.Account5Amt = A5.Amount__V_Amt;
                    _Main.Account6Amt = A6.Amount__V_Amt;
                    _Main.Account7Amt = A7.Amount__V_Amt;

                }
                // The reader is used only for HasRows; its columns are never read.
                dr.Close();
                return _Main;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Builds a Receipt for an RCPT voucher from slots 9, 8 and 1 through 7, including BankDate
        /// and the linked invoice numbers. Optional slots are copied only when they carry an
        /// account.
        /// </summary>
        public Receipt Read(long VoucherId)
        {
            try
            {
                Receipt _Main = new Receipt();

                Voucher RS = new Voucher();
                Voucher CB = new Voucher();
                Voucher CS = new Voucher();
                Voucher A2 = new Voucher();
                Voucher A3 = new Voucher();
                Voucher A4 = new Voucher();
                Voucher A5 = new Voucher();
                Voucher A6 = new Voucher();
                Voucher A7 = new Voucher();

                cn = objCmp.ConnectForReader(0);
                // Filtering on V_EntryType='RCPT' makes a voucher with the same V_Id but another
                // entry type return an empty Receipt.
                MySqlCommand cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId + " and V_EntryType='RCPT'", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    RS = oVDL.Read(VoucherId, 9, "RCPT");
                    CS = oVDL.Read(VoucherId, 8, "RCPT");
                    CB = oVDL.Read(VoucherId, 1, "RCPT");
                    A2 = oVDL.Read(VoucherId, 2, "RCPT");
                    A3 = oVDL.Read(VoucherId, 3, "RCPT");
                    A4 = oVDL.Read(VoucherId, 4, "RCPT");
                    A5 = oVDL.Read(VoucherId, 5, "RCPT");
                    A6 = oVDL.Read(VoucherId, 6, "RCPT");
                    A7 = oVDL.Read(VoucherId, 7, "RCPT");

                    _Main.ID__V_Id = RS.ID__V_Id;
                    _Main.MacId__V_MacId = RS.MacId__V_MacId;
                    _Main.RecordId__V_RecId = RS.RecordId__V_RecId;
                    _Main.SerialNumber__V_SrNo = 0;
                    _Main.VoucherDate__V_Date = RS.VoucherDate__V_Date;
                    _Main.AccountId__V_AccId = 0;
                    _Main.Amount__V_Amt = RS.Amount__V_Amt;
                    _Main.AmountSign__V_Sign = "A";
                    _Main.RefNo__V_RefNo = RS.RefNo__V_RefNo;
                    _Main.RefType__V_RefType = RS.RefType__V_RefType;
                    _Main.Remarks__V_Remarks = RS.Remarks__V_Remarks;
                    _Main.VoucherType__V_Type = RS.VoucherType__V_Type;
                    _Main.Prefix__V_Prefix = RS.Prefix__V_Prefix;
                    _Main.Suffix__V_Suffix = RS.Suffix__V_Suffix;
                    _Main.VchNo__V_VchNo = RS.VchNo__V_VchNo;
                    _Main.VoucherNo__V_VoucherNo = RS.VoucherNo__V_VoucherNo;
                    _Main.VoucherType2__V_Type2 = RS.VoucherType2__V_Type2;
                    _Main.Prefix2__V_Prefix2 = RS.Prefix2__V_Prefix2;
                    _Main.Suffix2__V_Suffix2 = RS.Suffix2__V_Suffix2;
                    _Main.VchNo2__V_VchNo2 = RS.VchNo2__V_VchNo2;
                    _Main.VoucherNo2__V_VoucherNo2 = RS.VoucherNo2__V_VoucherNo2;
                    _Main.Flag__V_Flag = RS.Flag__V_Flag;
                    _Main.Extra1__V_Extra1 = RS.Extra1__V_Extra1;
                    _Main.Extra2__V_Extra2 = RS.Extra2__V_Extra2;
                    _Main.Extra3__V_Extra3 = RS.Extra3__V_Extra3;
                    _Main.BankDate__V_BankDate = RS.BankDate__V_BankDate;

                    _Main.CustomerAccountId = RS.AccountId__V_AccId;
                    _Main.CustomerAccountName = RS.AccountName;
                    _Main.CustomerAmount = RS.Amount__V_Amt;
                    _Main.CashBankAccountId = CB.AccountId__V_AccId;
                    _Main.CashBankAccountName = CB.AccountName;
                    _Main.CashBankAmount = CB.Amount__V_Amt;

                    // Slots whose account id is 0 or less leave the Receipt's Cash and AccountN
                    // fields at their defaults, so the caller can test the ids to tell which slots
                    // are in use.
                    if (CS.AccountId__V_AccId > 0)
                    {
                        _Main.CashAccId = CS.AccountId__V_AccId;
                        _Main.CashAccName = CS.AccountName;
                        _Main.CashAmt = CS.Amount__V_Amt;
                    }
                    if (A2.AccountId__V_AccId > 0)
                    {
                        _Main.Account2Id = A2.AccountId__V_AccId;
                        _Main.Account2Name = A2.AccountName;
                        _Main.Account2Amt = A2.Amount__V_Amt;

                    }
                    if (A3.AccountId__V_AccId > 0)
                    {
                        _Main.Account3Id = A3.AccountId__V_AccId;
                        _Main.Account3Name = A3.AccountName;
                        _Main.Account3Amt = A3.Amount__V_Amt;

                    }
                    if (A4.AccountId__V_AccId > 0)
                    {
                        _Main.Account4Id = A4.AccountId__V_AccId;
                        _Main.Account4Name = A4.AccountName;
                        _Main.Account4Amt = A4.Amount__V_Amt;
                    }
                    if (A5.AccountId__V_AccId > 0)
                    {
                        _Main.Account5Id = A5.AccountId__V_AccId;
                        _Main.Account5Name = A5.AccountName;
                        _Main.Account5Amt = A5.Amount__V_Amt;
                    }
                    if (A6.AccountId__V_AccId > 0)
                    {
                        _Main.Account6Id = A6.AccountId__V_AccId;
                        _Main.Account6Name = A6.AccountName;
                        _Main.Account6Amt = A6.Amount__V_Amt;

                    }
                    if (A7.AccountId__V_AccId > 0)
                    {
                        _Main.Account7Id = A7.AccountId__V_AccId;
                        _Main.Account7Name = A7.AccountName;
                        _Main.Account7Amt = A7.Amount__V_Amt;
                    }

                    // VoucherNo__V_VoucherNo is converted with ToString, so it must not be null
                    // here; if it is, the exception makes the method return null.
                    _Main.Invno = this.GetAgainstInv(_Main.ID__V_Id, _Main.VoucherNo__V_VoucherNo.ToString());

                }
                dr.Close();
                return _Main;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Same assembly as Read, but for RCPTD vouchers. It also fills SupplierAccountId and
        /// CustName from the slot-9 row and leaves Invno unset.
        /// </summary>
        public Receipt ReadBRIBERIO(long VoucherId)
        {
            try
            {
                Receipt _Main = new Receipt();

                Voucher RS = new Voucher();
                Voucher CB = new Voucher();
                Voucher CS = new Voucher();
                Voucher A2 = new Voucher();
                Voucher A3 = new Voucher();
                Voucher A4 = new Voucher();
                Voucher A5 = new Voucher();
                Voucher A6 = new Voucher();
                Voucher A7 = new Voucher();

                cn = objCmp.ConnectForReader(0);
                // Only vouchers rows with V_EntryType='RCPTD' count, and the slot reads use the
                // same type.
                MySqlCommand cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId + " and V_EntryType='RCPTD'", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    RS = oVDL.Read(VoucherId, 9, "RCPTD");
                    CS = oVDL.Read(VoucherId, 8, "RCPTD");
                    CB = oVDL.Read(VoucherId, 1, "RCPTD");
                    A2 = oVDL.Read(VoucherId, 2, "RCPTD");
                    A3 = oVDL.Read(VoucherId, 3, "RCPTD");
                    A4 = oVDL.Read(VoucherId, 4, "RCPTD");
                    A5 = oVDL.Read(VoucherId, 5, "RCPTD");
                    A6 = oVDL.Read(VoucherId, 6, "RCPTD");
                    A7 = oVDL.Read(VoucherId, 7, "RCPTD");

                    _Main.ID__V_Id = RS.ID__V_Id;
                    _Main.MacId__V_MacId = RS.MacId__V_MacId;
                    _Main.RecordId__V_RecId = RS.RecordId__V_RecId;
                    _Main.SerialNumber__V_SrNo = 0;
                    _Main.VoucherDate__V_Date = RS.VoucherDate__V_Date;
                    _Main.Remarks__V_Remarks = RS.Remarks__V_Remarks;
                    _Main.AccountId__V_AccId = 0;
                    _Main.Amount__V_Amt = RS.Amount__V_Amt;
                    _Main.AmountSign__V_Sign = "A";

                    _Main.Extra1__V_Extra1 = RS.Extra1__V_Extra1;
                    _Main.RefNo__V_RefNo = RS.RefNo__V_RefNo;
                    _Main.RefType__V_RefType = RS.RefType__V_RefType;
                    _Main.Remarks__V_Remarks = RS.Remarks__V_Remarks;
                    _Main.VoucherType__V_Type = RS.VoucherType__V_Type;
                    _Main.Prefix__V_Prefix = RS.Prefix__V_Prefix;
                    _Main.Suffix__V_Suffix = RS.Suffix__V_Suffix;
                    _Main.VchNo__V_VchNo = RS.VchNo__V_VchNo;
                    _Main.VoucherNo__V_VoucherNo = RS.VoucherNo__V_VoucherNo;
                    _Main.VoucherType2__V_Type2 = RS.VoucherType2__V_Type2;
                    _Main.Prefix2__V_Prefix2 = RS.Prefix2__V_Prefix2;
                    _Main.Suffix2__V_Suffix2 = RS.Suffix2__V_Suffix2;
                    _Main.VchNo2__V_VchNo2 = RS.VchNo2__V_VchNo2;
                    _Main.VoucherNo2__V_VoucherNo2 = RS.VoucherNo2__V_VoucherNo2;
                    _Main.Flag__V_Flag = RS.Flag__V_Flag;
                    _Main.Extra1__V_Extra1 = RS.Extra1__V_Extra1;
                    _Main.Extra2__V_Extra2 = RS.Extra2__V_Extra2;
                    _Main.Extra3__V_Extra3 = RS.Extra3__V_Extra3;
                    _Main.BankDate__V_BankDate = RS.BankDate__V_BankDate;

                    _Main.CustomerAccountId = RS.AccountId__V_AccId;
                    _Main.CustomerAccountName = RS.AccountName;
                    _Main.CustomerAmount = RS.Amount__V_Amt;
                    // The supplier id comes from the second account column of the slot-9 row, not
                    // from any numbered slot.
                    _Main.SupplierAccountId = RS.Account2Id__V_Acc2Id;
                    _Main.CustName = RS.CustName;

                    _Main.CashBankAccountId = CB.AccountId__V_AccId;
                    _Main.CashBankAccountName = CB.AccountName;
                    _Main.CashBankAmount = CB.Amount__V_Amt;

                    if (CS.AccountId__V_AccId > 0)
                    {
                        _Main.CashAccId = CS.AccountId__V_AccId;
                        _Main.CashAccName = CS.AccountName;
                        _Main.CashAmt = CS.Amount__V_Amt;
                    }
                    if (A2.AccountId__V_AccId > 0)
                    {
                        _Main.Account2Id = A2.AccountId__V_AccId;
                        _Main.Account2Name = A2.AccountName;
                        _Main.Account2Amt = A2.Amount__V_Amt;

                    }
                    if (A3.AccountId__V_AccId > 0)
                    {
                        _Main.Account3Id = A3.AccountId__V_AccId;
                        _Main.Account3Name = A3.AccountName;
                        _Main.Account3Amt = A3.Amount__V_Amt;

                    }
                    if (A4.AccountId__V_AccId > 0)
                    {
                        _Main.Account4Id = A4.AccountId__V_AccId;
                        _Main.Account4Name = A4.AccountName;
                        _Main.Account4Amt = A4.Amount__V_Amt;
                    }
                    if (A5.AccountId__V_AccId > 0)
                    {
                        _Main.Account5Id = A5.AccountId__V_AccId;
                        _Main.Account5Name = A5.AccountName;
                        _Main.Account5Amt = A5.Amount__V_Amt;
                    }
                    if (A6.AccountId__V_AccId > 0)
                    {
                        _Main.Account6Id = A6.AccountId__V_AccId;
                        _Main.Account6Name = A6.AccountName;
                        _Main.Account6Amt = A6.Amount__V_Amt;

                    }
                    if (A7.AccountId__V_AccId > 0)
                    {
                        _Main.Account7Id = A7.AccountId__V_AccId;
                        _Main.Account7Name = A7.AccountName;
                        _Main.Account7Amt = A7.Amount__V_Amt;
                    }

                }
                dr.Close();
                return _Main;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Deletes an RCPT voucher, its reference_details rows and its reference rows, then
        /// recalculates balances for every account the voucher's rows used. It returns 1 on success
        /// and 0 after a caught exception.
        /// </summary>
        public int Delete(long id)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string _Query = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('RCPT')";
                MySqlCommand _Cmd = new MySqlCommand(_Query, cn);
                // The account ids are collected before the delete, because the voucher rows that
                // hold them are gone afterwards. The array holds ten ids; an eleventh row throws
                // IndexOutOfRangeException before any delete runs, and the method returns 0.
                string[] arr = new string[10];

                MySqlDataReader _Dr = _Cmd.ExecuteReader();
                int i = 0;
                while (_Dr.Read())
                {
                    // long.Parse throws on an empty or null V_AccId, which also aborts the method
                    // before anything is deleted.
                    long accId = long.Parse((_Dr["V_AccId"].ToString()));
                    arr[i] = accId.ToString();
                    i++;
                }
                _Query = "Delete from vouchers where V_Id=" + id.ToString() + " and V_EntryType='RCPT'";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _Cmd1 = new MySqlCommand(_Query, cn);
                _Cmd1.ExecuteNonQuery();

                // id is a long, so interpolating it cannot produce anything but digits in the
                // statement.
                _Query = $"delete from reference_details where RD_Id = {id} And RD_Type = 'RCPT'";
                MySqlCommand _Cmd2 = new MySqlCommand(_Query, cn);
                _Cmd2.ExecuteNonQuery();

                // This removes the voucher's reference rows under the RCPT type.
                Delete_From_reference_Master_Transaction(id, "RCPT");
                // The ids were stored from index 0 without gaps, so stopping at the first null
                // still visits every collected id. An account that appears on several rows is
                // recalculated once per row.
                for (i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != null)
                    {
                        long clientId = long.Parse(arr[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(clientId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                // 1 means every statement ran; it does not report how many rows were removed.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }
}
