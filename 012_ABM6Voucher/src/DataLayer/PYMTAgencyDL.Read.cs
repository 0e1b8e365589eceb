/*
 * Builds Payment objects from the vouchers table and removes a payment with everything tied to it.
 * Each read method first queries vouchers only to see whether a matching row exists. If one does,
 * it fetches the individual voucher rows through oVDL, passing a number as the second argument,
 * and copies their fields into one Payment. Delete works in a fixed order: it collects the account
 * ids, deletes the voucher and reference rows, resets the linked invoice_master rows, and then
 * recomputes each collected account's balance. Every method reassigns the shared cn field from
 * objCmp.ConnectForReader(0). On any exception a method shows a modal message box, logs the text,
 * and returns null or 0.
 */
#region NameSpaces
using System;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using Weldano;
using LorraTor;
#endregion

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        #region ReadNew
        /// <summary>
        /// Returns an empty Payment, not null, when no vouchers row has V_Id equal to VoucherId,
        /// because every assignment below is inside the HasRows branch. No entry-type filter is
        /// applied here, unlike Read.
        /// </summary>
        public Payment ReadNew(long VoucherId)
        {
            // Declared outside the try so the catch block can close the reader if the query or the
            // field mapping throws.
            MySqlDataReader dsRecord = null;
            try
            {
                Payment objData = new Payment();
                // These fresh Voucher instances are only placeholders and are replaced inside the
                // HasRows branch; on the no-row path none of them is read.
                Voucher objWIFile1 = new Voucher();
                Voucher objWIFile2 = new Voucher();
                Voucher objWIFile3 = new Voucher();
                Voucher objWIFile4 = new Voucher();
                Voucher objWIFile5 = new Voucher();
                Voucher objWIFile6 = new Voucher();
                Voucher objWIFile7 = new Voucher();
                Voucher objWIFile8 = new Voucher();
                cn = objCmp.ConnectForReader(0);
                // Execute the command
                string strSQL = "select * from vouchers where V_Id=" + VoucherId;
                MySqlCommand myCommand = new MySqlCommand(strSQL, cn);
                // Execute the command and get dataset
                dsRecord = myCommand.ExecuteReader();

                // The reader is never advanced with Read(), so the query only tests for existence;
                // every value comes from the oVDL.Read calls.
                if (dsRecord.HasRows)
                {
                    // The result fetched with 9 supplies the header fields and the supplier
                    // account, and the one fetched with 1 supplies the cash or bank account. The
                    // results for 2 to 7 only feed the Account2Amt to Account7Amt amounts.
                    objWIFile1 = oVDL.Read(VoucherId, 9, "PYMT");
                    objWIFile2 = oVDL.Read(VoucherId, 1, "PYMT");
                    objWIFile3 = oVDL.Read(VoucherId, 2, "PYMT");
                    objWIFile4 = oVDL.Read(VoucherId, 3, "PYMT");
                    objWIFile5 = oVDL.Read(VoucherId, 4, "PYMT");
                    objWIFile6 = oVDL.Read(VoucherId, 5, "PYMT");
                    objWIFile7 = oVDL.Read(VoucherId, 6, "PYMT");
                    objWIFile8 = oVDL.Read(VoucherId, 7, "PYMT");


                    // Header fields are taken from the row fetched with 9, so the Payment's ID,
                    // dates, numbering and remarks all mirror that row.
                    objData.ID__V_Id = objWIFile1.ID__V_Id;
                    objData.MacId__V_MacId = objWIFile1.MacId__V_MacId;
                    objData.RecordId__V_RecId = objWIFile1.RecordId__V_RecId;
                    // The serial number and account id on the header are forced to 0 and the sign
                    // to "A", so the Payment header never carries a single account of its own. The
                    // accounts live in the Supplier and CashBank fields instead.
                    objData.SerialNumber__V_SrNo = 0;
                    objData.VoucherDate__V_Date = objWIFile1.VoucherDate__V_Date;
                    objData.AccountId__V_AccId = 0;
                    objData.Amount__V_Amt = objWIFile1.Amount__V_Amt;
                    objData.AmountSign__V_Sign = "A";
                    objData.RefNo__V_RefNo = objWIFile1.RefNo__V_RefNo;
                    objData.RefType__V_RefType = objWIFile1.RefType__V_RefType;
                    objData.Remarks__V_Remarks = objWIFile1.Remarks__V_Remarks;
                    objData.VoucherType__V_Type = objWIFile1.VoucherType__V_Type;
                    objData.Prefix__V_Prefix = objWIFile1.Prefix__V_Prefix;
                    objData.Suffix__V_Suffix = objWIFile1.Suffix__V_Suffix;
                    objData.VchNo__V_VchNo = objWIFile1.VchNo__V_VchNo;
                    objData.VoucherNo__V_VoucherNo = objWIFile1.VoucherNo__V_VoucherNo;
                    objData.VoucherType2__V_Type2 = objWIFile1.VoucherType2__V_Type2;
                    objData.Prefix2__V_Prefix2 = objWIFile1.Prefix2__V_Prefix2;
                    objData.Suffix2__V_Suffix2 = objWIFile1.Suffix2__V_Suffix2;
                    objData.VchNo2__V_VchNo2 = objWIFile1.VchNo2__V_VchNo2;
                    objData.VoucherNo2__V_VoucherNo2 = objWIFile1.VoucherNo2__V_VoucherNo2;
                    objData.Flag__V_Flag = objWIFile1.Flag__V_Flag;
                    objData.Extra1__V_Extra1 = objWIFile1.Extra1__V_Extra1;
                    objData.Extra2__V_Extra2 = objWIFile1.Extra2__V_Extra2;
                    objData.Extra3__V_Extra3 = objWIFile1.Extra3__V_Extra3;


                    objData.SupplierAccountId = objWIFile1.AccountId__V_AccId;
                    objData.SupplierAccountName = objWIFile1.AccountName;
                    objData.CashBankAccountId = objWIFile2.AccountId__V_AccId;
                    objData.CashBankAccountName = objWIFile2.AccountName;
                    objData.CashBankAmount = objWIFile2.Amount__V_Amt;
                    objData.SupplierAmount = objWIFile1.Amount__V_Amt;
                    // Only amounts are copied for the extra accounts here, with no id, name or
                    // positive-id check. A row that has no account still sets its AccountNAmt to
                    // whatever amount the fetched Voucher holds.
                    objData.Account2Amt = objWIFile3.Amount__V_Amt;
                    objData.Account3Amt = objWIFile4.Amount__V_Amt;
                    objData.Account4Amt = objWIFile5.Amount__V_Amt;
                    objData.Account5Amt = objWIFile6.Amount__V_Amt;
                    objData.Account6Amt = objWIFile7.Amount__V_Amt;
                    objData.Account7Amt = objWIFile8.Amount__V_Amt;
                }

                // The reader is closed here on the success path and in the catch block on
                // failure.
                dsRecord.Close();
                return objData;
            }
            catch (Exception Ex)
            {
                // The null check matters because the exception may come from ConnectForReader or
                // from the command before the reader was assigned.
                if (dsRecord != null) dsRecord.Close();
                // Builds text such as "Err ~ PYMTAgencyDL ~  ReadNew()  :   <message> Source :
                // <source>". GetType().Name gives the runtime class name and GetCurrentMethod()
                // gives the name of the enclosing method.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the calling thread waits here until the user
                // dismisses the box, and only then is the log entry written.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must treat null as failure; they should not confuse it with the empty
                // Payment returned when the voucher does not exist.
                return null;
            }
        }
        #endregion

        #region ReadForAdvance
        /// <summary>
        /// The VoucherId argument is matched against V_OrderId, not V_Id, and the same value is
        /// passed on to ReadForAdv. Only the first joined row is read, and it is used solely to
        /// pick the cheque date.
        /// </summary>
        public Payment ReadForAdvance(long VoucherId)
        {
            MySqlDataReader dsRecord = null;
            try
            {
                Payment objData = new Payment();
                Voucher objWIFile1 = new Voucher();
                Voucher objWIFile2 = new Voucher();
                Voucher objWIFile3 = new Voucher();
                Voucher objWIFile4 = new Voucher();
                Voucher objWIFile5 = new Voucher();
                Voucher objWIFile6 = new Voucher();
                Voucher objWIFile7 = new Voucher();
                Voucher objWIFile8 = new Voucher();
                Voucher objWIFile9 = new Voucher();
                cn = objCmp.ConnectForReader(0);
                // Execute the command

                string strSQL = " select * from ( ";
                // Restricts the vouchers rows to the PYMT entry type before joining, so reference
                // details attach only to payment vouchers of this order.
                strSQL += "  select * from vouchers where V_OrderId=" + VoucherId + " and V_EntryType='PYMT'";
                strSQL += " ) A left join ";
                // Grouping by RD_Id lets each voucher match at most one reference_details row, so
                // the left join cannot multiply the voucher rows.
                strSQL += " (select * from reference_details where  RD_Type = 'PYMT' group by RD_Id ) B ";
                strSQL += " on A.V_Id = B.RD_Id ";

                MySqlCommand myCommand = new MySqlCommand(strSQL, cn);
                // Execute the command and get dataset
                dsRecord = myCommand.ExecuteReader();

                if (dsRecord.HasRows)
                {
                    // Positions the reader on the first row; any further rows returned for the
                    // order are ignored.
                    dsRecord.Read();

                    // With no matching reference_details row the left join yields DBNull, whose
                    // ToString() is "", so the else branch takes the voucher date. The != null
                    // test never fails, because the indexer returns DBNull rather than null.
                    if (dsRecord["RD_Id"]!=null && dsRecord["RD_Id"].ToString()!="")
                    {
                        // The value is parsed from its string form with the current culture; a
                        // date text that the culture cannot read throws and ends in the catch
                        // block.
                        objData.ChqDate__V_ChqDate = Convert.ToDateTime(dsRecord["RD_Date"].ToString());
                    }
                    else
                    {
                        objData.ChqDate__V_ChqDate = Convert.ToDateTime(dsRecord["V_Date"].ToString());
                    }

                    // Unlike ReadNew, this calls ReadForAdv and also fetches the row for 8, which
                    // fills the separate CashAcc fields below.
                    objWIFile1 = oVDL.ReadForAdv(VoucherId, 9, "PYMT");
                    objWIFile2 = oVDL.ReadForAdv(VoucherId, 8, "PYMT");
                    objWIFile3 = oVDL.ReadForAdv(VoucherId, 1, "PYMT");
                    objWIFile4 = oVDL.ReadForAdv(VoucherId, 2, "PYMT");
                    objWIFile5 = oVDL.ReadForAdv(VoucherId, 3, "PYMT");
                    objWIFile6 = oVDL.ReadForAdv(VoucherId, 4, "PYMT");
                    objWIFile7 = oVDL.ReadForAdv(VoucherId, 5, "PYMT");
                    objWIFile8 = oVDL.ReadForAdv(VoucherId, 6, "PYMT");
                    objWIFile9 = oVDL.ReadForAdv(VoucherId, 7, "PYMT");


                    objData.ID__V_Id = objWIFile1.ID__V_Id;
                    objData.MacId__V_MacId = objWIFile1.MacId__V_MacId;
                    objData.RecordId__V_RecId = objWIFile1.RecordId__V_RecId;
                    objData.SerialNumber__V_SrNo = 0;
                    objData.VoucherDate__V_Date = objWIFile1.VoucherDate__V_Date;
                    objData.AccountId__V_AccId = 0;
                    objData.Amount__V_Amt = objWIFile1.Amount__V_Amt;
                    objData.AmountSign__V_Sign = "A";
                    objData.RefNo__V_RefNo = objWIFile1.RefNo__V_RefNo;
                    objData.RefType__V_RefType = objWIFile1.RefType__V_RefType;
                    objData.Remarks__V_Remarks = objWIFile1.Remarks__V_Remarks;
                    objData.VoucherType__V_Type = objWIFile1.VoucherType__V_Type;
                    objData.Prefix__V_Prefix = objWIFile1.Prefix__V_Prefix;
                    objData.Suffix__V_Suffix = objWIFile1.Suffix__V_Suffix;
                    objData.VchNo__V_VchNo = objWIFile1.VchNo__V_VchNo;
                    objData.VoucherNo__V_VoucherNo = objWIFile1.VoucherNo__V_VoucherNo;
                    objData.VoucherType2__V_Type2 = objWIFile1.VoucherType2__V_Type2;
                    objData.Prefix2__V_Prefix2 = objWIFile1.Prefix2__V_Prefix2;
                    objData.Suffix2__V_Suffix2 = objWIFile1.Suffix2__V_Suffix2;
                    objData.VchNo2__V_VchNo2 = objWIFile1.VchNo2__V_VchNo2;
                    objData.VoucherNo2__V_VoucherNo2 = objWIFile1.VoucherNo2__V_VoucherNo2;
                    objData.Flag__V_Flag = objWIFile1.Flag__V_Flag;
                    objData.Extra1__V_Extra1 = objWIFile1.Extra1__V_Extra1;
                    objData.Extra2__V_Extra2 = objWIFile1.Extra2__V_Extra2;
                    objData.Extra3__V_Extra3 = objWIFile1.Extra3__V_Extra3;


                    objData.SupplierAccountId = objWIFile1.AccountId__V_AccId;
                    objData.SupplierAccountName = objWIFile1.AccountName;
                    objData.SupplierAmount = objWIFile1.Amount__V_Amt;
                    // The row fetched with 1 is the third placeholder here, so CashBank comes from
                    // objWIFile3 rather than objWIFile2 as in ReadNew.
                    objData.CashBankAccountId = objWIFile3.AccountId__V_AccId;
                    objData.CashBankAccountName = objWIFile3.AccountName;
                    objData.CashBankAmount = objWIFile3.Amount__V_Amt;




                    // Each optional account is copied only when its account id is positive, so a
                    // missing row leaves the Payment's defaults for that slot. For example, an id
                    // of 0 leaves CashAccId, CashAccName and CashAmt untouched.
                    if (objWIFile2.AccountId__V_AccId > 0)
                    {
                        objData.CashAccId = objWIFile2.AccountId__V_AccId;
                        objData.CashAccName = objWIFile2.AccountName;
                        objData.CashAmt = objWIFile2.Amount__V_Amt;
                    }
                    // The results for 2 to 7 map to Account2 to Account7 in order; names and ids
                    // are copied along with amounts, but not the sign.
                    if (objWIFile4.AccountId__V_AccId > 0)
                    {
                        objData.Account2Id = objWIFile4.AccountId__V_AccId;
                        objData.Account2Name = objWIFile4.AccountName;
                        objData.Account2Amt = objWIFile4.Amount__V_Amt;
                    }

                    if (objWIFile5.AccountId__V_AccId > 0)
                    {
                        objData.Account3Id = objWIFile5.AccountId__V_AccId;
                        objData.Account3Name = objWIFile5.AccountName;
                        objData.Account3Amt = objWIFile5.Amount__V_Amt;
                    }
                    if (objWIFile6.AccountId__V_AccId > 0)
                    {
                        objData.Account4Id = objWIFile6.AccountId__V_AccId;
                        objData.Account4Name = objWIFile6.AccountName;
                        objData.Account4Amt = objWIFile6.Amount__V_Amt;
                    }
                    if (objWIFile7.AccountId__V_AccId > 0)
                    {
                        objData.Account5Id = objWIFile7.AccountId__V_AccId;
                        objData.Account5Name = objWIFile7.AccountName;
                        objData.Account5Amt = objWIFile7.Amount__V_Amt;
                    }
                    if (objWIFile8.AccountId__V_AccId > 0)
                    {
                        objData.Account6Id = objWIFile8.AccountId__V_AccId;
                        objData.Account6Name = objWIFile8.AccountName;
                        objData.Account6Amt = objWIFile8.Amount__V_Amt;
                    }
                    if (objWIFile9.AccountId__V_AccId > 0)
                    {
                        objData.Account7Id = objWIFile9.AccountId__V_AccId;
                        objData.Account7Name = objWIFile9.AccountName;
                        objData.Account7Amt = objWIFile9.Amount__V_Amt;
                    }


                }
                dsRecord.Close();
                return objData;
            }
            catch (Exception Ex)
            {
                if (dsRecord != null) dsRecord.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region Read
        /// <summary>
        /// This is the fullest loader. It matches on V_Id with the PYMT entry type, fetches eleven
        /// rows (for 9, 8, 1 to 7, 10 and 11), copies sign fields for the extra accounts, and adds
        /// the invoice references from GetAgainstInv.
        /// </summary>
        public Payment Read(long VoucherId)
        {
            MySqlDataReader dsRecord = null;
            try
            {
                Payment objData = new Payment();
                Voucher objWIFile1 = new Voucher();
                Voucher objWIFile2 = new Voucher();
                Voucher objWIFile3 = new Voucher();
                Voucher objWIFile4 = new Voucher();
                Voucher objWIFile5 = new Voucher();
                Voucher objWIFile6 = new Voucher();
                Voucher objWIFile7 = new Voucher();
                Voucher objWIFile8 = new Voucher();
                Voucher objWIFile9 = new Voucher();
                Voucher objWIFile10 = new Voucher();
                Voucher objWIFile11 = new Voucher();
                cn = objCmp.ConnectForReader(0);
                // Execute the command
                string strSQL = "select * from vouchers where V_Id=" + VoucherId + " and V_EntryType='PYMT'";
                MySqlCommand myCommand = new MySqlCommand(strSQL, cn);
                // Execute the command and get dataset
                dsRecord = myCommand.ExecuteReader();

                if (dsRecord.HasRows)
                {
                    // Returns the row for 9 (header, supplier and customer), 8 (cash), 1 (cash or
                    // bank and payment mode), 2 to 7 (Account2 to Account7), and 10 and 11, which
                    // go to Account9 and Account10.
                    objWIFile1 = oVDL.Read(VoucherId, 9, "PYMT");
                    objWIFile2 = oVDL.Read(VoucherId, 8, "PYMT");
                    objWIFile3 = oVDL.Read(VoucherId, 1, "PYMT");
                    objWIFile4 = oVDL.Read(VoucherId, 2, "PYMT");
                    objWIFile5 = oVDL.Read(VoucherId, 3, "PYMT");
                    objWIFile6 = oVDL.Read(VoucherId, 4, "PYMT");
                    objWIFile7 = oVDL.Read(VoucherId, 5, "PYMT");
                    objWIFile8 = oVDL.Read(VoucherId, 6, "PYMT");
                    objWIFile9 = oVDL.Read(VoucherId, 7, "PYMT");
                    objWIFile10 = oVDL.Read(VoucherId, 10, "PYMT");
                    objWIFile11 = oVDL.Read(VoucherId, 11, "PYMT");


                    objData.ID__V_Id = objWIFile1.ID__V_Id;
                    objData.MacId__V_MacId = objWIFile1.MacId__V_MacId;
                    objData.RecordId__V_RecId = objWIFile1.RecordId__V_RecId;
                    objData.SerialNumber__V_SrNo = 0;
                    // Beyond ReadNew's header fields, this also copies entry date, year and bank
                    // date from the row fetched with 9.
                    objData.EntryDate__V_EntryDate = objWIFile1.EntryDate__V_EntryDate;
                    objData.VoucherDate__V_Date = objWIFile1.VoucherDate__V_Date;
                    objData.Year__V_Year = objWIFile1.Year__V_Year;
                    objData.AccountId__V_AccId = 0;
                    objData.Amount__V_Amt = objWIFile1.Amount__V_Amt;
                    objData.AmountSign__V_Sign = "A";
                    objData.RefNo__V_RefNo = objWIFile1.RefNo__V_RefNo;
                    objData.RefType__V_RefType = objWIFile1.RefType__V_RefType;
                    objData.Remarks__V_Remarks = objWIFile1.Remarks__V_Remarks;
                    objData.Extra1__V_Extra1 = objWIFile1.Extra1__V_Extra1;
                    objData.VoucherType__V_Type = objWIFile1.VoucherType__V_Type;
                    objData.Prefix__V_Prefix = objWIFile1.Prefix__V_Prefix;
                    objData.Suffix__V_Suffix = objWIFile1.Suffix__V_Suffix;
                    objData.VchNo__V_VchNo = objWIFile1.VchNo__V_VchNo;
                    objData.VoucherNo__V_VoucherNo = objWIFile1.VoucherNo__V_VoucherNo;
                    objData.VoucherType2__V_Type2 = objWIFile1.VoucherType2__V_Type2;
                    objData.Prefix2__V_Prefix2 = objWIFile1.Prefix2__V_Prefix2;
                    objData.Suffix2__V_Suffix2 = objWIFile1.Suffix2__V_Suffix2;
                    objData.VchNo2__V_VchNo2 = objWIFile1.VchNo2__V_VchNo2;
                    objData.VoucherNo2__V_VoucherNo2 = objWIFile1.VoucherNo2__V_VoucherNo2;
                    objData.Flag__V_Flag = objWIFile1.Flag__V_Flag;
                    objData.Extra1__V_Extra1 = objWIFile1.Extra1__V_Extra1;
                    objData.Extra2__V_Extra2 = objWIFile1.Extra2__V_Extra2;
                    objData.Extra3__V_Extra3 = objWIFile1.Extra3__V_Extra3;
                    objData.BankDate__V_BankDate = objWIFile1.BankDate__V_BankDate;
                    objData.SupplierAccountId = objWIFile1.AccountId__V_AccId;
                    objData.SupplierAccountName = objWIFile1.AccountName;
                    objData.SupplierAmount = objWIFile1.Amount__V_Amt;
                    // The customer is taken from the second account id on the row fetched with 9,
                    // not from a separate row.
                    objData.CustomerAccountId = objWIFile1.Account2Id__V_Acc2Id;
                    objData.CustName = objWIFile1.CustName;
                    // Payment mode comes from the cash or bank row fetched with 1, not from the
                    // header row.
                    objData.PymtMode__V_PymtMode = objWIFile3.PymtMode__V_PymtMode;

                    objData.CashBankAccountId = objWIFile3.AccountId__V_AccId;
                    objData.CashBankAccountName = objWIFile3.AccountName;
                    objData.CashBankAmount = objWIFile3.Amount__V_Amt;




                    // As in ReadForAdvance, each slot is filled only when its fetched account id
                    // is positive, so absent rows leave the defaults.
                    if (objWIFile2.AccountId__V_AccId > 0)
                    {
                        objData.CashAccId = objWIFile2.AccountId__V_AccId;
                        objData.CashAccName = objWIFile2.AccountName;

                        objData.CashAmt = objWIFile2.Amount__V_Amt;
                    }

                    if (objWIFile4.AccountId__V_AccId > 0)
                    {
                        objData.Account2Id = objWIFile4.AccountId__V_AccId;
                        objData.Account2Name = objWIFile4.AccountName;
                        objData.Account2Amt = objWIFile4.Amount__V_Amt;
                        // The row's own sign is copied for each extra account, while the header
                        // sign stays fixed at "A".
                        objData.Account2Sign = objWIFile4.AmountSign__V_Sign;
                    }

                    if (objWIFile5.AccountId__V_AccId > 0)
                    {
                        objData.Account3Id = objWIFile5.AccountId__V_AccId;
                        objData.Account3Name = objWIFile5.AccountName;
                        objData.Account3Amt = objWIFile5.Amount__V_Amt;
                        objData.Account3Sign = objWIFile5.AmountSign__V_Sign;
                    }
                    if (objWIFile6.AccountId__V_AccId > 0)
                    {
                        objData.Account4Id = objWIFile6.AccountId__V_AccId;
                        objData.Account4Name = objWIFile6.AccountName;
                        objData.Account4Amt = objWIFile6.Amount__V_Amt;
                        objData.Account4Sign = objWIFile6.AmountSign__V_Sign;

                    }
                    if (objWIFile7.AccountId__V_AccId > 0)
                    {
                        objData.Account5Id = objWIFile7.AccountId__V_AccId;
                        objData.Account5Name = objWIFile7.AccountName;
                        objData.Account5Amt = objWIFile7.Amount__V_Amt;
                        objData.Account5Sign = objWIFile7.AmountSign__V_Sign;

                    }
                    if (objWIFile8.AccountId__V_AccId > 0)
                    {
                        objData.Account6Id = objWIFile8.AccountId__V_AccId;
                        objData.Account6Name = objWIFile8.AccountName;
                        objData.Account6Amt = objWIFile8.Amount__V_Amt;
                        objData.Account6Sign = objWIFile8.AmountSign__V_Sign;

                    }
                    if (objWIFile9.AccountId__V_AccId > 0)
                    {
                        objData.Account7Id = objWIFile9.AccountId__V_AccId;
                        objData.Account7Name = objWIFile9.AccountName;
                        objData.Account7Amt = objWIFile9.Amount__V_Amt;
                        objData.Account7Sign = objWIFile9.AmountSign__V_Sign;

                    }
                    // The result for 10 fills Account9 and the result for 11 fills Account10; no
                    // Account8 field is set in this method.
                    if (objWIFile10.AccountId__V_AccId > 0)
                    {
                        objData.Account9Id = objWIFile10.AccountId__V_AccId;
                        objData.Account9Name = objWIFile10.AccountName;
                        objData.Account9Amt = objWIFile10.Amount__V_Amt;
                        objData.Account9Sign = objWIFile10.AmountSign__V_Sign;

                    }
                    if (objWIFile11.AccountId__V_AccId > 0)
                    {
                        objData.Account10Id = objWIFile11.AccountId__V_AccId;
                        objData.Account10Name = objWIFile11.AccountName;
                        objData.Account10Amt = objWIFile11.Amount__V_Amt;
                        objData.Account10Sign = objWIFile11.AmountSign__V_Sign;

                    }

                    // These locals are passed by ref so GetAgainstInv can return the referenced
                    // amount and two id lists besides its return value.
                    Double ExRefAmt = 0;
                    string ListDebitRefNo_ID = "";
                    string ListDebitSupp_ID = "";
                    // Runs only after the header is filled, because it needs the Payment's ID and
                    // voucher number. Its return value becomes Invno, and the ref outputs become
                    // RefAmt, RefIds and RefIdsSupp.
                    objData.Invno = GetAgainstInv(objData.ID__V_Id, objData.VoucherNo__V_VoucherNo.ToString(), ref ExRefAmt, ref ListDebitRefNo_ID, ref ListDebitSupp_ID);
                    objData.RefAmt = ExRefAmt;
                    objData.RefIds = ListDebitRefNo_ID;
                    objData.RefIdsSupp = ListDebitSupp_ID;

                }

                dsRecord.Close();
                return objData;
            }
            catch (Exception Ex)
            {
                if (dsRecord != null) dsRecord.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region ReadInvId
        /// <summary>
        /// Returns the R_Id of the first reference row whose R_RefId, R_OrderId and PYMT type all
        /// match. It returns 0 when no row matches, when R_Id is empty, or after an exception.
        /// </summary>
        public int ReadInvId(long VoucherId, long OrderId)
        {
            MySqlDataReader dsRecord = null;
            try
            {
                int InvId = 0;
                cn = objCmp.ConnectForReader(0);
                // Execute the command
                MySqlCommand myCommand = new MySqlCommand("select * from reference where R_RefId=" + VoucherId + " and R_OrderId = " + OrderId + " and R_Type='PYMT'", cn);
                // Execute the command and get dataset
                dsRecord = myCommand.ExecuteReader();

                // When several rows match, only the first one read decides the result.
                if (dsRecord.HasRows)
                {
                    // Read the data into object
                    dsRecord.Read();
                    // The empty-string test also covers a DBNull column, whose ToString() is "".
                    // For example, a stored value of 42 converts to 42, while a value beyond the
                    // Int32 range throws and the method returns 0 from the catch.
                    if (dsRecord["R_Id"].ToString() != "" && dsRecord["R_Id"] != null) InvId = Convert.ToInt32(dsRecord["R_Id"].ToString());
                }
                dsRecord.Close();
                return InvId;
            }
            catch (Exception Ex)
            {
                if (dsRecord != null) dsRecord.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region ReadAdvPymt
        /// <summary>
        /// Reads an 'I' entry-type voucher that must match both V_Id and V_OrderId. It fetches only
        /// two rows through ReadAdvpymt: the one for 9 fills the header and supplier, and the one
        /// for 1 fills cash or bank.
        /// </summary>
        public Payment ReadAdvPymt(long VoucherId, long OrderId)
        {
            MySqlDataReader dsRecord = null;
            try
            {
                Payment objData = new Payment();
                Voucher objWIFile1 = new Voucher();
                Voucher objWIFile2 = new Voucher();
                Voucher objWIFile3 = new Voucher();
                cn = objCmp.ConnectForReader(0);
                // Execute the command
                MySqlCommand myCommand = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId + " and V_OrderId = " + OrderId + " and V_EntryType='I'", cn);
                // Execute the command and get dataset
                dsRecord = myCommand.ExecuteReader();

                // As in the other loaders, the reader only tests for existence; with no match an
                // empty Payment is returned.
                if (dsRecord.HasRows)
                {

                    objWIFile1 = oVDL.ReadAdvpymt(VoucherId, 9, "I");

                    objWIFile2 = oVDL.ReadAdvpymt(VoucherId, 1, "I");

                    // The header mapping is the same as in ReadNew, setting serial and account id
                    // to 0 and the sign to "A".
                    objData.ID__V_Id = objWIFile1.ID__V_Id;
                    objData.MacId__V_MacId = objWIFile1.MacId__V_MacId;
                    objData.RecordId__V_RecId = objWIFile1.RecordId__V_RecId;
                    objData.SerialNumber__V_SrNo = 0;
                    objData.VoucherDate__V_Date = objWIFile1.VoucherDate__V_Date;
                    objData.AccountId__V_AccId = 0;
                    objData.Amount__V_Amt = objWIFile1.Amount__V_Amt;
                    objData.AmountSign__V_Sign = "A";
                    objData.RefNo__V_RefNo = objWIFile1.RefNo__V_RefNo;
                    objData.RefType__V_RefType = objWIFile1.RefType__V_RefType;
                    objData.Remarks__V_Remarks = objWIFile1.Remarks__V_Remarks;
                    objData.VoucherType__V_Type = objWIFile1.VoucherType__V_Type;
                    objData.Prefix__V_Prefix = objWIFile1.Prefix__V_Prefix;
                    objData.Suffix__V_Suffix = objWIFile1.Suffix__V_Suffix;
                    objData.VchNo__V_VchNo = objWIFile1.VchNo__V_VchNo;
                    objData.VoucherNo__V_VoucherNo = objWIFile1.VoucherNo__V_VoucherNo;
                    objData.VoucherType2__V_Type2 = objWIFile1.VoucherType2__V_Type2;
                    objData.Prefix2__V_Prefix2 = objWIFile1.Prefix2__V_Prefix2;
                    objData.Suffix2__V_Suffix2 = objWIFile1.Suffix2__V_Suffix2;
                    objData.VchNo2__V_VchNo2 = objWIFile1.VchNo2__V_VchNo2;
                    objData.VoucherNo2__V_VoucherNo2 = objWIFile1.VoucherNo2__V_VoucherNo2;
                    objData.Flag__V_Flag = objWIFile1.Flag__V_Flag;
                    objData.Extra1__V_Extra1 = objWIFile1.Extra1__V_Extra1;
                    objData.Extra2__V_Extra2 = objWIFile1.Extra2__V_Extra2;
                    objData.Extra3__V_Extra3 = objWIFile1.Extra3__V_Extra3;
                    objData.SupplierAccountId = objWIFile1.AccountId__V_AccId;
                    objData.SupplierAccountName = objWIFile1.AccountName;
                    objData.SupplierAmount = objWIFile1.Amount__V_Amt;
                    objData.CashBankAccountId = objWIFile2.AccountId__V_AccId;
                    objData.CashBankAccountName = objWIFile2.AccountName;
                    objData.CashBankAmount = objWIFile2.Amount__V_Amt;



                    if (objWIFile3.AccountId__V_AccId > 0)
                    {
                        objData.CashAccId = objWIFile3.AccountId__V_AccId;
                        objData.CashAccName = objWIFile3.AccountName;
                        objData.CashAmt = objWIFile3.Amount__V_Amt;
                    }




                }
                dsRecord.Close();
                // On success the reader is closed before returning; the catch closes it when an
                // exception interrupts the mapping.
                return objData;
            }
            catch (Exception Ex)
            {
                if (dsRecord != null) dsRecord.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Returns 1 after the vouchers, reference details, invoice links and reference master
        /// entries are removed or reset and the balances are recomputed. Returns 0 if any step
        /// throws; the steps that already ran before the throw are not undone here.
        /// </summary>
        public Int32 Delete(long id)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strSQL;
                // The account ids are read before the delete because afterwards the rows no longer
                // exist to tell which balances changed.
                strSQL = "select *  from vouchers where V_Id=" + id + " and V_EntryType in ('PYMT')";

                MySqlCommand MyCmd = new MySqlCommand(strSQL, cn);

                // Holds the account ids of the payment's voucher rows so their balances can be
                // recomputed after the rows are gone. One slot exists for each of lines 1 to 11,
                // so a twelfth row would throw inside the read loop and the whole delete would end
                // in the catch block, returning 0 with nothing removed.
                string[] PrvAccId = new string[11];

                // Ids are stored in read order from index 0, so the filled slots are contiguous
                // and the loop below can stop at the first null.
                MySqlDataReader dsData = MyCmd.ExecuteReader();
                int x = 0;
                while (dsData.Read())
                {
                    // The id goes through Int64 and back to a string, so an empty or non-numeric
                    // V_AccId throws here before anything has been deleted.
                    Int64 val = Convert.ToInt64(dsData["V_AccId"].ToString());
                    PrvAccId[x] = val.ToString();
                    x++;
                }
                dsData.Close();

                // A fresh connection is taken here after the reader above is closed; the delete
                // and updates that follow all run on this new connection.
                strSQL = "Delete from vouchers where V_Id=" + id + " and V_EntryType='PYMT'";
                // The delete and every later statement in this method use the connection assigned
                // here.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand myCommand = new MySqlCommand(strSQL, cn);
                myCommand.ExecuteNonQuery();

                // Removes the reference detail rows of this payment; these are the rows that
                // ReadForAdvance joins on RD_Id.
                strSQL = "delete from reference_details where RD_Id = " + id + " And RD_Type = 'PYMT'";
                MySqlCommand cmdrfDtl = new MySqlCommand(strSQL, cn);
                cmdrfDtl.ExecuteNonQuery();

                // Invoices linked through IM_VId have their commission, net amount and links fully
                // cleared. This runs first, and it sets IM_RefId to 0 on those rows.
                strSQL = "Update invoice_master  set IM_CommDue = 0,IM_CommRcvd = 0,IM_CommFlag = null,IM_NetAmt = 0,IM_VId = 0,IM_RefId = 0 where IM_VId = " + id + " " ;
                MySqlCommand myCmdInv = new MySqlCommand(strSQL, cn);
                myCmdInv.ExecuteNonQuery();

                // Matches only invoices whose IM_RefId still equals the id. For example, an
                // invoice with both IM_VId and IM_RefId equal to the id is reset by the previous
                // update (flag set to null) and is not reached here, so it does not get flag 'F'.
                strSQL = "Update invoice_master  set IM_CommRcvd = 0,IM_CommFlag = 'F', IM_RefId = 0 where  IM_RefId = " + id + "  ";
                MySqlCommand myCmdInv1 = new MySqlCommand(strSQL, cn);
                myCmdInv1.ExecuteNonQuery();

                // Clears this payment's entries in the reference master using the same id and the
                // PYMT type.
                Delete_From_reference_Master_Transaction(id, "PYMT");


                // Recomputes opening and closing balances only after all deletions, so the totals
                // no longer include this payment. An account appearing on several rows is
                // recomputed once for each occurrence.
                for (int i = 0; i < PrvAccId.Length; i++)
                {
                    if (PrvAccId[i] != null)
                    {
                        Int64 AccId = long.Parse(PrvAccId[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        // The first empty slot marks the end of the collected ids, since they were
                        // filled in order from index 0.
                        break;
                    }
                }
                // The reader opened in the try block is closed before this point only on the
                // normal path; the catch below does not close it.
                return 1;
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A 0 result tells the caller the delete failed, but it does not tell how far the
                // steps got before the error.
                return 0;
            }
        }


        #endregion
    }
}
