/*
 * Saves one agency payment as two mirrored voucher sets in the vouchers table, then writes its
 * bill references and updates the figures that depend on them. SaveBRIBERIO first settles the
 * machine id, record id and voucher Id, and on an edit it deletes the old rows. It then fills
 * eleven Voucher objects from oReceipt for the payment side and saves the party line plus every
 * line with a non-zero amount. The same objects are then rewritten in place with the receipt type,
 * prefix, number and reversed signs, and saved again. Last, the three reference detail lists are
 * stamped and saved through ObjAmiDL, the reference master and invoice updates run, and the
 * advance figures are recomputed for the order.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using Weldano;
#endregion

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        #region Save Direct Sales Partywise Bill
        /// <summary>
        /// Saves one agency payment as a matched pair of voucher sets sharing one Id: a "PYMT" set
        /// and a mirrored "RCPT" set. Each set has one line per account and amount on oReceipt. It
        /// then stores bill reference rows, updates the related invoice and advance figures, and
        /// returns the Id, or 0 after reporting any error.
        /// </summary>
        public long SaveBRIBERIO(Payment oReceipt, string SaveFlag, List<ABM6_reference.referenceM> ObjreferenceMLst, List<ABM6_reference.referenceD> ObjRefDLst, List<ABM6_reference.referenceD> ObjRefCLst, List<ABM6_reference.referenceD> ObjRefGRLst)
        {
            // Every step, from numbering to the advance update, runs inside this one try. No
            // transaction is opened in this method. If any call throws partway, the rows saved
            // before that point stay in the database and the caller receives 0.
            try
            {
                long Id;
                // These three values come from the incoming voucher and are kept for every flag
                // except "New". A flag that is neither "New" nor "Edit" deletes no old rows and
                // draws no new numbers. The saves below then add their lines beside any rows
                // already stored under that Id.
                int MacId = oReceipt.MacId__V_MacId;
                long RecordId = oReceipt.RecordId__V_RecId;
                Id = oReceipt.ID__V_Id;
                // Only "New" draws a fresh machine id, record id and voucher Id. "Edit" and any
                // other flag keep the values carried on oReceipt, so an edit writes its rows back
                // under the same Id.
                if (SaveFlag == "New")
                {
                    // The machine id comes from the global object of the running instance, not
                    // from oReceipt. A voucher first saved here is stamped with this machine, and
                    // both GetRecId calls on the next line look up numbers for it.
                    MacId = oGlobal.MacId;
                    // The record id must come before GetId, because the voucher Id is built from
                    // it with the "G" series. The payment writes "PYMT" and "RCPT" rows under this
                    // Id, so the number is one that neither series has used yet.
                    RecordId = Math.Max(oVDL.GetRecId(MacId, "PYMT"), oVDL.GetRecId(MacId, "RCPT"));
                    // Convert.ToInt32 throws an OverflowException when RecordId is outside the int
                    // range. The method then ends in the catch and returns 0, and on this branch
                    // no row has been written yet.
                    Id = oVDL.GetId("G", Convert.ToInt32(RecordId));
                }
                if (SaveFlag == "Edit")
                {
                    // The connection is stored in the field cn. In this method it is used only for
                    // the delete commands below. The voucher and reference saves go through oVDL
                    // and ObjAmiDL instead.
                    cn = objCmp.ConnectForReader(1L);

                    // Both the payment and the receipt rows of this Id are removed. Every line
                    // below is then saved as "New", so an edit that drops an account does not
                    // leave its old line behind.
                    String StrQuery = "Delete from vouchers where V_Id=@V_Id and V_EntryType in ('RCPT','PYMT')";
                    // The command text stays fixed and the Id goes in as a parameter through
                    // AddWithValue. The MySQL driver binds the value, so no number is joined into
                    // the SQL string.
                    MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(StrQuery, cn);
                    // The delete keys on oReceipt.ID__V_Id, not on the local Id. On this branch
                    // the two hold the same value, because only the "New" branch replaces Id. If
                    // edits are ever given a new number, this key has to follow the local Id.
                    mySqlCommand.Parameters.AddWithValue("@V_Id", oReceipt.ID__V_Id);
                    // The count of deleted rows that ExecuteNonQuery returns is not checked. An Id
                    // with no stored rows deletes nothing, and the method goes on to save the
                    // lines as if they were new.
                    mySqlCommand.ExecuteNonQuery();
                    // Old reference rows of a type are cleared only when the new list for that
                    // type has entries. If an edit sends an empty list, the existing rows of that
                    // type stay in place.
                    if (ObjRefDLst.Count > 0)
                    {
                        // Clears the bill reference rows of type "PYMT" for this Id. These are the
                        // rows that the ObjRefDLst loop further down writes again.
                        StrQuery = "delete from reference_details where RD_Id = @RD_Id And RD_Type = 'PYMT'";
                        MySql.Data.MySqlClient.MySqlCommand mySqlCommandRef = new MySql.Data.MySqlClient.MySqlCommand(StrQuery, cn);
                        mySqlCommandRef.Parameters.AddWithValue("@RD_Id", oReceipt.ID__V_Id);
                        mySqlCommandRef.ExecuteNonQuery();
                    }
                    if (ObjRefCLst.Count > 0)
                    {
                        // Clears the "PYMTC" rows for this Id, the ones rebuilt from ObjRefCLst
                        // further down.
                        StrQuery = "delete from reference_details where RD_Id = @RD_Id And RD_Type = 'PYMTC'";
                        MySql.Data.MySqlClient.MySqlCommand mySqlCommandRef = new MySql.Data.MySqlClient.MySqlCommand(StrQuery, cn);
                        mySqlCommandRef.Parameters.AddWithValue("@RD_Id", oReceipt.ID__V_Id);
                        mySqlCommandRef.ExecuteNonQuery();
                    }
                    if (ObjRefGRLst.Count > 0)
                    {
                        // Same clearing as above for the "GR" rows. These are keyed by the voucher
                        // Id, not by the account.
                        StrQuery = "  delete from reference_details where RD_Id = @RD_Id And RD_Type = 'GR';";
                        MySql.Data.MySqlClient.MySqlCommand mySqlCommandRef = new MySql.Data.MySqlClient.MySqlCommand(StrQuery, cn);
                        mySqlCommandRef.Parameters.AddWithValue("@RD_Id", oReceipt.ID__V_Id);
                        mySqlCommandRef.ExecuteNonQuery();
                    }
                }
                //PYMT

                Voucher oPayment = oReceipt.Clone();
                // Every payment line takes the local Id. On "New" that is the number just drawn,
                // not the Id that arrived on oReceipt.
                oPayment.ID__V_Id = Id;
                oPayment.EntryType__V_EntryType = "PYMT";
                oPayment.MacId__V_MacId = MacId;
                oPayment.RecordId__V_RecId = RecordId;
                // Serial numbers fix the line order within a voucher: cash-bank 1, accounts 2 to
                // 7, cash 8, party 9, Account9 10, Account10 11. The receipt side reuses the same
                // numbers, so each receipt line pairs with its payment line by serial.
                oPayment.SerialNumber__V_SrNo = 9; //Party
                oPayment.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPayment.Year__V_Year = oReceipt.Year__V_Year;
                // Only the party line carries both sides of the deal: the supplier as the account
                // and the customer as the second account.
                oPayment.AccountId__V_AccId = oReceipt.SupplierAccountId;
                oPayment.Account2Id__V_Acc2Id = oReceipt.CustomerAccountId;
                // The party line takes SupplierAmount as it is. Unlike the account slots, it has
                // no negative check. A negative supplier amount is therefore stored negative, with
                // sign "D".
                oPayment.Amount__V_Amt = oReceipt.SupplierAmount;
                // The words are built from the line's own amount field, so the stored figure and
                // its words always come from the same value.
                oPayment.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPayment.Amount__V_Amt, "");

                // On the payment the party is debited and every other account is credited. The
                // receipt side reverses each sign.
                oPayment.AmountSign__V_Sign = "D";
                // Dates, order id and the AgainInvNo value are copied onto every line of both
                // vouchers. Any single row can then be matched to the same order and bill without
                // reading the rest.
                oPayment.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPayment.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPayment.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPayment.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPayment.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                // onAccAmt is repeated on every line of both vouchers rather than kept once per
                // voucher. Each copy holds oReceipt's full figure, not a share of it.
                oPayment.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account2Id
                Voucher oPaymentAcc2 = oReceipt.Clone();
                oPaymentAcc2.ID__V_Id = Id;
                oPaymentAcc2.EntryType__V_EntryType = "PYMT";
                oPaymentAcc2.MacId__V_MacId = MacId;
                oPaymentAcc2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc2.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc2.RecordId__V_RecId = RecordId;
                oPaymentAcc2.SerialNumber__V_SrNo = 2;
                oPaymentAcc2.AccountId__V_AccId = oReceipt.Account2Id;
                oPaymentAcc2.Amount__V_Amt = oReceipt.Account2Amt;
                // Payment account lines default to credit, the side opposite the party's debit.
                // This way the party line and the account lines fall on opposite sides of the same
                // voucher.
                oPaymentAcc2.AmountSign__V_Sign = "C";
                // A negative entered amount is stored as a positive amount with the opposite sign.
                // For example, Account2Amt = -250 gives amount 250 with sign "D" instead of 250
                // "C". This flip must run before the amount is turned into words, so the words
                // never carry a minus sign.
                if (oReceipt.Account2Amt < 0)
                {
                    oPaymentAcc2.Amount__V_Amt = (-1) * oReceipt.Account2Amt;
                    oPaymentAcc2.AmountSign__V_Sign = "D";
                }
                oPaymentAcc2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc2.Amount__V_Amt, "");
                oPaymentAcc2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc2.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc2.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc2.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc2.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;



                //Account3Id
                Voucher oPaymentAcc3 = oReceipt.Clone();
                oPaymentAcc3.ID__V_Id = Id;
                oPaymentAcc3.EntryType__V_EntryType = "PYMT";
                oPaymentAcc3.MacId__V_MacId = MacId;
                oPaymentAcc3.RecordId__V_RecId = RecordId;
                oPaymentAcc3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc3.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc3.SerialNumber__V_SrNo = 3;
                oPaymentAcc3.AccountId__V_AccId = oReceipt.Account3Id;
                oPaymentAcc3.Amount__V_Amt = oReceipt.Account3Amt;
                oPaymentAcc3.AmountSign__V_Sign = "C";
                // The test is strictly less than zero. An amount of exactly 0 keeps sign "C" and
                // its words, and the non-zero check before saving then leaves it out.
                if (oReceipt.Account3Amt < 0)
                {
                    oPaymentAcc3.Amount__V_Amt = (-1) * oReceipt.Account3Amt;
                    oPaymentAcc3.AmountSign__V_Sign = "D";
                }
                oPaymentAcc3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc3.Amount__V_Amt, "");



                oPaymentAcc3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc3.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc3.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc3.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc3.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account4Id

                Voucher oPaymentAcc4 = oReceipt.Clone();
                oPaymentAcc4.ID__V_Id = Id;
                oPaymentAcc4.EntryType__V_EntryType = "PYMT";
                oPaymentAcc4.MacId__V_MacId = MacId;
                oPaymentAcc4.RecordId__V_RecId = RecordId;
                oPaymentAcc4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc4.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc4.SerialNumber__V_SrNo = 4;
                oPaymentAcc4.AccountId__V_AccId = oReceipt.Account4Id;
                oPaymentAcc4.Amount__V_Amt = oReceipt.Account4Amt;
                oPaymentAcc4.AmountSign__V_Sign = "C";
                if (oReceipt.Account4Amt < 0)
                {
                    oPaymentAcc4.Amount__V_Amt = (-1) * oReceipt.Account4Amt;
                    oPaymentAcc4.AmountSign__V_Sign = "D";
                }
                oPaymentAcc4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc4.Amount__V_Amt, "");



                oPaymentAcc4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc4.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc4.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc4.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc4.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;


                //Account5Id
                Voucher oPaymentAcc5 = oReceipt.Clone();
                oPaymentAcc5.ID__V_Id = Id;
                oPaymentAcc5.EntryType__V_EntryType = "PYMT";
                oPaymentAcc5.MacId__V_MacId = MacId;
                oPaymentAcc5.RecordId__V_RecId = RecordId;
                oPaymentAcc5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc5.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc5.SerialNumber__V_SrNo = 5;
                oPaymentAcc5.AccountId__V_AccId = oReceipt.Account5Id;
                oPaymentAcc5.Amount__V_Amt = oReceipt.Account5Amt;
                oPaymentAcc5.AmountSign__V_Sign = "C";
                if (oReceipt.Account5Amt < 0)
                {
                    oPaymentAcc5.Amount__V_Amt = (-1) * oReceipt.Account5Amt;
                    oPaymentAcc5.AmountSign__V_Sign = "D";
                }
                oPaymentAcc5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc5.Amount__V_Amt, "");



                oPaymentAcc5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc5.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc5.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc5.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc5.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;



                //Account6Id
                Voucher oPaymentAcc6 = oReceipt.Clone();
                oPaymentAcc6.ID__V_Id = Id;
                oPaymentAcc6.EntryType__V_EntryType = "PYMT";
                oPaymentAcc6.MacId__V_MacId = MacId;
                oPaymentAcc6.RecordId__V_RecId = RecordId;
                oPaymentAcc6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc6.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc6.SerialNumber__V_SrNo = 6;
                oPaymentAcc6.AccountId__V_AccId = oReceipt.Account6Id;
                oPaymentAcc6.Amount__V_Amt = oReceipt.Account6Amt;
                oPaymentAcc6.AmountSign__V_Sign = "C";
                if (oReceipt.Account6Amt < 0)
                {
                    oPaymentAcc6.Amount__V_Amt = (-1) * oReceipt.Account6Amt;
                    oPaymentAcc6.AmountSign__V_Sign = "D";
                }
                oPaymentAcc6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc6.Amount__V_Amt, "");


                oPaymentAcc6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc6.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc6.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc6.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                oPaymentAcc6.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account7Id
                Voucher oPaymentAcc7 = oReceipt.Clone();
                oPaymentAcc7.ID__V_Id = Id;
                oPaymentAcc7.EntryType__V_EntryType = "PYMT";
                oPaymentAcc7.MacId__V_MacId = MacId;
                oPaymentAcc7.RecordId__V_RecId = RecordId;
                oPaymentAcc7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc7.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc7.SerialNumber__V_SrNo = 7;
                oPaymentAcc7.AccountId__V_AccId = oReceipt.Account7Id;
                oPaymentAcc7.Amount__V_Amt = oReceipt.Account7Amt;
                oPaymentAcc7.AmountSign__V_Sign = "C";
                if (oReceipt.Account7Amt < 0)
                {
                    oPaymentAcc7.Amount__V_Amt = (-1) * oReceipt.Account7Amt;
                    oPaymentAcc7.AmountSign__V_Sign = "D";
                }
                oPaymentAcc7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc7.Amount__V_Amt, "");


                oPaymentAcc7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc7.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc7.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc7.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc7.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account9Id
                Voucher oPaymentAccA = oReceipt.Clone();
                oPaymentAccA.ID__V_Id = Id;
                oPaymentAccA.EntryType__V_EntryType = "PYMT";
                oPaymentAccA.MacId__V_MacId = MacId;
                oPaymentAccA.RecordId__V_RecId = RecordId;
                oPaymentAccA.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAccA.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAccA.SerialNumber__V_SrNo = 10;
                oPaymentAccA.AccountId__V_AccId = oReceipt.Account9Id;
                oPaymentAccA.Amount__V_Amt = oReceipt.Account9Amt;
                oPaymentAccA.AmountSign__V_Sign = "C";
                if (oReceipt.Account9Amt < 0)
                {
                    oPaymentAccA.Amount__V_Amt = (-1) * oReceipt.Account9Amt;
                    oPaymentAccA.AmountSign__V_Sign = "D";
                }
                oPaymentAccA.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAccA.Amount__V_Amt, "");

                oPaymentAccA.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAccA.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAccA.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAccA.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAccA.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAccA.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account10Id
                Voucher oPaymentAcc8 = oReceipt.Clone();
                oPaymentAcc8.ID__V_Id = Id;
                oPaymentAcc8.EntryType__V_EntryType = "PYMT";
                oPaymentAcc8.MacId__V_MacId = MacId;
                oPaymentAcc8.RecordId__V_RecId = RecordId;
                oPaymentAcc8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAcc8.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAcc8.SerialNumber__V_SrNo = 11;
                oPaymentAcc8.AccountId__V_AccId = oReceipt.Account10Id;
                oPaymentAcc8.Amount__V_Amt = oReceipt.Account10Amt;
                oPaymentAcc8.AmountSign__V_Sign = "C";
                if (oReceipt.Account10Amt < 0)
                {
                    oPaymentAcc8.Amount__V_Amt = (-1) * oReceipt.Account10Amt;
                    oPaymentAcc8.AmountSign__V_Sign = "D";
                }
                oPaymentAcc8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc8.Amount__V_Amt, "");


                oPaymentAcc8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc8.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc8.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc8.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc8.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc8.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account8Id CashAccId	CashAmt
                Voucher oPaymentAccCash = oReceipt.Clone();
                oPaymentAccCash.ID__V_Id = Id;
                oPaymentAccCash.EntryType__V_EntryType = "PYMT";
                oPaymentAccCash.MacId__V_MacId = MacId;
                oPaymentAccCash.RecordId__V_RecId = RecordId;
                oPaymentAccCash.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAccCash.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAccCash.SerialNumber__V_SrNo = 8;
                // The cash line's account comes from CashAccId, not from a numbered account slot.
                oPaymentAccCash.AccountId__V_AccId = oReceipt.CashAccId;
                // The cash and cash-bank lines have no negative check. Whatever amount is entered
                // is stored with a fixed sign: "C" here and "D" on the receipt.
                oPaymentAccCash.Amount__V_Amt = oReceipt.CashAmt;
                // No sign flip runs on this line, so CurrencyToWord receives CashAmt exactly as
                // entered, including a negative value.
                oPaymentAccCash.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAccCash.Amount__V_Amt, "");
                oPaymentAccCash.AmountSign__V_Sign = "C";
                oPaymentAccCash.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPayment.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAccCash.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAccCash.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAccCash.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAccCash.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                //CashBankAccountId CashBankAmount
                Voucher oPaymentAccCashBank = oReceipt.Clone();
                oPaymentAccCashBank.ID__V_Id = Id;
                oPaymentAccCashBank.EntryType__V_EntryType = "PYMT";
                oPaymentAccCashBank.MacId__V_MacId = MacId;
                oPaymentAccCashBank.RecordId__V_RecId = RecordId;
                oPaymentAccCashBank.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oPaymentAccCashBank.Year__V_Year = oReceipt.Year__V_Year;
                oPaymentAccCashBank.SerialNumber__V_SrNo = 1;
                oPaymentAccCashBank.AccountId__V_AccId = oReceipt.CashBankAccountId;
                oPaymentAccCashBank.Amount__V_Amt = oReceipt.CashBankAmount;
                oPaymentAccCashBank.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAccCashBank.Amount__V_Amt, "");
                oPaymentAccCashBank.AmountSign__V_Sign = "C";
                oPaymentAccCashBank.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAccCashBank.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAccCashBank.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAccCashBank.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAccCashBank.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAccCashBank.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                // The party line is always saved, even at zero. Every other line is saved only
                // when its amount is non-zero, so unused account slots leave no rows.
                oVDL.Save(oPayment, "New");
                // The test is != 0, so a negative cash-bank or cash amount still gets saved, with
                // its fixed sign and its negative value.
                if (oPaymentAccCashBank.Amount__V_Amt != 0)
                {
                    // Each line is saved with "New" even on an edit. This works because the edit
                    // branch has already removed every "PYMT" and "RCPT" row of this Id.
                    oVDL.Save(oPaymentAccCashBank, "New");
                }
                if (oPaymentAccCash.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAccCash, "New");
                }
                // For account slots the amount is already positive after any flip, so this test
                // skips only slots entered as zero.
                if (oPaymentAcc2.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc2, "New");
                }
                if (oPaymentAcc3.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc3, "New");
                }
                if (oPaymentAcc4.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc4, "New");
                }
                if (oPaymentAcc5.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc5, "New");
                }
                if (oPaymentAcc6.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc6, "New");
                }
                if (oPaymentAcc7.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc7, "New");
                }

                if (oPaymentAccA.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAccA, "New");
                }
                if (oPaymentAcc8.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc8, "New");
                }
                //RCPT	
                oPayment.ID__V_Id = Id;
                // Each object has only the fields that differ on the receipt assigned again. Any
                // field left untouched keeps its value from the payment pass, and for those fields
                // the two vouchers are meant to agree.
                oPayment.EntryType__V_EntryType = "RCPT";
                // Type and prefix are set only for the receipt. The payment lines saved above kept
                // whatever the clone gave them.
                oPayment.VoucherType__V_Type = "Receipt";
                oPayment.Prefix__V_Prefix = "RC";
                // The receipt number keeps the payment number's tail after its first three
                // characters. For example, "PY-0042" becomes "0042" and then "RC-0042". A number
                // shorter than three characters makes Substring throw, and the method then ends in
                // the catch and returns 0 with the payment rows already saved.
                String VE = oPayment.VoucherNo__V_VoucherNo.ToString();
                // A number of exactly three characters leaves an empty tail, so the receipt number
                // becomes just "RC-". A null voucher number makes the ToString call above throw,
                // and the method returns 0 from the catch.
                VE = VE.Substring(3, VE.Length - 3);
                // The new number is written back onto oPayment, while VE keeps only the tail. The
                // other receipt lines therefore build their number from VE, not from this field.
                oPayment.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPayment.MacId__V_MacId = MacId;
                oPayment.RecordId__V_RecId = RecordId;
                // Both vouchers now share Id and serial, so those two alone no longer pick out a
                // row. The entry type is what tells a payment line from its receipt line.
                oPayment.SerialNumber__V_SrNo = 9;
                oPayment.AccountId__V_AccId = oReceipt.SupplierAccountId;
                oPayment.Account2Id__V_Acc2Id = oReceipt.CustomerAccountId;
                // The receipt party line also takes SupplierAmount unchanged. A negative value
                // stays negative here, now with sign "C".
                oPayment.Amount__V_Amt = oReceipt.SupplierAmount;
                oPayment.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPayment.Amount__V_Amt, "");
                // The mirror of the payment's debit to the party, so the two vouchers offset each
                // other line by line.
                oPayment.AmountSign__V_Sign = "C";
                oPayment.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPayment.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPayment.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPayment.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPayment.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPayment.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                //Account2Id
                oPaymentAcc2.ID__V_Id = Id;
                oPaymentAcc2.EntryType__V_EntryType = "RCPT";
                oPaymentAcc2.VoucherType__V_Type = "Receipt";
                oPaymentAcc2.Prefix__V_Prefix = "RC";
                // Every receipt line reuses VE, which was derived once from the party line, so all
                // lines of the receipt share one number.
                oPaymentAcc2.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc2.MacId__V_MacId = MacId;
                oPaymentAcc2.RecordId__V_RecId = RecordId;
                // Serial 2 again, matching the payment row built from Account2.
                oPaymentAcc2.SerialNumber__V_SrNo = 2;
                oPaymentAcc2.AccountId__V_AccId = oReceipt.Account2Id;
                oPaymentAcc2.Amount__V_Amt = oReceipt.Account2Amt;
                // Receipt lines default to debit. A negative amount again flips to credit with its
                // absolute value. For example, -250 becomes 250 "C".
                oPaymentAcc2.AmountSign__V_Sign = "D";
                if (oReceipt.Account2Amt < 0)
                {
                    oPaymentAcc2.Amount__V_Amt = (-1) * oReceipt.Account2Amt;
                    oPaymentAcc2.AmountSign__V_Sign = "C";
                }
                // The words are built again from the amount just reset from Account2Amt. Without
                // this call, the words for a changed or flipped amount would not match it.
                oPaymentAcc2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc2.Amount__V_Amt, "");
                oPaymentAcc2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc2.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc2.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc2.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc2.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;



                //Account3Id
                oPaymentAcc3.ID__V_Id = Id;
                // Slot 3 gets the same receipt treatment as slot 2: entry type, type, prefix, the
                // shared number, then the amount with reversed sign.
                oPaymentAcc3.EntryType__V_EntryType = "RCPT";
                oPaymentAcc3.VoucherType__V_Type = "Receipt";
                oPaymentAcc3.Prefix__V_Prefix = "RC";
                oPaymentAcc3.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc3.MacId__V_MacId = MacId;
                oPaymentAcc3.RecordId__V_RecId = RecordId;
                oPaymentAcc3.SerialNumber__V_SrNo = 3;
                oPaymentAcc3.AccountId__V_AccId = oReceipt.Account3Id;
                oPaymentAcc3.Amount__V_Amt = oReceipt.Account3Amt;
                // The receipt default "D" mirrors the payment's "C". For example, an Account3Amt
                // of 400 gives 400 "C" on the payment and 400 "D" on the receipt, so the two rows
                // cancel.
                oPaymentAcc3.AmountSign__V_Sign = "D";
                if (oReceipt.Account3Amt < 0)
                {
                    oPaymentAcc3.Amount__V_Amt = (-1) * oReceipt.Account3Amt;
                    oPaymentAcc3.AmountSign__V_Sign = "C";
                }
                oPaymentAcc3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc3.Amount__V_Amt, "");



                oPaymentAcc3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc3.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc3.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc3.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                oPaymentAcc3.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account4Id

                oPaymentAcc4.ID__V_Id = Id;
                // Slot 4 is rewritten for the receipt under serial 4, matching its payment row.
                oPaymentAcc4.EntryType__V_EntryType = "RCPT";
                oPaymentAcc4.VoucherType__V_Type = "Receipt";
                oPaymentAcc4.Prefix__V_Prefix = "RC";
                oPaymentAcc4.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc4.MacId__V_MacId = MacId;
                oPaymentAcc4.RecordId__V_RecId = RecordId;
                oPaymentAcc4.SerialNumber__V_SrNo = 4;
                oPaymentAcc4.AccountId__V_AccId = oReceipt.Account4Id;
                oPaymentAcc4.Amount__V_Amt = oReceipt.Account4Amt;
                // An Account4Amt of -75 gives 75 "D" on the payment and 75 "C" on the receipt. The
                // absolute value is the same on both sides and the signs stay opposite.
                oPaymentAcc4.AmountSign__V_Sign = "D";
                if (oReceipt.Account4Amt < 0)
                {
                    oPaymentAcc4.Amount__V_Amt = (-1) * oReceipt.Account4Amt;
                    oPaymentAcc4.AmountSign__V_Sign = "C";
                }
                oPaymentAcc4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc4.Amount__V_Amt, "");



                oPaymentAcc4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc4.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc4.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc4.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                oPaymentAcc4.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account5Id
                oPaymentAcc5.ID__V_Id = Id;
                // Slot 5 is rewritten for the receipt under serial 5.
                oPaymentAcc5.EntryType__V_EntryType = "RCPT";
                oPaymentAcc5.VoucherType__V_Type = "Receipt";
                oPaymentAcc5.Prefix__V_Prefix = "RC";
                oPaymentAcc5.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc5.MacId__V_MacId = MacId;
                oPaymentAcc5.RecordId__V_RecId = RecordId;
                oPaymentAcc5.SerialNumber__V_SrNo = 5;
                oPaymentAcc5.AccountId__V_AccId = oReceipt.Account5Id;
                oPaymentAcc5.Amount__V_Amt = oReceipt.Account5Amt;
                oPaymentAcc5.AmountSign__V_Sign = "D";
                if (oReceipt.Account5Amt < 0)
                {
                    oPaymentAcc5.Amount__V_Amt = (-1) * oReceipt.Account5Amt;
                    oPaymentAcc5.AmountSign__V_Sign = "C";
                }
                oPaymentAcc5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc5.Amount__V_Amt, "");



                oPaymentAcc5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc5.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc5.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc5.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                oPaymentAcc5.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account6Id
                oPaymentAcc6.ID__V_Id = Id;
                // Slot 6 is rewritten for the receipt under serial 6.
                oPaymentAcc6.EntryType__V_EntryType = "RCPT";
                oPaymentAcc6.VoucherType__V_Type = "Receipt";
                oPaymentAcc6.Prefix__V_Prefix = "RC";
                oPaymentAcc6.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc6.MacId__V_MacId = MacId;
                oPaymentAcc6.RecordId__V_RecId = RecordId;
                oPaymentAcc6.SerialNumber__V_SrNo = 6;
                oPaymentAcc6.AccountId__V_AccId = oReceipt.Account6Id;
                oPaymentAcc6.Amount__V_Amt = oReceipt.Account6Amt;
                oPaymentAcc6.AmountSign__V_Sign = "D";
                if (oReceipt.Account6Amt < 0)
                {
                    oPaymentAcc6.Amount__V_Amt = (-1) * oReceipt.Account6Amt;
                    oPaymentAcc6.AmountSign__V_Sign = "C";
                }
                oPaymentAcc6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc6.Amount__V_Amt, "");


                oPaymentAcc6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc6.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc6.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc6.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc6.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account7Id
                oPaymentAcc7.ID__V_Id = Id;
                // Slot 7 is rewritten for the receipt under serial 7.
                oPaymentAcc7.EntryType__V_EntryType = "RCPT";
                oPaymentAcc7.VoucherType__V_Type = "Receipt";
                oPaymentAcc7.Prefix__V_Prefix = "RC";
                oPaymentAcc7.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc7.MacId__V_MacId = MacId;
                oPaymentAcc7.RecordId__V_RecId = RecordId;
                oPaymentAcc7.SerialNumber__V_SrNo = 7;
                oPaymentAcc7.AccountId__V_AccId = oReceipt.Account7Id;
                oPaymentAcc7.Amount__V_Amt = oReceipt.Account7Amt;
                oPaymentAcc7.AmountSign__V_Sign = "D";
                if (oReceipt.Account7Amt < 0)
                {
                    oPaymentAcc7.Amount__V_Amt = (-1) * oReceipt.Account7Amt;
                    oPaymentAcc7.AmountSign__V_Sign = "C";
                }
                oPaymentAcc7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc7.Amount__V_Amt, "");


                oPaymentAcc7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc7.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc7.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc7.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc7.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account9Id
                oPaymentAccA.ID__V_Id = Id;
                // Account9 keeps serial 10 on the receipt as well, matching the payment row of
                // oPaymentAccA.
                oPaymentAccA.EntryType__V_EntryType = "RCPT";
                oPaymentAccA.VoucherType__V_Type = "Receipt";
                oPaymentAccA.Prefix__V_Prefix = "RC";
                oPaymentAccA.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAccA.MacId__V_MacId = MacId;
                oPaymentAccA.RecordId__V_RecId = RecordId;
                oPaymentAccA.SerialNumber__V_SrNo = 10;
                oPaymentAccA.AccountId__V_AccId = oReceipt.Account9Id;
                oPaymentAccA.Amount__V_Amt = oReceipt.Account9Amt;
                oPaymentAccA.AmountSign__V_Sign = "D";
                if (oReceipt.Account9Amt < 0)
                {
                    oPaymentAccA.Amount__V_Amt = (-1) * oReceipt.Account9Amt;
                    oPaymentAccA.AmountSign__V_Sign = "C";
                }
                oPaymentAccA.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAccA.Amount__V_Amt, "");

                oPaymentAccA.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAccA.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAccA.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAccA.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAccA.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAccA.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account10Id
                oPaymentAcc8.ID__V_Id = Id;
                // oPaymentAcc8 still holds Account10 and serial 11, as it did on the payment side.
                oPaymentAcc8.EntryType__V_EntryType = "RCPT";
                oPaymentAcc8.VoucherType__V_Type = "Receipt";
                oPaymentAcc8.Prefix__V_Prefix = "RC";
                oPaymentAcc8.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAcc8.MacId__V_MacId = MacId;
                oPaymentAcc8.RecordId__V_RecId = RecordId;
                oPaymentAcc8.SerialNumber__V_SrNo = 11;
                oPaymentAcc8.AccountId__V_AccId = oReceipt.Account10Id;
                oPaymentAcc8.Amount__V_Amt = oReceipt.Account10Amt;
                oPaymentAcc8.AmountSign__V_Sign = "D";
                if (oReceipt.Account10Amt < 0)
                {
                    oPaymentAcc8.Amount__V_Amt = (-1) * oReceipt.Account10Amt;
                    oPaymentAcc8.AmountSign__V_Sign = "C";
                }
                oPaymentAcc8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAcc8.Amount__V_Amt, "");


                oPaymentAcc8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAcc8.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAcc8.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAcc8.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAcc8.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAcc8.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;

                //Account8Id CashAccId	CashAmt
                oPaymentAccCash.ID__V_Id = Id;
                // The cash line on the receipt keeps serial 8 and CashAccId, and it takes the
                // shared receipt number built from VE.
                oPaymentAccCash.EntryType__V_EntryType = "RCPT";
                oPaymentAccCash.VoucherType__V_Type = "Receipt";
                oPaymentAccCash.Prefix__V_Prefix = "RC";
                oPaymentAccCash.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAccCash.MacId__V_MacId = MacId;
                oPaymentAccCash.RecordId__V_RecId = RecordId;
                oPaymentAccCash.SerialNumber__V_SrNo = 8;
                oPaymentAccCash.AccountId__V_AccId = oReceipt.CashAccId;
                oPaymentAccCash.Amount__V_Amt = oReceipt.CashAmt;
                oPaymentAccCash.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAccCash.Amount__V_Amt, "");
                // The cash line on the receipt is debited, the opposite of its credit on the
                // payment.
                oPaymentAccCash.AmountSign__V_Sign = "D";
                oPaymentAccCash.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPayment.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAccCash.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAccCash.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAccCash.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAccCash.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                //CashBankAccountId CashBankAmount
                oPaymentAccCashBank.ID__V_Id = Id;
                // The cash-bank line on the receipt keeps serial 1 and is debited with
                // CashBankAmount as entered. This mirrors its credit on the payment.
                oPaymentAccCashBank.EntryType__V_EntryType = "RCPT";
                oPaymentAccCashBank.VoucherType__V_Type = "Receipt";
                oPaymentAccCashBank.Prefix__V_Prefix = "RC";
                oPaymentAccCashBank.VoucherNo__V_VoucherNo = "RC-" + VE;
                oPaymentAccCashBank.MacId__V_MacId = MacId;
                oPaymentAccCashBank.RecordId__V_RecId = RecordId;
                oPaymentAccCashBank.SerialNumber__V_SrNo = 1;
                oPaymentAccCashBank.AccountId__V_AccId = oReceipt.CashBankAccountId;
                oPaymentAccCashBank.Amount__V_Amt = oReceipt.CashBankAmount;
                oPaymentAccCashBank.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oPaymentAccCashBank.Amount__V_Amt, "");
                oPaymentAccCashBank.AmountSign__V_Sign = "D";
                oPaymentAccCashBank.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oPaymentAccCashBank.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                oPaymentAccCashBank.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                oPaymentAccCashBank.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                oPaymentAccCashBank.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;

                oPaymentAccCashBank.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                //RCPT
                oVDL.Save(oPayment, "New");
                if (oPaymentAccCashBank.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAccCashBank, "New");
                }
                if (oPaymentAccCash.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAccCash, "New");
                }
                if (oPaymentAcc2.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc2, "New");
                }
                if (oPaymentAcc3.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc3, "New");
                }
                if (oPaymentAcc4.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc4, "New");
                }
                if (oPaymentAcc5.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc5, "New");
                }
                if (oPaymentAcc6.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc6, "New");
                }
                if (oPaymentAcc7.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc7, "New");
                }

                if (oPaymentAccA.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAccA, "New");
                }
                if (oPaymentAcc8.Amount__V_Amt != 0)
                {
                    oVDL.Save(oPaymentAcc8, "New");
                }



                // Each bill reference row is stamped with the supplier account, the type "PYMT"
                // and the voucher Id before saving. This keeps it under the same key the edit path
                // deletes by.
                if (ObjRefDLst.Count > 0)
                {
                    ABM6_reference.referenceD referenceRD = new ABM6_reference.referenceD(objCmp, oGlobal);
                    // The loop writes into the caller's own list objects. After the call, each
                    // entry of ObjRefDLst holds the supplier account, type, Id and flag assigned
                    // here.
                    for (int iRD = 0; iRD < ObjRefDLst.Count; iRD++)
                    {
                        LorraTor.AmiData amiData = new LorraTor.AmiData();
                        // Rows are always tied to the supplier, whatever account the form set on
                        // them.
                        ObjRefDLst[iRD].AccId__RD_AccId = oReceipt.SupplierAccountId;
                        ObjRefDLst[iRD].Type__RD_Type = "PYMT";
                        // This is the local Id, so on "New" the rows point to the voucher Id just
                        // drawn rather than to oReceipt's.
                        ObjRefDLst[iRD].Id__RD_Id = Id;
                        ObjRefDLst[iRD].SaveFlag = "New";
                        // The row is saved through the generic data layer as an AmiData. SaveFlag
                        // is set on both the row and the cast object so the save always inserts.
                        amiData = (AmiData)ObjRefDLst[iRD];
                        amiData.SaveFlag = "New";
                        // Rows are saved one at a time. If a save throws, the rows already saved
                        // stay stored, and the lists after this one are never reached.
                        int iSave = ObjAmiDL.Save(amiData);
                    }
                }
                // Same stamping as above, with type "PYMTC". The edit path clears this type
                // separately from "PYMT".
                if (ObjRefCLst.Count > 0)
                {
                    ABM6_reference.referenceD referenceRD = new ABM6_reference.referenceD(objCmp, oGlobal);
                    for (int iRD = 0; iRD < ObjRefCLst.Count; iRD++)
                    {
                        LorraTor.AmiData amiData = new LorraTor.AmiData();
                        // These rows take the same supplier account as the "PYMT" rows. Both types
                        // for one payment then share account and Id and differ only in RD_Type.
                        ObjRefCLst[iRD].AccId__RD_AccId = oReceipt.SupplierAccountId;
                        ObjRefCLst[iRD].Type__RD_Type = "PYMTC";
                        ObjRefCLst[iRD].Id__RD_Id = Id;
                        ObjRefCLst[iRD].SaveFlag = "New";
                        amiData = (AmiData)ObjRefCLst[iRD];
                        amiData.SaveFlag = "New";
                        int iSave = ObjAmiDL.Save(amiData);
                    }
                }

                // Same stamping with type "GR", again keyed by the voucher Id and the supplier
                // account.
                if (ObjRefGRLst.Count > 0)
                {
                    ABM6_reference.referenceD referenceRD = new ABM6_reference.referenceD(objCmp, oGlobal);
                    for (int iRD = 0; iRD < ObjRefGRLst.Count; iRD++)
                    {
                        LorraTor.AmiData amiData = new LorraTor.AmiData();
                        // The GR rows also take the supplier account, not an account carried on
                        // the row.
                        ObjRefGRLst[iRD].AccId__RD_AccId = oReceipt.SupplierAccountId;
                        ObjRefGRLst[iRD].Type__RD_Type = "GR";
                        ObjRefGRLst[iRD].Id__RD_Id = Id;
                        ObjRefGRLst[iRD].SaveFlag = "New";
                        amiData = (AmiData)ObjRefGRLst[iRD];
                        amiData.SaveFlag = "New";
                        int iSave = ObjAmiDL.Save(amiData);
                    }
                }
                // The reference master rows are written before the invoice net amounts are
                // updated, and both receive the final voucher Id. Each takes the list by ref, so
                // either may change it for the next call.
                Save_Reference_Master_TransactionBRIBERIO(ref ObjreferenceMLst, Id);
                // The invoice update runs only after every voucher and reference row of this Id
                // has been saved, so its reads of this payment find them stored.
                Update_NetAmountIn_invoice_masterForBRIBERIO(ref ObjreferenceMLst, Id);
                #region Advance Payment Update
                // Advance figures are recomputed per order, from the order id on oReceipt, after
                // all vouchers for this payment are in place.
                Update_AdvancePament(oReceipt.OrderId__V_OrderId);
                #endregion

                // A non-zero return means every step above finished. Callers can use 0 as the
                // failure signal.
                return Id;

            }
            catch (Exception ex)
            {
                // The log line names the class and this method, followed by the exception message
                // and source, in the form "Err ~ Class ~ Method() : message Source : source".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The error is shown to the user before it is written to the log, so the dialog
                // must be closed before logging and the 0 return go ahead.
                MessageBox.Show(LogMessage);
                // The log receives the same text the user was shown, through the log object held
                // on the global object.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The method returns 0 and does not rethrow, so the caller never sees the
                // exception. The message box and the log are the only record of it.
                return 0;
            }
        }
        #endregion
    }
}
