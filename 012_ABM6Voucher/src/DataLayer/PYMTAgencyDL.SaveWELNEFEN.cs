/*
 * Saves one agency payment as two mirrored sets of voucher rows, a "PYMT" set and an "RCPT" set,
 * all under one Id, MacId and RecId. It then writes the reference detail rows and passes the
 * reference master list to two further methods. A "New" save draws fresh numbers from oVDL, while
 * an "Edit" save first deletes the existing voucher rows for the Id, and its reference rows when
 * new ones are supplied. Ten Voucher objects are cloned from the incoming payment, filled for the
 * payment side and saved, then re-stamped for the receipt side with debit and credit swapped and
 * saved again. The header row is always saved, and every other row only when its amount is
 * nonzero. The method returns the Id, or 0 after showing and logging any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM6_reference;
using Weldano;
using ABM6_Voucher;
using LorraTor;

namespace ABM6_Voucher.DataLayer
{
    public partial class PYMTAgencyDL
    {
        /// <summary>
        /// oReceipt carries every amount and account for both voucher sets. SaveFlag selects the
        /// path: "New" draws fresh identifiers, "Edit" deletes and rewrites the existing rows, and
        /// any other value skips both blocks and writes new rows with the MacId, RecId and Id
        /// already on oReceipt. ObjRefDLst rows are stored as type "PYMT" and ObjRefGRLst rows as
        /// type "GR". ObjreferenceMLst goes by ref to the two methods called at the end. The return
        /// value is the Id used for every row, or 0 on failure.
        /// </summary>
        public long SaveWELNEFEN(Payment oReceipt, string SaveFlag, List<ABM6_reference.referenceM> ObjreferenceMLst, List<ABM6_reference.referenceD> ObjRefDLst, List<ABM6_reference.referenceD> ObjRefGRLst)
        {
            // Every step, including the database deletes, the voucher saves and the reference
            // saves, runs inside this try. Any exception therefore ends in the single catch block,
            // which returns 0.
            try
            {
                long id;
                MySqlCommand cmd, cmd1, cmd2;
                // objvm is the header line with serial 9. objvd1 to objvd8 carry the serial that
                // matches their digit. objvd9 carries serial 10 and holds Account9Id and
                // Account9Amt.
                Voucher objvm, objvd1, objvd2, objvd3, objvd4, objvd5, objvd6, objvd7, objvd9, objvd8;
                string strr = "";
                string strrr;

                ABM6_reference.referenceD objreferenceD;


                // These start from the values on oReceipt and are changed only by the "New"
                // branch. On an edit, the rewritten rows therefore keep the identity of the
                // voucher being replaced.
                int MacId = oReceipt.MacId__V_MacId;
                long RecId = oReceipt.RecordId__V_RecId;
                id = oReceipt.ID__V_Id;
                // The comparison is exact and case-sensitive, so only the literal "New" draws
                // fresh numbers.
                if (SaveFlag == "New")
                {
                    // A new save always takes the machine id from oGlobal and ignores the one
                    // carried by oReceipt.
                    MacId = oGlobal.MacId; ;
                    // The record id is fetched per machine, so two machines can hold the same
                    // RecId. MacId and RecId are stored together on every row below. The payment
                    // writes "PYMT" and "RCPT" rows under this Id, so the number is one that
                    // neither series has used yet.
                    RecId = Math.Max(oVDL.GetRecId(MacId, "PYMT"), oVDL.GetRecId(MacId, "RCPT"));

                    // The Id is derived from the chosen RecId through GetId with the "G" key.
                    // Convert.ToInt32 throws OverflowException for a RecId outside the int range,
                    // and that lands in the catch block and returns 0.
                    id = oVDL.GetId("G", Convert.ToInt32(RecId));


                }
                // The edit path deletes and then re-inserts instead of updating. In this branch id
                // still equals oReceipt.ID__V_Id, so the deleted rows and the re-inserted rows
                // share the same V_Id.
                if (SaveFlag == "Edit")
                {
                    // cn is a member of the class, not a local. All three deletes below run on
                    // this connection.
                    cn = objCmp.ConnectForReader(1);
                    // One statement removes both the payment and the receipt rows, matching only
                    // on V_Id and the two entry types. For example, V_Id 42 removes every PYMT and
                    // RCPT row stored under 42, whatever their MacId, RecId or serial.
                    strr = "Delete from vouchers where V_Id=" + oReceipt.ID__V_Id + " and V_EntryType in ('RCPT','PYMT')";
                    cmd = new MySqlCommand(strr, cn);
                    cmd.ExecuteNonQuery();
                    // The PYMT reference details are deleted only when the caller passes at least
                    // one new detail. With an empty list, the rows already stored for the Id are
                    // left as they are.
                    if (ObjRefDLst.Count > 0)
                    {
                        strr = " delete from reference_details where RD_Id = " + oReceipt.ID__V_Id + " And RD_Type = 'PYMT';";
                        cmd1 = new MySqlCommand(strr, cn);
                        cmd1.ExecuteNonQuery();
                    }
                    // The same rule applies to the "GR" details: they are deleted only when
                    // ObjRefGRLst has entries to replace them with. The type strings match the
                    // ones written in the loops further down.
                    if (ObjRefGRLst.Count > 0)
                    {
                        strr = "  delete from reference_details where RD_Id = " + oReceipt.ID__V_Id + " And RD_Type = 'GR';";
                        cmd2 = new MySqlCommand(strr, cn);
                        cmd2.ExecuteNonQuery();
                    }

                }

                //OBJVM
                objvm = oReceipt.Clone();
                // The header line of the payment set. It debits the supplier account with
                // SupplierAmount and records the customer account as the second account.
                objvm.ID__V_Id = id;
                objvm.EntryType__V_EntryType = "PYMT";
                objvm.MacId__V_MacId = MacId;
                objvm.RecordId__V_RecId = RecId;
                // Serial 9 is kept for the header in both sets. The other lines use 1 to 8 and 10,
                // so serials are unique within one entry type.
                objvm.SerialNumber__V_SrNo = 9;
                objvm.UserId__V_UserId = oReceipt.UserId__V_UserId;
            
               
                objvm.Year__V_Year = oReceipt.Year__V_Year;
                objvm.AccountId__V_AccId = oReceipt.SupplierAccountId;
                objvm.Account2Id__V_Acc2Id = oReceipt.CustomerAccountId;
                 objvm.Amount__V_Amt = oReceipt.SupplierAmount;
                 // The header takes no sign check. A negative SupplierAmount is saved as a
                 // negative debit, and its words are built from that negative value.
                 objvm.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvm.Amount__V_Amt, "");
                objvm.AmountSign__V_Sign = "D";
                objvm.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvm.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvm.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvm.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvm.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvm.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvm.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvm.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvm.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvm.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;


                //OBJVD2
                objvd2 = oReceipt.Clone();
                objvd2.ID__V_Id = id;
                objvd2.EntryType__V_EntryType = "PYMT";
                objvd2.MacId__V_MacId = MacId;
                objvd2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd2.Year__V_Year = oReceipt.Year__V_Year;
                objvd2.RecordId__V_RecId = RecId;
                objvd2.SerialNumber__V_SrNo = 2;
                objvd2.AccountId__V_AccId = oReceipt.Account2Id;
                objvd2.Amount__V_Amt =oReceipt.Account2Amt;
                objvd2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd2.Amount__V_Amt, "");
                objvd2.AmountSign__V_Sign = "C";
                if (objvd2.Amount__V_Amt < 0)
                {
                    objvd2.Amount__V_Amt = -1 * objvd2.Amount__V_Amt;
                    objvd2.AmountSign__V_Sign = "D";
                    objvd2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd2.Amount__V_Amt, "");
                }
                objvd2.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd2.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd2.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd2.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd2.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd2.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd2.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd2.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                //OBJVD3
                objvd3 = oReceipt.Clone();
                objvd3.ID__V_Id = id;
                objvd3.EntryType__V_EntryType = "PYMT";
                objvd3.MacId__V_MacId = MacId;
                objvd3.RecordId__V_RecId = RecId;
                objvd3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd3.Year__V_Year = oReceipt.Year__V_Year;
                objvd3.SerialNumber__V_SrNo = 3;
                objvd3.AccountId__V_AccId = oReceipt.Account3Id;
                objvd3.Amount__V_Amt = oReceipt.Account3Amt;
                objvd3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd3.Amount__V_Amt, "");
                objvd3.AmountSign__V_Sign = "C";
                if (objvd3.Amount__V_Amt < 0)
                {
                    objvd3.Amount__V_Amt = -1 * objvd3.Amount__V_Amt;
                    objvd3.AmountSign__V_Sign = "D";
                    objvd3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd3.Amount__V_Amt, "");
                }
                objvd3.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd3.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd3.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd3.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd3.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd3.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd3.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd3.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                //OBJVD4
                objvd4 = oReceipt.Clone();
                objvd4.ID__V_Id = id;
                objvd4.EntryType__V_EntryType = "PYMT";
                objvd4.MacId__V_MacId = MacId;
                objvd4.RecordId__V_RecId = RecId;
                objvd4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd4.Year__V_Year = oReceipt.Year__V_Year;
                objvd4.SerialNumber__V_SrNo = 4;
                objvd4.AccountId__V_AccId = oReceipt.Account4Id;
                objvd4.Amount__V_Amt = oReceipt.Account4Amt;
                objvd4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd4.Amount__V_Amt, "");
                objvd4.AmountSign__V_Sign = "C";
                if (objvd4.Amount__V_Amt < 0)
                {
                    objvd4.Amount__V_Amt = -1 * objvd4.Amount__V_Amt;
                    objvd4.AmountSign__V_Sign = "D";
                    objvd4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd4.Amount__V_Amt, "");
                }
                objvd4.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd4.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd4.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd4.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd4.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd4.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd4.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd4.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                //OBJVD5
                objvd5 = oReceipt.Clone();
                objvd5.ID__V_Id = id;
                objvd5.EntryType__V_EntryType = "PYMT";
                objvd5.MacId__V_MacId = MacId;
                objvd5.RecordId__V_RecId = RecId;
                objvd5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd5.Year__V_Year = oReceipt.Year__V_Year;
                objvd5.SerialNumber__V_SrNo = 5;
                objvd5.AccountId__V_AccId = oReceipt.Account5Id;
                objvd5.Amount__V_Amt = oReceipt.Account5Amt;
                objvd5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd5.Amount__V_Amt, "");
                objvd5.AmountSign__V_Sign = "C";
                if (objvd5.Amount__V_Amt < 0)
                {
                    objvd5.Amount__V_Amt = -1 * objvd5.Amount__V_Amt;
                    objvd5.AmountSign__V_Sign = "D";
                    objvd5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd5.Amount__V_Amt, "");
                }
                 objvd5.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd5.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd5.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd5.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd5.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd5.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd5.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd5.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                //OBJVD6
                objvd6 = oReceipt.Clone();
                objvd6.ID__V_Id = id;
                objvd6.EntryType__V_EntryType = "PYMT";
                objvd6.MacId__V_MacId = MacId;
                objvd6.RecordId__V_RecId = RecId;
                objvd6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd6.Year__V_Year = oReceipt.Year__V_Year;
                objvd6.SerialNumber__V_SrNo = 6;
                objvd6.AccountId__V_AccId = oReceipt.Account6Id;
                objvd6.Amount__V_Amt = oReceipt.Account6Amt;
                objvd6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd6.Amount__V_Amt, "");
                objvd6.AmountSign__V_Sign = "C";
                if (objvd6.Amount__V_Amt < 0)
                {
                    objvd6.Amount__V_Amt = -1 * objvd6.Amount__V_Amt;
                    objvd6.AmountSign__V_Sign = "D";
                    objvd6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd6.Amount__V_Amt, "");
                }
                 objvd6.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd6.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd6.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd6.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd6.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd6.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd6.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd6.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                //OBJVD7
                objvd7 = oReceipt.Clone();
                objvd7.ID__V_Id = id;
                objvd7.EntryType__V_EntryType = "PYMT";
                objvd7.MacId__V_MacId = MacId;
                objvd7.RecordId__V_RecId = RecId;
                objvd7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd7.Year__V_Year = oReceipt.Year__V_Year;
                objvd7.SerialNumber__V_SrNo = 7;
                objvd7.AccountId__V_AccId = oReceipt.Account7Id;
                objvd7.Amount__V_Amt = oReceipt.Account7Amt;
                objvd7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd7.Amount__V_Amt, "");
                objvd7.AmountSign__V_Sign = "C";
                if (objvd7.Amount__V_Amt < 0)
                {
                    objvd7.Amount__V_Amt = -1 * objvd7.Amount__V_Amt;
                    objvd7.AmountSign__V_Sign = "D";
                    objvd7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd7.Amount__V_Amt, "");
                }
                 objvd7.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd7.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd7.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd7.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd7.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd7.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd7.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd7.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                //OBJVD9
                objvd9 = oReceipt.Clone();
                objvd9.ID__V_Id = id;
                objvd9.EntryType__V_EntryType = "PYMT";
                objvd9.MacId__V_MacId = MacId;
                objvd9.RecordId__V_RecId = RecId;
                objvd9.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd9.Year__V_Year = oReceipt.Year__V_Year;
                // The "others" line takes serial 10 because serial 9 already belongs to the
                // header.
                objvd9.SerialNumber__V_SrNo = 10;
                objvd9.AccountId__V_AccId = oReceipt.Account9Id;
                objvd9.Amount__V_Amt =oReceipt.Account9Amt;
                objvd9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd9.Amount__V_Amt, "");
                objvd9.AmountSign__V_Sign = "C";
                string OtherSign;
                 // The setting is read from the OthersOperator key in the PaymentAgencyNew section
                 // of the company INI file, with "+" as the default. Only the exact value "-"
                 // changes behaviour, and any other value acts like "+". The value is read once
                 // here and reused for the receipt side.
                 OtherSign = INIAccess.INIRead(oGlobal.CompanyIni,"PaymentAgencyNew","OthersOperator", "+");
                
                
                // A negative "others" amount always becomes a positive debit, whatever the
                // operator setting. For example, -80 is saved as 80 with sign "D".
                if (objvd9.Amount__V_Amt < 0)
                {
                    objvd9.Amount__V_Amt = -1 * objvd9.Amount__V_Amt;
                    objvd9.AmountSign__V_Sign = "D";
                    objvd9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd9.Amount__V_Amt, "");
                }
                else
                {
                    // With operator "-", a zero or positive amount is posted as a debit. The
                    // receipt branch below mirrors it as a credit.
                    if (OtherSign == "-")
                    {
                        objvd9.Amount__V_Amt = objvd9.Amount__V_Amt;
                        objvd9.AmountSign__V_Sign = "D";
                        objvd9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd9.Amount__V_Amt, "");
                    }
                }
              
                 objvd9.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd9.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd9.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd9.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd9.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd9.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd9.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd9.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd9.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd9.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                //OBJVD8
                objvd8 = oReceipt.Clone();
                objvd8.ID__V_Id = id;
                objvd8.EntryType__V_EntryType = "PYMT";
                objvd8.MacId__V_MacId = MacId;
                objvd8.RecordId__V_RecId = RecId;
                objvd8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd8.Year__V_Year = oReceipt.Year__V_Year;
                objvd8.SerialNumber__V_SrNo = 8;
                // The cash line takes CashAccId and CashAmt and is credited with serial 8.
                objvd8.AccountId__V_AccId = oReceipt.CashAccId;
                objvd8.Amount__V_Amt = oReceipt.CashAmt;
                objvd8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd8.Amount__V_Amt, "");
                // Neither cash line, objvd8 here nor objvd1 below, has a negative check. Each
                // keeps its amount as given, with the fixed sign.
                objvd8.AmountSign__V_Sign = "C";
           
              objvm.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd8.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd8.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd8.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd8.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd8.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd8.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvm.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvm.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                //OBJVD1
                objvd1 = oReceipt.Clone();
                objvd1.ID__V_Id = id;
                objvd1.EntryType__V_EntryType = "PYMT";
                objvd1.MacId__V_MacId = MacId;
                objvd1.RecordId__V_RecId = RecId;
                objvd1.UserId__V_UserId = oReceipt.UserId__V_UserId;
                objvd1.Year__V_Year = oReceipt.Year__V_Year;
                objvd1.SerialNumber__V_SrNo = 1;
                // The cash/bank line credits CashBankAccountId with CashBankAmount under serial 1.
                objvd1.AccountId__V_AccId = oReceipt.CashBankAccountId;
                objvd1.Amount__V_Amt = oReceipt.CashBankAmount;
                objvd1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd1.Amount__V_Amt, "");
                objvd1.AmountSign__V_Sign = "C";
                objvd1.EntryDate__V_EntryDate = oReceipt.EntryDate__V_EntryDate;
                objvd1.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd1.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd1.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd1.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd1.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd1.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd1.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd1.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd1.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;


                 // The header is saved first and without an amount check, with false as the third
                 // argument. The receipt header below passes true. These saves must run before the
                 // receipt pass, because that pass overwrites the same objects.
                 oVDL.Save(objvm, "New",false);
                if (objvd1.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd1, "New");
                }
               if (objvd8.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd8, "New");
                }
                if (objvd2.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd2, "New");
                }
                if (objvd3.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd3, "New");
                }
                if (objvd4.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd4, "New");
                }
                if (objvd5.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd5, "New");
                }
                if (objvd6.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd6, "New");
                }
                if (objvd7.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd7, "New");
                }
                if (objvd9.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd9, "New");
                }



                // The receipt set reuses the ten objects already saved for the payment instead of
                // cloning again. Any field not reassigned below, such as the user, year or entry
                // date, keeps its payment-pass value.
                objvm.ID__V_Id = id;
                objvm.EntryType__V_EntryType = "RCPT";
                // Voucher type and prefix are set only in this pass. The payment rows keep
                // whatever the clone of oReceipt carried.
                objvm.VoucherType__V_Type = "Receipt";
                objvm.Prefix__V_Prefix = "RC";
                // The receipt number is taken from objvm as it stands after the payment header
                // save.
                strrr = objvm.VoucherNo__V_VoucherNo.ToString();
                // The first three characters are dropped and "RC-" is put in their place, so a
                // number like "PY-105" becomes "RC-105". The number must have at least three
                // characters. Otherwise Substring throws, and the method ends in the catch block
                // and returns 0.
                strrr = strrr.Substring(3, strrr.Length - 3);
                objvm.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvm.MacId__V_MacId = MacId;
                objvm.RecordId__V_RecId = RecId;
                // Each receipt row keeps the serial of its payment twin, so a PYMT row and its
                // RCPT row can be matched by Id and serial.
                objvm.SerialNumber__V_SrNo = 9;
                objvm.AccountId__V_AccId = oReceipt.SupplierAccountId;
                objvm.Account2Id__V_Acc2Id = oReceipt.CustomerAccountId;
                 objvm.Amount__V_Amt =oReceipt.SupplierAmount;
                 objvm.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvm.Amount__V_Amt, "");
                // The receipt header credits the supplier with the amount the payment header
                // debited.
                objvm.AmountSign__V_Sign = "C";
                objvm.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvm.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvm.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvm.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvm.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvm.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd8.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvm.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvm.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd2.ID__V_Id = id;
                objvd2.EntryType__V_EntryType = "RCPT";
                objvd2.VoucherType__V_Type = "Receipt";
                objvd2.Prefix__V_Prefix = "RC";
                // Every receipt row carries the same "RC-" number derived from the header.
                objvd2.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd2.MacId__V_MacId = MacId;
                objvd2.RecordId__V_RecId = RecId;
                objvd2.SerialNumber__V_SrNo = 2;
                objvd2.AccountId__V_AccId = oReceipt.Account2Id;
                objvd2.Amount__V_Amt = oReceipt.Account2Amt;
                objvd2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd2.Amount__V_Amt, "");
                // The receipt mirrors the payment: a positive amount is a debit here, where the
                // payment credited it. A negative amount flips to a positive credit, so
                // Account2Amt of -250 gives 250 "C" here against 250 "D" in the payment.
                objvd2.AmountSign__V_Sign = "D";
                if (objvd2.Amount__V_Amt < 0)
                {
                    objvd2.Amount__V_Amt = -1 * objvd2.Amount__V_Amt;
                    objvd2.AmountSign__V_Sign = "C";
                    objvd2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd2.Amount__V_Amt, "");
                }
                objvd2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd2.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd2.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd2.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd2.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                objvd2.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd2.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd2.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;

                objvd3.ID__V_Id = id;
                objvd3.EntryType__V_EntryType = "RCPT";
                objvd3.VoucherType__V_Type = "Receipt";
                objvd3.Prefix__V_Prefix = "RC";
                objvd3.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd3.MacId__V_MacId = MacId;
                objvd3.RecordId__V_RecId = RecId;
                objvd3.SerialNumber__V_SrNo = 3;
                objvd3.AccountId__V_AccId = oReceipt.Account3Id;
                objvd3.Amount__V_Amt = oReceipt.Account3Amt;
                objvd3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd3.Amount__V_Amt, "");
                objvd3.AmountSign__V_Sign = "D";
                if (objvd3.Amount__V_Amt < 0)
                {
                    objvd3.Amount__V_Amt = -1 * objvd3.Amount__V_Amt;
                    objvd3.AmountSign__V_Sign = "C";
                    objvd3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd3.Amount__V_Amt, "");
                }
                objvd3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd3.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd3.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd3.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd3.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd3.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd3.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd3.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd4.ID__V_Id = id;
                objvd4.EntryType__V_EntryType = "RCPT";
                objvd4.VoucherType__V_Type = "Receipt";
                objvd4.Prefix__V_Prefix = "RC";
                objvd4.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd4.MacId__V_MacId = MacId;
                objvd4.RecordId__V_RecId = RecId;
                objvd4.SerialNumber__V_SrNo = 4;
                objvd4.AccountId__V_AccId = oReceipt.Account4Id;
                objvd4.Amount__V_Amt = oReceipt.Account4Amt;
                objvd4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd4.Amount__V_Amt, "");
                objvd4.AmountSign__V_Sign = "D";
                if (objvd4.Amount__V_Amt < 0)
                {
                    objvd4.Amount__V_Amt = -1 * objvd4.Amount__V_Amt;
                    objvd4.AmountSign__V_Sign = "C";
                    objvd4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd4.Amount__V_Amt, "");
                }
                objvd4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd4.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd4.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd4.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd4.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd4.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd4.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd4.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd5.ID__V_Id = id;
                objvd5.EntryType__V_EntryType = "RCPT";
                objvd5.VoucherType__V_Type = "Receipt";
                objvd5.Prefix__V_Prefix = "RC";
                objvd5.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd5.MacId__V_MacId = MacId;
                objvd5.RecordId__V_RecId = RecId;
                objvd5.SerialNumber__V_SrNo = 5;
                objvd5.AccountId__V_AccId = oReceipt.Account5Id;
                objvd5.Amount__V_Amt = oReceipt.Account5Amt;
                objvd5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd5.Amount__V_Amt, "");
                objvd5.AmountSign__V_Sign = "D";
                if (objvd5.Amount__V_Amt < 0)
                {
                    objvd5.Amount__V_Amt = -1 * objvd5.Amount__V_Amt;
                    objvd5.AmountSign__V_Sign = "C";
                    objvd5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd5.Amount__V_Amt, "");
                }
                objvd5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd5.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd5.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd5.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd5.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd5.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd5.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd5.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd6.ID__V_Id = id;
                objvd6.EntryType__V_EntryType = "RCPT";
                objvd6.VoucherType__V_Type = "Receipt";
                objvd6.Prefix__V_Prefix = "RC";
                objvd6.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd6.MacId__V_MacId = MacId;
                objvd6.RecordId__V_RecId = RecId;
                objvd6.SerialNumber__V_SrNo = 6;
                objvd6.AccountId__V_AccId = oReceipt.Account6Id;
                objvd6.Amount__V_Amt = oReceipt.Account6Amt;
                objvd6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd6.Amount__V_Amt, "");
                objvd6.AmountSign__V_Sign = "D";
                if (objvd6.Amount__V_Amt < 0)
                {
                    objvd6.Amount__V_Amt = -1 * objvd6.Amount__V_Amt;
                    objvd6.AmountSign__V_Sign = "C";
                    objvd6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd6.Amount__V_Amt, "");
                }
                objvd6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd6.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd6.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd6.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd6.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd6.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd6.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd6.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd7.ID__V_Id = id;
                objvd7.EntryType__V_EntryType = "RCPT";
                objvd7.VoucherType__V_Type = "Receipt";
                objvd7.Prefix__V_Prefix = "RC";
                objvd7.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd7.MacId__V_MacId = MacId;
                objvd7.RecordId__V_RecId = RecId;
                objvd7.SerialNumber__V_SrNo = 7;
                objvd7.AccountId__V_AccId = oReceipt.Account7Id;
                objvd7.Amount__V_Amt = oReceipt.Account7Amt;
                objvd7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd7.Amount__V_Amt, "");
                objvd7.AmountSign__V_Sign = "D";
                if (objvd7.Amount__V_Amt < 0)
                {
                    objvd7.Amount__V_Amt = -1 * objvd7.Amount__V_Amt;
                    objvd7.AmountSign__V_Sign = "C";
                    objvd7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd7.Amount__V_Amt, "");
                }
                objvd7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd7.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd7.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd7.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd7.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd7.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd7.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd7.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd9.ID__V_Id = id;
                objvd9.EntryType__V_EntryType = "RCPT";
                objvd9.VoucherType__V_Type = "Receipt";
                objvd9.Prefix__V_Prefix = "RC";
                objvd9.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd9.MacId__V_MacId = MacId;
                objvd9.RecordId__V_RecId = RecId;
                objvd9.SerialNumber__V_SrNo = 10;
                objvd9.AccountId__V_AccId = oReceipt.Account9Id;
                // In the receipt the "others" line mirrors the payment sign, including the
                // OthersOperator rule for a zero or positive amount.
                objvd9.Amount__V_Amt = oReceipt.Account9Amt;
                objvd9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd9.Amount__V_Amt, "");
                // Worked example for Account9Amt 500: with operator "-" the payment saved 500 "D"
                // and the receipt gets 500 "C"; with "+" the payment saved 500 "C" and the receipt
                // gets 500 "D".
                objvd9.AmountSign__V_Sign = OtherSign == "-" ? "C" : "D";
                // A negative "others" amount always becomes a positive credit in the receipt,
                // matching the positive debit the payment stored for it.
                if (objvd9.Amount__V_Amt < 0)
                {
                    objvd9.Amount__V_Amt = -1 * objvd9.Amount__V_Amt;
                    objvd9.AmountSign__V_Sign = "C";
                    objvd9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd9.Amount__V_Amt, "");
                }
                objvd9.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd9.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd9.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd9.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd9.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd9.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd9.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd9.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd9.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd8.ID__V_Id = id;
                objvd8.EntryType__V_EntryType = "RCPT";
                objvd8.VoucherType__V_Type = "Receipt";
                objvd8.Prefix__V_Prefix = "RC";
                objvd8.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd8.MacId__V_MacId = MacId;
                objvd8.RecordId__V_RecId = RecId;
                objvd8.SerialNumber__V_SrNo =8;
                objvd8.AccountId__V_AccId = oReceipt.CashAccId;
                // The cash amount is read again from oReceipt, so it is the same figure as in the
                // payment, now with the opposite sign.
                objvd8.Amount__V_Amt = oReceipt.CashAmt;
                objvd8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd8.Amount__V_Amt, "");
                // The cash line is debited in the receipt where the payment credited it, again
                // with no negative check.
                objvd8.AmountSign__V_Sign = "D";
                objvd8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd8.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd8.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd8.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd8.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd8.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvm.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvm.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvm.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;

                objvd1.ID__V_Id = id;
                objvd1.EntryType__V_EntryType = "RCPT";
                objvd1.VoucherType__V_Type = "Receipt";
                objvd1.Prefix__V_Prefix = "RC";
                objvd1.VoucherNo__V_VoucherNo = "RC-" + strrr;
                objvd1.MacId__V_MacId = MacId;
                objvd1.RecordId__V_RecId = RecId;
                objvd1.SerialNumber__V_SrNo = 1;
                objvd1.AccountId__V_AccId = oReceipt.CashBankAccountId;
                objvd1.Amount__V_Amt =oReceipt.CashBankAmount;
                objvd1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objvd1.Amount__V_Amt, "");
                // The cash/bank line is debited in the receipt, mirroring its payment credit.
                objvd1.AmountSign__V_Sign = "D";
                objvd1.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                objvd1.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
                objvd1.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                objvd1.onAccAmt__V_onAccAmt = oReceipt.onAccAmt__V_onAccAmt;
                objvd1.onAccAmt1__V_onAccAmt1 = oReceipt.onAccAmt1__V_onAccAmt1;
                objvd1.onAccAmt2__V_onAccAmt2 = oReceipt.onAccAmt2__V_onAccAmt2;
                objvd1.AgainInvNo__V_AgainInvNo = oReceipt.AgainInvNo__V_AgainInvNo;
                objvd1.Extra3__V_Extra3 = oReceipt.Extra3__V_Extra3;
                objvd1.Remarks__V_Remarks = oReceipt.Remarks__V_Remarks;
                    // The receipt header is saved before its lines and, like the payment header,
                    // without an amount check.
                    oVDL.Save(objvm, "New",true);
                // The amounts come from the same source fields as in the payment pass. A line
                // skipped in the payment set is therefore also skipped here, and the two sets hold
                // matching serials.
                if (objvd1.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd1, "New");
                }
                if (objvd8.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd8, "New");
                }
                    
                if (objvd2.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd2, "New");
                }
                if (objvd3.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd3, "New");
                }
                if (objvd4.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd4, "New");
                }
                if (objvd5.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd5, "New");
                }
                if (objvd6.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd6, "New");
                }
                if (objvd7.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd7, "New");
                }
                if (objvd9.Amount__V_Amt != 0)
                {
                    oVDL.Save(objvd9, "New");
                }
                 //----------SAVE REFERENCE DETAILS---------------
                if (ObjRefDLst.Count > 0)
                {
                   // A referenceD is built from objCmp and oGlobal before the loop. The rows
                   // themselves are saved through ObjAmiDL.
                   objreferenceD = new ABM6_reference.referenceD(objCmp, oGlobal);

                    // Each detail is saved separately in list order, so the number of rows written
                    // equals the list count.
                    for (int i = 0; i < ObjRefDLst.Count; i++)

                    {
                        int Creturn;
                        AmiData objrefD = new AmiData();
                        // Every detail is stamped with the supplier account, type "PYMT", the
                        // final Id and a "New" flag before saving. The objects in the caller's
                        // list are changed in place, so the caller sees these values afterwards.
                        ObjRefDLst[i].AccId__RD_AccId = oReceipt.SupplierAccountId;
                        ObjRefDLst[i].Type__RD_Type ="PYMT";
                        ObjRefDLst[i].Id__RD_Id = id;
                        ObjRefDLst[i].SaveFlag = "New";
                        // The cast requires each list item to be an AmiData. Any other type throws
                        // InvalidCastException and returns 0 through the catch block.
                        objrefD = (AmiData)ObjRefDLst[i];
                        objrefD.SaveFlag = "New";
                        // Each row is always saved as new. On an edit this depends on the delete
                        // above having cleared the old PYMT rows for the Id.
                        Creturn = ObjAmiDL.Save(objrefD);
                        
                    }

                }
                // Goods return details follow the same steps as the PYMT details, under the "GR"
                // type.
                if (ObjRefGRLst.Count > 0)
                {
                    objreferenceD = new ABM6_reference.referenceD(objCmp, oGlobal);

                    for (int i = 0; i < ObjRefGRLst.Count; i++)

                    {
                        int Creturn;
                        AmiData objrefD = new AmiData();
                        ObjRefGRLst[i].AccId__RD_AccId = oReceipt.SupplierAccountId;
                        // The "GR" type matches the one the edit path deletes, so an edit replaces
                        // these rows instead of duplicating them.
                        ObjRefGRLst[i].Type__RD_Type = "GR";
                        ObjRefGRLst[i].Id__RD_Id = id;
                        ObjRefGRLst[i].SaveFlag = "New";
                        objrefD = (AmiData)ObjRefGRLst[i];
                        objrefD.SaveFlag = "New";
                        Creturn = ObjAmiDL.Save(objrefD);

                    }

                }
                //---------------SAVE OTHER DETAILS IN TO INVOICE MASTER----------
                Save_Reference_Master_TransactionBRIBERIO(ref ObjreferenceMLst, id);

                // This runs after the master transaction save, with the same list by ref and the
                // same Id. It sees any change that the previous call made to the list.
                Update_NetAmountIn_invoice_masterForBRIBERIO(ref ObjreferenceMLst, id);
                // The same Id is stamped on every voucher and reference row written above. On an
                // edit it equals oReceipt.ID__V_Id.
                return id;
            }
            catch (Exception ex)
            {
                // The message joins the runtime type name, the current method name, the exception
                // message and its source. For example: "Err ~ PYMTAgencyDL ~  SaveWELNEFEN()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog is modal, so the log write below runs only after the user closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A return of 0 is how callers learn that the save ended in an exception.
                return 0;
            }
        }

    }
}
