/*
 * Records a receipt as a group of voucher rows that share one Id and RecId, all of entry type
 * RCPTD. One credit row (serial 9) carries the customer amount. Up to eight debit rows (serials 1
 * to 8) come from the cash/bank account, the cash account and accounts 2 to 7. Both save methods
 * take fresh ids for "New", delete the receipt's old voucher and detail rows for "Edit", and then
 * insert every row with the flag "New". Reference detail rows are stamped with the customer
 * account and the receipt Id before they are saved. Reference master rows are then replaced by a
 * separate step keyed on the same Id and RecId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_reference;
using Weldano;

namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptAgencyDL
    {
        #region Save BRIBERIO
        /// <summary>
        /// Returns the receipt Id when the save succeeds. It returns 0 when an exception is caught,
        /// or when the reference master step yields 0 while some master row has a positive amount.
        /// A flag other than "New" or "Edit" keeps the stored ids and deletes nothing, so the rows
        /// are inserted beside any rows already stored.
        /// </summary>
        public long SaveBRIBERIO(Receipt oReceipt, string SaveFlag, List<referenceM> ObjreferenceMLst, List<referenceD> ObjRefDLst)
        {
            // This method opens no transaction of its own. Rows written before an exception stays
            // written when control reaches the catch block.
            try
            {
                // These stored ids are used for "Edit" and for any other flag. Only "New" replaces
                // them below.
                int macId = oReceipt.MacId__V_MacId;
                long RecId = oReceipt.RecordId__V_RecId;
                long Id = oReceipt.ID__V_Id;


                // RecId must be fetched before Id, because Id is derived from RecId through GetId
                // with the "G" argument. The machine id comes from the global settings, not from
                // the receipt.
                if (SaveFlag == "New")
                {
                    macId = oGlobal.MacId;
                    RecId = oVDL.GetRecId(macId, "RCPTD");
                    Id = oVDL.GetId("G", Convert.ToInt64(RecId));
                }

                // Each line starts as a clone of the receipt, so any field not overwritten here
                // keeps the receipt's value. This is the customer line: serial 9, sign C, with
                // CustomerAmount as its amount.
                Voucher oVoucher = oReceipt.Clone();
                oVoucher.ID__V_Id = Id;
                oVoucher.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher.EntryType__V_EntryType = "RCPTD";
                oVoucher.MacId__V_MacId = macId;
                oVoucher.RecordId__V_RecId = RecId;
                oVoucher.SerialNumber__V_SrNo = 9;
                oVoucher.AccountId__V_AccId = oReceipt.CustomerAccountId;
                oVoucher.Amount__V_Amt = oReceipt.CustomerAmount;
                // The words are built from the line's own amount, so this step must follow the
                // amount assignment.
                oVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher.Amount__V_Amt, "");
                oVoucher.AmountSign__V_Sign = "C";
                oVoucher.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                // This is the first debit line after the cash/bank line: serial 2, account and
                // amount from Account2.
                Voucher oVoucher2 = oReceipt.Clone();
                oVoucher2.ID__V_Id = Id;
                oVoucher2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher2.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher2.EntryType__V_EntryType = "RCPTD";
                oVoucher2.MacId__V_MacId = macId;
                oVoucher2.RecordId__V_RecId = RecId;
                oVoucher2.SerialNumber__V_SrNo = 2;
                oVoucher2.AccountId__V_AccId = oReceipt.Account2Id;
                oVoucher2.Amount__V_Amt = oReceipt.Account2Amt;
                oVoucher2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher2.Amount__V_Amt, "");
                oVoucher2.AmountSign__V_Sign = "D";
                oVoucher2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                // Serials 3 to 7 repeat the same pattern, each taking its account and amount from
                // the matching AccountN pair, always with sign D.
                Voucher oVoucher3 = oReceipt.Clone();
                oVoucher3.ID__V_Id = Id;
                oVoucher3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher3.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher3.EntryType__V_EntryType = "RCPTD";
                oVoucher3.MacId__V_MacId = macId;
                oVoucher3.RecordId__V_RecId = RecId;
                oVoucher3.SerialNumber__V_SrNo = 3;
                oVoucher3.AccountId__V_AccId = oReceipt.Account3Id;
                oVoucher3.Amount__V_Amt = oReceipt.Account3Amt;
                oVoucher3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher3.Amount__V_Amt, "");
                oVoucher3.AmountSign__V_Sign = "D";
                oVoucher3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher4 = oReceipt.Clone();
                oVoucher4.ID__V_Id = Id;
                oVoucher4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher4.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher4.EntryType__V_EntryType = "RCPTD";
                oVoucher4.MacId__V_MacId = macId;
                oVoucher4.RecordId__V_RecId = RecId;
                oVoucher4.SerialNumber__V_SrNo = 4;
                oVoucher4.AccountId__V_AccId = oReceipt.Account4Id;
                oVoucher4.Amount__V_Amt = oReceipt.Account4Amt;
                oVoucher4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher4.Amount__V_Amt, "");
                oVoucher4.AmountSign__V_Sign = "D";
                oVoucher4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVoucher5 = oReceipt.Clone();
                oVoucher5.ID__V_Id = Id;
                oVoucher5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher5.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher5.EntryType__V_EntryType = "RCPTD";
                oVoucher5.MacId__V_MacId = macId;
                oVoucher5.RecordId__V_RecId = RecId;
                oVoucher5.SerialNumber__V_SrNo = 5;
                oVoucher5.AccountId__V_AccId = oReceipt.Account5Id;
                oVoucher5.Amount__V_Amt = oReceipt.Account5Amt;
                oVoucher5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher5.Amount__V_Amt, "");
                oVoucher5.AmountSign__V_Sign = "D";
                oVoucher5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher6 = oReceipt.Clone();
                oVoucher6.ID__V_Id = Id;
                oVoucher6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher6.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher6.EntryType__V_EntryType = "RCPTD";
                oVoucher6.MacId__V_MacId = macId;
                oVoucher6.RecordId__V_RecId = RecId;
                oVoucher6.SerialNumber__V_SrNo = 6;
                oVoucher6.AccountId__V_AccId = oReceipt.Account6Id;
                oVoucher6.Amount__V_Amt = oReceipt.Account6Amt;
                oVoucher6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher6.Amount__V_Amt, "");
                oVoucher6.AmountSign__V_Sign = "D";
                oVoucher6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher7 = oReceipt.Clone();
                oVoucher7.ID__V_Id = Id;
                oVoucher7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher7.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher7.EntryType__V_EntryType = "RCPTD";
                oVoucher7.MacId__V_MacId = macId;
                oVoucher7.RecordId__V_RecId = RecId;
                oVoucher7.SerialNumber__V_SrNo = 7;
                oVoucher7.AccountId__V_AccId = oReceipt.Account7Id;
                oVoucher7.Amount__V_Amt = oReceipt.Account7Amt;
                oVoucher7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher7.Amount__V_Amt, "");
                oVoucher7.AmountSign__V_Sign = "D";
                oVoucher7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // Serial 8 is the cash debit line, taken from CashAccId and CashAmt.
                Voucher oVoucher8 = oReceipt.Clone();
                oVoucher8.ID__V_Id = Id;
                oVoucher8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher8.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher8.EntryType__V_EntryType = "RCPTD";
                oVoucher8.MacId__V_MacId = macId;
                oVoucher8.RecordId__V_RecId = RecId;
                oVoucher8.SerialNumber__V_SrNo = 8;
                oVoucher8.AccountId__V_AccId = oReceipt.CashAccId;
                oVoucher8.Amount__V_Amt = oReceipt.CashAmt;
                oVoucher8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher8.Amount__V_Amt, "");
                oVoucher8.AmountSign__V_Sign = "D";
                oVoucher8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // Serial 1 is the cash/bank debit line. It is built last but saved right after the
                // customer line. Example: CustomerAmount 1000, CashBankAmount 600, CashAmt 400,
                // all others 0. The saved rows are serial 9 C 1000, serial 1 D 600 and serial 8 D
                // 400. Debits are not compared with the credit here.
                Voucher oVoucher1 = oReceipt.Clone();
                oVoucher1.ID__V_Id = Id;
                oVoucher1.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher1.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher1.EntryType__V_EntryType = "RCPTD";
                oVoucher1.MacId__V_MacId = macId;
                oVoucher1.RecordId__V_RecId = RecId;
                oVoucher1.SerialNumber__V_SrNo = 1;
                oVoucher1.AccountId__V_AccId = oReceipt.CashBankAccountId;
                oVoucher1.Amount__V_Amt = oReceipt.CashBankAmount;
                oVoucher1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher1.Amount__V_Amt, "");
                oVoucher1.AmountSign__V_Sign = "D";
                oVoucher1.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher1.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // On edit, every RCPTD voucher row with the receipt's Id is removed, so the
                // inserts below, all flagged "New", do not add to the old rows. The connection is
                // stored in the shared cn field.
                if (SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    string sql = "Delete from vouchers where V_Id=@Id and V_EntryType='RCPTD'";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Id", oReceipt.ID__V_Id);
                    cmd.ExecuteNonQuery();

                    // Old reference detail rows are removed only when the incoming detail list is
                    // non-empty. With an empty list, the stored detail rows stay as they are.
                    if (ObjRefDLst.Count > 0)
                    {
                        sql = "delete from reference_details where RD_Id = @Id And RD_Type = 'RCPTD'";
                        MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                        cmd1.Parameters.AddWithValue("@Id", oReceipt.ID__V_Id);
                        cmd1.ExecuteNonQuery();
                    }
                }

                // The customer line is saved whatever its amount, even 0. Each debit line is saved
                // only when its amount is not 0, in serial order 1, 8, 2, 3, 4, 5, 6, 7.
                oVDL.Save(oVoucher, "New");

                if (oVoucher1.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher1, "New");
                }

                if (oVoucher8.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher8, "New");
                }

                if (oVoucher2.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher2, "New");
                }

                if (oVoucher3.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher3, "New");
                }

                if (oVoucher4.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher4, "New");
                }

                if (oVoucher5.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher5, "New");
                }

                if (oVoucher6.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher6, "New");
                }

                if (oVoucher7.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher7, "New");
                }

                // Each detail row is changed in the caller's list: the customer account and the
                // receipt Id are written onto it, it is flagged "New", and it is saved through
                // ObjAmiDL. The cast means every element must be usable as an AmiData.
                if (ObjRefDLst.Count > 0)
                {
                    referenceD ObjReferenceD = new referenceD(objCmp, oGlobal);

                    for (int i = 0; i < ObjRefDLst.Count; i++)
                    {
                        AmiData ObjAmiData = new AmiData();
                        ObjRefDLst[i].AccId__RD_AccId = oReceipt.CustomerAccountId;
                        ObjRefDLst[i].Id__RD_Id = Id;
                        ((AmiData)ObjRefDLst[i]).SaveFlag = "New";
                        ObjAmiData = (AmiData)ObjRefDLst[i];
                        ObjAmiData.SaveFlag = "New";
                        int xid1 = ObjAmiDL.Save(ObjAmiData);
                    }
                }

                // The master step returns the id of the last row it saved, or 0 when it saved none
                // or failed. Example: amounts 0 and 250 with a failed save give 0 and Any true, so
                // 0 is returned. An empty list, or one with only non-positive amounts, also gives
                // 0 from the step, but Any is false, so Id is still returned. The voucher rows are
                // already saved on either path.
                if (Save_Reference_Master_TransactionBRIBERIO(ref ObjreferenceMLst, Id, RecId) == 0 && ObjreferenceMLst.Any(r => r.Amount__R_Amt > 0))
                {
                    return 0;
                }

                return Id;
            }
            catch (Exception ex)
            {
                // The message holds the class name, the method name, the exception message and its
                // source. It is shown in a modal box before it is written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Save From Printing
        /// <summary>
        /// Same flow as SaveBRIBERIO. The customer line additionally carries the supplier account in
        /// Account2Id. The save flag is passed on to the reference master step.
        /// </summary>
        public long SavePritingRcpt_Briberio(Receipt oReceipt, string SaveFlag, List<referenceM> ObjreferenceMLst, List<referenceD> ObjRefDLst)
        {
            // The same try/catch boundary applies. Any exception from id allocation, the SQL
            // deletes or the saves ends in the catch block below.
            try
            {
                int macId = oReceipt.MacId__V_MacId;
                long RecId = oReceipt.RecordId__V_RecId;
                long Id = oReceipt.ID__V_Id;


                // As in SaveBRIBERIO, fresh ids are taken only for "New". Any other flag keeps the
                // receipt's stored ids.
                if (SaveFlag == "New")
                {
                    macId = oGlobal.MacId;
                    RecId = oVDL.GetRecId(macId, "RCPTD");
                    Id = oVDL.GetId("G", Convert.ToInt64(RecId));
                }

                // The nine line objects are built as in SaveBRIBERIO, with the same serials, signs
                // and account sources. The only extra field is on the customer line.
                Voucher oVoucher = oReceipt.Clone();
                oVoucher.ID__V_Id = Id;
                oVoucher.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher.EntryType__V_EntryType = "RCPTD";
                oVoucher.MacId__V_MacId = macId;
                oVoucher.RecordId__V_RecId = RecId;
                oVoucher.SerialNumber__V_SrNo = 9;
                oVoucher.AccountId__V_AccId = oReceipt.CustomerAccountId;
                // Only the customer line gets this extra account. The debit lines keep whatever
                // the clone copied from the receipt.
                oVoucher.Account2Id__V_Acc2Id = oReceipt.SupplierAccountId;
                oVoucher.Amount__V_Amt = oReceipt.CustomerAmount;
                oVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher.Amount__V_Amt, "");
                oVoucher.AmountSign__V_Sign = "C";
                oVoucher.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher2 = oReceipt.Clone();
                oVoucher2.ID__V_Id = Id;
                oVoucher2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher2.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher2.EntryType__V_EntryType = "RCPTD";
                oVoucher2.MacId__V_MacId = macId;
                oVoucher2.RecordId__V_RecId = RecId;
                oVoucher2.SerialNumber__V_SrNo = 2;
                oVoucher2.AccountId__V_AccId = oReceipt.Account2Id;
                oVoucher2.Amount__V_Amt = oReceipt.Account2Amt;
                oVoucher2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher2.Amount__V_Amt, "");
                oVoucher2.AmountSign__V_Sign = "D";
                oVoucher2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher3 = oReceipt.Clone();
                oVoucher3.ID__V_Id = Id;
                oVoucher3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher3.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher3.EntryType__V_EntryType = "RCPTD";
                oVoucher3.MacId__V_MacId = macId;
                oVoucher3.RecordId__V_RecId = RecId;
                oVoucher3.SerialNumber__V_SrNo = 3;
                oVoucher3.AccountId__V_AccId = oReceipt.Account3Id;
                oVoucher3.Amount__V_Amt = oReceipt.Account3Amt;
                oVoucher3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher3.Amount__V_Amt, "");
                oVoucher3.AmountSign__V_Sign = "D";
                oVoucher3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher4 = oReceipt.Clone();
                oVoucher4.ID__V_Id = Id;
                oVoucher4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher4.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher4.EntryType__V_EntryType = "RCPTD";
                oVoucher4.MacId__V_MacId = macId;
                oVoucher4.RecordId__V_RecId = RecId;
                oVoucher4.SerialNumber__V_SrNo = 4;
                oVoucher4.AccountId__V_AccId = oReceipt.Account4Id;
                oVoucher4.Amount__V_Amt = oReceipt.Account4Amt;
                oVoucher4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher4.Amount__V_Amt, "");
                oVoucher4.AmountSign__V_Sign = "D";
                oVoucher4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVoucher5 = oReceipt.Clone();
                oVoucher5.ID__V_Id = Id;
                oVoucher5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher5.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher5.EntryType__V_EntryType = "RCPTD";
                oVoucher5.MacId__V_MacId = macId;
                oVoucher5.RecordId__V_RecId = RecId;
                oVoucher5.SerialNumber__V_SrNo = 5;
                oVoucher5.AccountId__V_AccId = oReceipt.Account5Id;
                oVoucher5.Amount__V_Amt = oReceipt.Account5Amt;
                oVoucher5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher5.Amount__V_Amt, "");
                oVoucher5.AmountSign__V_Sign = "D";
                oVoucher5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher6 = oReceipt.Clone();
                oVoucher6.ID__V_Id = Id;
                oVoucher6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher6.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher6.EntryType__V_EntryType = "RCPTD";
                oVoucher6.MacId__V_MacId = macId;
                oVoucher6.RecordId__V_RecId = RecId;
                oVoucher6.SerialNumber__V_SrNo = 6;
                oVoucher6.AccountId__V_AccId = oReceipt.Account6Id;
                oVoucher6.Amount__V_Amt = oReceipt.Account6Amt;
                oVoucher6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher6.Amount__V_Amt, "");
                oVoucher6.AmountSign__V_Sign = "D";
                oVoucher6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                Voucher oVoucher7 = oReceipt.Clone();
                oVoucher7.ID__V_Id = Id;
                oVoucher7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher7.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher7.EntryType__V_EntryType = "RCPTD";
                oVoucher7.MacId__V_MacId = macId;
                oVoucher7.RecordId__V_RecId = RecId;
                oVoucher7.SerialNumber__V_SrNo = 7;
                oVoucher7.AccountId__V_AccId = oReceipt.Account7Id;
                oVoucher7.Amount__V_Amt = oReceipt.Account7Amt;
                oVoucher7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher7.Amount__V_Amt, "");
                oVoucher7.AmountSign__V_Sign = "D";
                oVoucher7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVoucher8 = oReceipt.Clone();
                oVoucher8.ID__V_Id = Id;
                oVoucher8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher8.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher8.EntryType__V_EntryType = "RCPTD";
                oVoucher8.MacId__V_MacId = macId;
                oVoucher8.RecordId__V_RecId = RecId;
                oVoucher8.SerialNumber__V_SrNo = 8;
                oVoucher8.AccountId__V_AccId = oReceipt.CashAccId;
                oVoucher8.Amount__V_Amt = oReceipt.CashAmt;
                oVoucher8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher8.Amount__V_Amt, "");
                oVoucher8.AmountSign__V_Sign = "D";
                oVoucher8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVoucher1 = oReceipt.Clone();
                oVoucher1.ID__V_Id = Id;
                oVoucher1.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVoucher1.Year__V_Year = oReceipt.Year__V_Year;
                oVoucher1.EntryType__V_EntryType = "RCPTD";
                oVoucher1.MacId__V_MacId = macId;
                oVoucher1.RecordId__V_RecId = RecId;
                oVoucher1.SerialNumber__V_SrNo = 1;
                oVoucher1.AccountId__V_AccId = oReceipt.CashBankAccountId;
                oVoucher1.Amount__V_Amt = oReceipt.CashBankAmount;
                oVoucher1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVoucher1.Amount__V_Amt, "");
                oVoucher1.AmountSign__V_Sign = "D";
                oVoucher1.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVoucher1.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                // Delete-then-insert on edit, the same as in SaveBRIBERIO. The customer line below is
                // always written again.
                if (SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    string sql = "Delete from vouchers where V_Id=@Id and V_EntryType='RCPTD'";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Id", oReceipt.ID__V_Id);
                    cmd.ExecuteNonQuery();

                    if (ObjRefDLst.Count > 0)
                    {
                        sql = "delete from reference_details where RD_Id = @Id And RD_Type = 'RCPTD'";
                        MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                        cmd1.Parameters.AddWithValue("@Id", oReceipt.ID__V_Id);
                        cmd1.ExecuteNonQuery();
                    }
                }

                // Save order and the zero-amount rule are the same as in SaveBRIBERIO. The
                // customer line is unconditional, and the debit lines are skipped when their
                // amount is 0.
                oVDL.Save(oVoucher, "New");

                if (oVoucher1.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher1, "New");
                }

                if (oVoucher8.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher8, "New");
                }

                if (oVoucher2.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher2, "New");
                }

                if (oVoucher3.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher3, "New");
                }

                if (oVoucher4.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher4, "New");
                }

                if (oVoucher5.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher5, "New");
                }

                if (oVoucher6.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher6, "New");
                }

                if (oVoucher7.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVoucher7, "New");
                }

                // The detail rows in the caller's list are rewritten with the customer account and
                // the receipt Id, then saved as new, just as in the other save path.
                if (ObjRefDLst.Count > 0)
                {
                    referenceD ObjReferenceD = new referenceD(objCmp, oGlobal);

                    for (int i = 0; i < ObjRefDLst.Count; i++)
                    {
                        AmiData ObjAmiData = new AmiData();
                        ObjRefDLst[i].AccId__RD_AccId = oReceipt.CustomerAccountId;
                        ObjRefDLst[i].Id__RD_Id = Id;
                        ((AmiData)ObjRefDLst[i]).SaveFlag = "New";
                        ObjAmiData = (AmiData)ObjRefDLst[i];
                        ObjAmiData.SaveFlag = "New";
                        int xid1 = ObjAmiDL.Save(ObjAmiData);
                    }
                }

                // Unlike SaveBRIBERIO, this call receives the save flag.
                Save_Reference_Master_TransactionBRIBERIONew(ref ObjreferenceMLst, Id, RecId, SaveFlag);

                // The master step's result is not checked here, so Id is returned whenever no
                // exception reaches the catch block below.
                return Id;
            }
            catch (Exception ex)
            {
                // Failure handling is the same as in SaveBRIBERIO. The user sees the message, it is
                // logged, and the caller gets 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Save Reference Master/Transaction Voucher
        /// <summary>
        /// Replaces the master reference rows for one receipt Id. It first removes rows from
        /// reference with type RCPTD and from reference_transaction with type RCPT, then saves each
        /// row of the list whose amount is positive. It returns the id from the last successful
        /// save, or 0 when no row qualifies or an exception is caught. The list is passed by ref,
        /// but only its elements are changed; the list itself is not reassigned.
        /// </summary>
        public long Save_Reference_Master_TransactionBRIBERIO(ref List<referenceM> ObjreferenceLst, long Id, long RecId)
        {

            try
            {
                long refId = 0;
                // The count is read once, so the loop covers exactly the elements present at
                // entry.
                int totelem = ObjreferenceLst.Count;
                AmiData ObjAmiData = new AmiData();

                // The shared cn field is reassigned here, so callers that rely on cn afterwards
                // see this connection.
                cn = objCmp.ConnectForReader(0);

                // The deletes run even when the list is empty. An empty list therefore clears the
                // stored master rows for this Id and returns 0.
                string sql = "Delete from reference where R_Id=@Id and R_Type='RCPTD'";
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.ExecuteNonQuery();

                sql = "Delete from reference_transaction where R_Id=@Id and R_Type='RCPT'";
                MySql.Data.MySqlClient.MySqlCommand cmd1 = new MySql.Data.MySqlClient.MySqlCommand(sql, cn);
                cmd1.Parameters.AddWithValue("@Id", Id);
                cmd1.ExecuteNonQuery();

                // Every element gets the new flag, the receipt Id and the RecId, including rows
                // that are skipped for a non-positive amount. Convert.ToInt32 throws an
                // OverflowException for a RecId outside the int range. That exception ends in the
                // catch block after the deletes have run.
                for (int i = 0; i < totelem; i++)
                {
                    ((AmiData)ObjreferenceLst[i]).SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    ObjreferenceLst[i].RecId__R_RecId = Convert.ToInt32(RecId);

                    // Rows with a zero or negative amount are never saved. Example: amounts 300, 0
                    // and 150 save the first and third rows, and the id from the third save is
                    // returned.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjAmiData = (AmiData)ObjreferenceLst[i];
                        refId = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                    }
                }
                return refId;

            }

            catch (Exception ex)
            {
                // On failure the message is shown and logged. The 0 returned lets SaveBRIBERIO
                // treat the step as failed when some row has a positive amount.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        #endregion

    }
}
