/*
 * Records a supplier payment in MySQL as voucher rows plus the reference rows that link it to
 * invoices. GetVchNo proposes the next payment voucher number for the company's current year, and
 * Validate_RcptNo checks that a number is not already used by another payment. Save turns one
 * Payment into up to nine Voucher rows sharing one Id. It writes them through VoucherDL and the
 * reference details through AmiDataDL, then calls Save_Reference_Master_Transaction, which
 * rewrites the reference rows and calls Update_InvoiceCleared_Flag for each one. Each method
 * except the constructor catches its own exceptions, shows and logs the message, and returns 0 or
 * false.
 */
using LorraTor;
using ABM6_Voucher.DataLayer;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM6_Voucher.DataLayer
{
  public partial class PYMTAgencyDL
    {
        /// <summary>
        /// Supplies every database connection through ConnectForReader and the CurrentYear used to
        /// scope voucher numbers.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Reassigned by every method that queries, so it only ever holds the connection most
        /// recently opened by this instance.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        VoucherDL oVDL;
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Rebuilt in each catch block as "Err ~ class ~ method() : message Source : source" before
        /// it is shown and written to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Builds VoucherDL and AmiDataDL from the same company and global objects, so voucher
        /// rows, reference rows and detail rows are all written in the same context.
        /// </summary>
        public PYMTAgencyDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Returns the highest Payment voucher number for the current year plus one, for example 42
        /// when the maximum stored is 41. It returns 1 when the year has no Payment vouchers yet
        /// and 0 on any exception.
        /// </summary>
        public int GetVchNo()
        {
            try
            {
              // Connects with argument 2, while the other methods here pass 0.
              cn = objCmp.ConnectForReader(2);
                int VchNo = 0;
                MySqlCommand cmd = new MySqlCommand("select max(V_VchNo) from vouchers where V_Type='Payment' and V_Year = @Year ", cn);
                // The year is bound as the string form of CurrentYear, so V_Year is compared
                // against that text.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                MySqlDataReader dr = cmd.ExecuteReader();
                // A max() query without GROUP BY returns a single row, so this branch is taken and
                // VchNo keeps its initial 0 only if the reader yields no rows.
                if (dr.HasRows)
                {
                    dr.Read();
                    // max() yields NULL when no Payment voucher exists for the year, which starts
                    // the numbering at 1.
                    if (!(dr.GetValue(0) is DBNull))
                    {
                        // The aggregate is parsed from its string form, so a stored value too
                        // large for an int throws and ends in the catch block returning 0.
                        VchNo = int.Parse(dr.GetValue(0).ToString());
                        VchNo++;
                    }
                    else
                        VchNo = 1;

                }               
                dr.Close();
                dr.Close();
                return VchNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

    /// <summary>
    /// Returns true only when no other Payment voucher in the current year has number InvNo. The
    /// row with V_Id equal to Id is left out, so re-saving an existing voucher does not count
    /// against itself. For example, editing Id 500 that already holds number 12 counts 0 rows and
    /// passes. An exception also returns false, just as a duplicate does.
    /// </summary>
    public bool Validate_RcptNo(long InvNo, long Id)
        {
            try
            {
               cn = objCmp.ConnectForReader(0);
                
                // The voucher number and Id are placed directly into the SQL text as numbers, and
                // only the year is a parameter.
                string sqlFetch = "select count(*) from vouchers where V_Type = 'Payment' and V_VchNo = " + InvNo + " and V_Year = @Year and V_Id != " + Id;
                MySqlCommand Cmd = new MySqlCommand(sqlFetch, cn);
                Cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
              // count(*) always returns one value, which is read back through its string form.
              int iCnt = int.Parse(Cmd.ExecuteScalar().ToString());
                    if(iCnt == 0)
                    {
                        return true;

                    }                               
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return false;
            }
        }

        /// <summary>
        /// Returns the payment's Id, or 0 if any step throws. With SaveFlag "New", fresh MacId,
        /// RecId and Id are allocated. Any other flag reuses the values already on the receipt, and
        /// only "Edit" deletes the old rows first. The reference lists are changed in place,
        /// because their entries are given this Id and a "New" save flag.
        /// </summary>
        public long Save(Payment oReceipt, string SaveFlag, List<ABM6_reference.referenceM> ObjreferenceMLst,List<ABM6_reference.referenceD> ObjRefDLst,List<ABM6_reference.referenceM> ObjInvLst)
        {
            try
            {
                // These start as the receipt's own identifiers, which is what an edit keeps.
                int MacId = oReceipt.MacId__V_MacId; long RecId = oReceipt.RecordId__V_RecId; long Id = oReceipt.ID__V_Id;
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    // RecId must be taken before Id, because GetId derives the Id from the record
                    // number returned here.
                    RecId = oVDL.GetRecId(MacId, "PYMT");
                    Id = oVDL.GetId("G", Convert.ToInt64(RecId));
                }

                // Each of the nine rows is a clone of the receipt stamped with the same Id, year,
                // user, PYMT entry type, MacId, RecId and dates. They differ only in serial
                // number, account, amount and sign.
                Voucher oVch1 = oReceipt.Clone();
                oVch1.ID__V_Id = Id;
                oVch1.Year__V_Year = oReceipt.Year__V_Year;
                oVch1.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch1.EntryType__V_EntryType = "PYMT";
                oVch1.MacId__V_MacId = MacId;
                oVch1.RecordId__V_RecId = RecId;

                // The supplier line is serial 9 and the only debit ("D"). Every other line is a
                // credit ("C"), numbered 1 for cash/bank, 2 to 7 for the extra accounts and 8 for
                // cash.
                oVch1.SerialNumber__V_SrNo = 9;
                oVch1.AccountId__V_AccId = oReceipt.SupplierAccountId;
                oVch1.Amount__V_Amt = oReceipt.SupplierAmount;
                // The amount in words is derived from the amount just set, so the two always
                // belong to the same line.
                oVch1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch1.Amount__V_Amt, "");
                oVch1.AmountSign__V_Sign = "D";
                oVch1.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch1.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch2 = oReceipt.Clone();
                oVch2.ID__V_Id = Id;
                oVch2.Year__V_Year = oReceipt.Year__V_Year;
                oVch2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch2.EntryType__V_EntryType = "PYMT";
                oVch2.MacId__V_MacId = MacId;
                oVch2.RecordId__V_RecId = RecId;
                oVch2.SerialNumber__V_SrNo = 2;
                oVch2.AccountId__V_AccId = oReceipt.Account2Id;
                oVch2.Amount__V_Amt = oReceipt.Account2Amt;
                oVch2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch2.Amount__V_Amt, "");
                oVch2.AmountSign__V_Sign = "C";
                oVch2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch3 = oReceipt.Clone();
                oVch3.ID__V_Id = Id;
                oVch3.Year__V_Year = oReceipt.Year__V_Year;
                oVch3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch3.EntryType__V_EntryType = "PYMT";
                oVch3.MacId__V_MacId = MacId;
                oVch3.RecordId__V_RecId = RecId;
                oVch3.SerialNumber__V_SrNo = 3;
                oVch3.AccountId__V_AccId = oReceipt.Account3Id;
                oVch3.Amount__V_Amt = oReceipt.Account3Amt;
                oVch3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch3.Amount__V_Amt, "");
                oVch3.AmountSign__V_Sign = "C";
                oVch3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch4 = oReceipt.Clone();
                oVch4.ID__V_Id = Id;
                oVch4.Year__V_Year = oReceipt.Year__V_Year;
                oVch4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch4.EntryType__V_EntryType = "PYMT";
                oVch4.MacId__V_MacId = MacId;
                oVch4.RecordId__V_RecId = RecId;
                oVch4.SerialNumber__V_SrNo = 4;
                oVch4.AccountId__V_AccId = oReceipt.Account4Id;
                oVch4.Amount__V_Amt = oReceipt.Account4Amt;
                oVch4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch4.Amount__V_Amt, "");
                oVch4.AmountSign__V_Sign = "C";
                oVch4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch5 = oReceipt.Clone();
                oVch5.ID__V_Id = Id;
                oVch5.Year__V_Year = oReceipt.Year__V_Year;
                oVch5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch5.EntryType__V_EntryType = "PYMT";
                oVch5.MacId__V_MacId = MacId;
                oVch5.RecordId__V_RecId = RecId;
                oVch5.SerialNumber__V_SrNo = 5;
                oVch5.AccountId__V_AccId = oReceipt.Account5Id;
                oVch5.Amount__V_Amt = oReceipt.Account5Amt;
                oVch5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch5.Amount__V_Amt, "");
                oVch5.AmountSign__V_Sign = "C";
                oVch5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch6 = oReceipt.Clone();
                oVch6.ID__V_Id = Id;
                oVch6.Year__V_Year = oReceipt.Year__V_Year;
                oVch6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch6.EntryType__V_EntryType = "PYMT";
                oVch6.MacId__V_MacId = MacId;
                oVch6.RecordId__V_RecId = RecId;
                oVch6.SerialNumber__V_SrNo = 6;
                oVch6.AccountId__V_AccId = oReceipt.Account6Id;
                oVch6.Amount__V_Amt = oReceipt.Account6Amt;
                oVch6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch6.Amount__V_Amt, "");
                oVch6.AmountSign__V_Sign = "C";
                oVch6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch7 = oReceipt.Clone();
                oVch7.ID__V_Id = Id;
                oVch7.Year__V_Year = oReceipt.Year__V_Year;
                oVch7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch7.EntryType__V_EntryType = "PYMT";
                oVch7.MacId__V_MacId = MacId;
                oVch7.RecordId__V_RecId = RecId;
                oVch7.SerialNumber__V_SrNo = 7;
                oVch7.AccountId__V_AccId = oReceipt.Account7Id;
                oVch7.Amount__V_Amt = oReceipt.Account7Amt;
                oVch7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch7.Amount__V_Amt, "");
                oVch7.AmountSign__V_Sign = "C";
                oVch7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch8 = oReceipt.Clone();
                oVch8.ID__V_Id = Id;
                oVch8.Year__V_Year = oReceipt.Year__V_Year;
                oVch8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch8.EntryType__V_EntryType = "PYMT";
                oVch8.MacId__V_MacId = MacId;
                oVch8.RecordId__V_RecId = RecId;
                oVch8.SerialNumber__V_SrNo = 8;
                oVch8.AccountId__V_AccId = oReceipt.CashAccId;
                oVch8.Amount__V_Amt = oReceipt.CashAmt;
                oVch8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch8.Amount__V_Amt, "");
                oVch8.AmountSign__V_Sign = "C";
                oVch8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch8.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;

                Voucher oVch9 = oReceipt.Clone();
                oVch9.ID__V_Id = Id;
                oVch9.Year__V_Year = oReceipt.Year__V_Year;
                oVch9.UserId__V_UserId = oReceipt.UserId__V_UserId;
                oVch9.EntryType__V_EntryType = "PYMT";
                oVch9.MacId__V_MacId = MacId;
                oVch9.RecordId__V_RecId = RecId;
                // The cash/bank line gets serial 1 even though it is built last.
                oVch9.SerialNumber__V_SrNo = 1;
                oVch9.AccountId__V_AccId = oReceipt.CashBankAccountId;
                oVch9.Amount__V_Amt = oReceipt.CashBankAmount;
                oVch9.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(oVch9.Amount__V_Amt, "");
                oVch9.AmountSign__V_Sign = "C";
                oVch9.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                oVch9.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;


                    // On edit, every PYMT voucher row under the old Id is removed before
                    // re-insertion, so a line whose amount has become zero does not survive from
                    // the earlier save. For an edit, oReceipt.ID__V_Id equals Id because no new Id
                    // was allocated.
                    if (SaveFlag == "Edit")
                    {
                        cn = objCmp.ConnectForReader(0);

                        string sqlDel = "Delete from vouchers where V_Id=" + oReceipt.ID__V_Id + " and V_EntryType='PYMT'";
                        MySqlCommand cmdDel = new MySqlCommand(sqlDel, cn);
                        cmdDel.ExecuteNonQuery();

                    //Delete all the references of this id
                    if (ObjRefDLst.Count > 0)
                    {
                    //- delete references which are related to the existing voucher
                    sqlDel = "delete from reference_details where RD_Id = " + oReceipt.ID__V_Id + " And RD_Type = 'PYMT'";
                    // This runs only when the new detail list has entries, and it removes the PYMT
                    // reference_details rows under the old Id before they are saved again below.
                    MySqlCommand cmdDel1 = new MySqlCommand(sqlDel, cn);
                    cmdDel1.ExecuteNonQuery();
                }

                    }

                
                // The supplier debit line is always written, even when its amount is 0, while each
                // credit line below is written only when non-zero.
                oVDL.Save(oVch1, "New");

                if (oVch9.Amount__V_Amt != 0)
                {
                    // Credit lines are written in the order 1, 8, 2, 3, 4, 5, 6, 7. For example,
                    // SupplierAmount 1000 paid entirely by CashBankAmount 1000 produces just the
                    // serial 9 and serial 1 rows.
                    oVDL.Save(oVch9, "New");
                }

                if (oVch8.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVch8, "New");
                }


                if (oVch2.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVch2, "New");
                }

                if (oVch3.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVch3, "New");
                }

                if (oVch4.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVch4, "New");
                }

                if (oVch5.Amount__V_Amt != 0)
                {
                    oVDL.Save(oVch5, "New");
                }

                    if (oVch6.Amount__V_Amt != 0)
                    {
                        oVDL.Save(oVch6, "New");
                    }

                    if (oVch7.Amount__V_Amt != 0)
                    {
                        oVDL.Save(oVch7, "New");
                    }
                //Save All the references

                if (ObjRefDLst.Count > 0)
                {
                    ABM6_reference.referenceD objRef = new ABM6_reference.referenceD(objCmp, oGlobal);

                    for (int iCnt = 0; iCnt < ObjRefDLst.Count; iCnt++)
                    {
                        AmiData objAmiD = new AmiData();
                        // Every detail row is pointed at the supplier account and this payment's
                        // Id, and flagged "New" before being handed to AmiDataDL.
                        ObjRefDLst[iCnt].AccId__RD_AccId = oReceipt.SupplierAccountId;
                       
                        //Assign Inv Id with Pymnt Id
                        ObjRefDLst[iCnt].Id__RD_Id = Id;
                        ObjRefDLst[iCnt].SaveFlag = "New";
                        objAmiD = ObjRefDLst[iCnt];
                        objAmiD.SaveFlag = "New";
                        int i = ObjAmiDL.Save(objAmiD);

                    }
                }

                // The reference master rows are rewritten after the vouchers and details, and they
                // receive the same Id so they point at this payment.
                Save_Reference_Master_Transaction(ref ObjreferenceMLst, Id);
               

              // The invoice net amounts are updated last, after the reference rows have been
              // rewritten for this Id.
              Update_NetAmountIn_invoice_master(ref ObjreferenceMLst, ref ObjInvLst,Id);
                    return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        /// <summary>
        /// Rebuilds this payment's reference rows and the cleared state of the invoices it settles.
        /// It returns the result of the last save or flag update it ran, and 0 when the list is
        /// empty, when no row has a positive amount, or when an exception occurs.
        /// </summary>
        public long Save_Reference_Master_Transaction(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                long lRetVal = 0;
                // The count is taken once, before the loop assigns Ids and flags to the list
                // entries.
                int rowCnt = ObjreferenceLst.Count;
                AmiData Aobj = new AmiData();

                // Every reference row linked to this payment is read. If there is none, or R_RefId
                // is empty, RefNos stays "0" and the reset below matches R_Id 0 alone.
                cn = objCmp.ConnectForReader(0);
                // Each R_RefId found here names an invoice reference row that this payment settled
                // at its previous save.
                MySqlCommand Cmd1 = new MySqlCommand("Select R_RefId from reference where R_Id=" + Id.ToString() + " and R_Type='PYMT'", cn);
                MySqlDataReader dr1;

                string RefNos = "0";
                dr1 = Cmd1.ExecuteReader();
                while (dr1.Read())
                {
                    if (dr1["R_RefId"].ToString() != "" && dr1["R_RefId"] != null)
                    {
                        // Rows holding R_RefId 15 and 22 give "0,15,22". A value that is not a
                        // whole number makes long.Parse throw, and the method then returns 0
                        // before anything is reset.
                        RefNos += "," + long.Parse(dr1["R_RefId"].ToString());
                    }
                }
                dr1.Close();

                string sqlUpt = "";
                // The invoices this payment used to settle are marked not cleared before the
                // payment's own reference rows are deleted. The rows saved afterwards then set the
                // cleared state again from current data.
                sqlUpt = " Update reference Set R_Clear='F' where R_Id in (" + RefNos + ") and R_Type in ('P','PO')";

                // A fresh connection is taken for the update and both deletes, which all run on it
                // in this order.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdup = new MySqlCommand(sqlUpt, cn);
                cmdup.ExecuteNonQuery();

                // The reference and reference_transaction rows for this payment are removed here,
                // so the loop below can insert the current set without duplicates.
                sqlUpt = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type in ('PYMT')";
                MySqlCommand cmdDel = new MySqlCommand(sqlUpt, cn);
                cmdDel.ExecuteNonQuery();

                sqlUpt = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type='PYMT'";
                MySqlCommand cmdDel1 = new MySqlCommand(sqlUpt, cn);
                cmdDel1.ExecuteNonQuery();
                for (int iMCnt = 0; iMCnt < rowCnt; iMCnt++)
                {

                    ((AmiData)ObjreferenceLst[iMCnt]).SaveFlag = "New";
                    ObjreferenceLst[iMCnt].Id__R_Id = Id;
                    // A row with an amount of 0 or less is not saved, and neither are its item
                    // details. The invoice it names therefore stays at the 'F' set by the reset
                    // above.
                    if (ObjreferenceLst[iMCnt].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[iMCnt].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[iMCnt].Amount__R_Amt, "");
                        Aobj = (AmiData)ObjreferenceLst[iMCnt];
                        lRetVal = Convert.ToInt64(ObjAmiDL.Save(Aobj));
                        // Either value of R_Clear leads to the same call, which copies this row's
                        // flag onto the invoice reference row it names.
                        if (ObjreferenceLst[iMCnt].Clear__R_Clear.ToString() == "T")
                        {
                            lRetVal = Update_InvoiceCleared_Flag(ObjreferenceLst[iMCnt]);
                        }
                        else
                        {
                            lRetVal = Update_InvoiceCleared_Flag(ObjreferenceLst[iMCnt]);
                        }
                        // Item details are renumbered from 1 within each reference row, so three
                        // details get SrNo 1, 2 and 3 whatever numbers they had before, and each
                        // is tied to this payment's Id.
                        for (int iDCnt = 0; iDCnt < ObjreferenceLst[iMCnt].ItemDetail.Count; iDCnt++)
                        {
                            ((AmiData)ObjreferenceLst[iMCnt].ItemDetail[iDCnt]).SaveFlag = "New";
                            ObjreferenceLst[iMCnt].ItemDetail[iDCnt].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[iMCnt].ItemDetail[iDCnt].SrNo__R_SrNo = iDCnt + 1;
                            Aobj = (AmiData)ObjreferenceLst[iMCnt].ItemDetail[iDCnt];
                            lRetVal = Convert.ToInt64(ObjAmiDL.Save(Aobj));
                        }
                    }
                }


                // This is whichever save or flag update ran last, not a count of rows written.
                return lRetVal;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }
        /// <summary>
        /// Copies the reference row's R_Clear onto the reference row whose R_Id is its RefId and
        /// whose R_Type is its RefType. It returns 1 once the update runs, even if no row matched,
        /// and 0 on an exception.
        /// </summary>
        public long Update_InvoiceCleared_Flag(ABM6_reference.referenceM ObjreferenceM)
        {
            try
            {
                string sqlUpt = "update reference Set R_Clear=@Clear where R_Id=@RefId and R_Type=@RefType ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdUpt = new MySqlCommand(sqlUpt, cn);
                // The flag and type are bound as strings and the RefId as it is, so the match
                // depends on R_RefType holding the invoice row's R_Type, such as 'P' or 'PO'.
                cmdUpt.Parameters.AddWithValue("@Clear", Convert.ToString(ObjreferenceM.Clear__R_Clear));
                cmdUpt.Parameters.AddWithValue("@RefId", ObjreferenceM.RefId__R_RefId);
                cmdUpt.Parameters.AddWithValue("@RefType", Convert.ToString(ObjreferenceM.RefType__R_RefType));
                cmdUpt.ExecuteNonQuery();

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }


        }
    }
}
