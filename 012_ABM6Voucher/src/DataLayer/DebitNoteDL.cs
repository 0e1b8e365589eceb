/*
 * Reads, writes and deletes vouchers of entry type 'DN' in the MySQL tables vouchers, reference,
 * reference_transaction and purchase_master, and builds their display numbers from an INI format.
 * Save expands one DebitNote into several voucher rows that share one V_Id, with one serial number
 * per side. It then rewrites the voucher's reference rows, recomputes the totals on the linked
 * purchase_master rows and updates the voucher's on-account balance, in that order. Delete undoes
 * the same steps and refreshes the ledgers it touched. Every method sets the shared cn field
 * itself, and every method reports an exception in a message box and the exception log instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_reference;
using ClassLibrary1;
using ABM6_Account;

namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// Data access for 'DN' vouchers. Each public method is self-contained: it takes a connection
    /// from objCmp, runs its SQL and returns a plain value, list or DebitNote.
    /// </summary>
    public class DebitNoteDL
    {
        LorraTor.Company objCmp;
        /// <summary>
        /// Shared connection field. Nearly every method reassigns it from objCmp.ConnectForReader
        /// before use, so no method should rely on the value another method left here.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        VoucherDL oVDL;
        LorraTor.AmiDataDL ObjAmiDL;
        /// <summary>
        /// Holds the text of the most recent error. Each catch block overwrites it before showing
        /// and logging it.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Both helpers are built from the same company and global objects passed in here, so
        /// voucher rows, reference rows and ledger updates all work on the same company data.
        /// </summary>
        public DebitNoteDL(LorraTor.Company ObjC,ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp,oGlobal);
            ObjAmiDL = new LorraTor.AmiDataDL(ObjC, OG);
        }
        /// <summary>
        /// Builds a display number from the sequence number no and the voucher date, using the
        /// format stored under Common/VNumberFormate in the company INI file. The part of the
        /// format before the first '0' is applied to the date, and the rest is applied to the
        /// number.
        /// </summary>
        public string GetVoucherNumber(long no,DateTime dtdate)
       {
           try
           {
               // "00000" is passed as the last argument of the INI read, and the loop below treats
               // it as a pure number pattern.
               string format = INIAccess.INIRead(oGlobal.CompanyIni,"Common","VNumberFormate","00000");
               string SuffixString ="";

               // Removes the last character of the format on each pass until no '0' is left.
               // Everything from the first '0' onward therefore moves into SuffixString, appended
               // in reverse order. Example: "MM0000" leaves format "MM" and SuffixString "0000".
               while (format.Contains("0"))
               {
                   int len = format.Length;
                   SuffixString += format.Substring(len - 1, 1);
                   format = format.Substring(0, len - 1);
               }

               // Applies the numeric pattern to no. Example: 7 with "0000" gives "0007". If the
               // INI format held no '0', SuffixString is empty here and no keeps its plain digits.
               SuffixString=no.ToString(SuffixString);
               string Fulldata = "";
               // With the "MM0000" example and a voucher in month 3, the result is "03" + "0007" =
               // "030007". A format made only of zeros yields just the padded number.
               if (format.Length > 0)
               {
                   Fulldata = dtdate.Date.ToString(format);
                   Fulldata += SuffixString;
               }
               else
               {
                   Fulldata = SuffixString;
               }
               return Fulldata;
           }
           catch (Exception ex)
           {
               // The catch pattern used throughout this class: build "Err ~ class ~ method()" with
               // the message and source, show it in a message box, write it to the exception log,
               // then return a neutral value (here null).
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
           }
       }
        /// <summary>
        /// Persists a DebitNote as one group of voucher rows sharing Id, MacId and RecId. The debit
        /// side is serial 1, the credit side is serial 9, and up to four extra credit lines are
        /// serials 2 to 5. It then refreshes the reference rows, purchase_master totals and
        /// on-account amount. Returns the voucher Id, or 0 on any exception.
        /// </summary>
        public long Save(DebitNote oDebit,  string SaveFlag, List<referenceM> ObjreferenceLst)
        {
          try
          {

              int macid = oDebit.MacId__V_MacId;
              long RecId = oDebit.RecordId__V_RecId;
              long Id = oDebit.ID__V_Id;

              // Only "New" allocates fresh identifiers from VoucherDL, with RecId taken for the
              // current machine and 'DN'. Any other flag, including "Edit", keeps the ids already
              // carried by oDebit, so an edit rewrites the same V_Id.
              if (SaveFlag=="New")
              {
                  macid = oGlobal.MacId;
                  RecId = oVDL.GetRecId(macid, "DN");
                  Id = oVDL.GetId("G", Convert.ToInt64(RecId));
              }

              // Serial 9 row: the credit account with CashBankAmount, sign C. Read later takes the
              // note's header fields from this serial, so it must stay 9.
              Voucher MV = oDebit.Clone();
              MV.ID__V_Id = Id;
              MV.MacId__V_MacId = macid;
              MV.RecordId__V_RecId = RecId;
              MV.Year__V_Year = oDebit.Year__V_Year;
              MV.UserId__V_UserId = oDebit.UserId__V_UserId;
              // Serial numbers tie each row to a DebitNote field. Read, ReadAll and the
              // ReadAll_DataTable overloads find the debit and credit sides by V_SrNo 1 and 9.
              MV.SerialNumber__V_SrNo = 9;
              MV.EntryType__V_EntryType = "DN";
              MV.AccountId__V_AccId = oDebit.CreditAccountId;
              MV.Amount__V_Amt = oDebit.CashBankAmount;
              MV.AmountSign__V_Sign = "C";
              MV.VoucherDate__V_Date = oDebit.VoucherDate__V_Date;
              MV.VchFlag__V_VchFlag = oDebit.VchFlag__V_VchFlag;
              MV.TaxableAmt__V_TaxableAmt = oDebit.TaxableAmt__V_TaxableAmt;
              MV.CGSTAmt__V_CGSTAmt = oDebit.CGSTAmt__V_CGSTAmt;
              MV.IGSTAmt__V_IGSTAmt = oDebit.IGSTAmt__V_IGSTAmt;
              MV.SGSTAmt__V_SGSTAmt = oDebit.SGSTAmt__V_SGSTAmt;
              MV.GSTAmt__V_GSTAmt = oDebit.GSTAmt__V_GSTAmt;
              MV.GSTRate__V_GSTRate = oDebit.GSTRate__V_GSTRate;
              MV.HSNId__V_HSNId = oDebit.HSNId__V_HSNId;
              MV.ReferenceFlag__V_ReferenceFlag = oDebit.ReferenceFlag__V_ReferenceFlag;

              // C1 to C4 carry Account2 to Account5 as serials 2 to 5, all signed C. Unlike MV and
              // DV, they get no explicit TaxableAmt.
              Voucher C1 = oDebit.Clone();
              C1.ID__V_Id = Id;
              C1.MacId__V_MacId = macid;
              C1.RecordId__V_RecId = RecId;
              C1.UserId__V_UserId = oDebit.UserId__V_UserId;
              C1.Year__V_Year = oDebit.Year__V_Year;
              C1.SerialNumber__V_SrNo = 2;
              C1.EntryType__V_EntryType = "DN";
              C1.AccountId__V_AccId = oDebit.Account2Id;
              C1.Amount__V_Amt = oDebit.Account2Amt;
              C1.AmountSign__V_Sign = "C";
              C1.VoucherDate__V_Date = oDebit.VoucherDate__V_Date;
              C1.VchFlag__V_VchFlag = oDebit.VchFlag__V_VchFlag;
              C1.CGSTAmt__V_CGSTAmt = oDebit.CGSTAmt__V_CGSTAmt;
              C1.IGSTAmt__V_IGSTAmt = oDebit.IGSTAmt__V_IGSTAmt;
              C1.SGSTAmt__V_SGSTAmt = oDebit.SGSTAmt__V_SGSTAmt;
              C1.GSTAmt__V_GSTAmt = oDebit.GSTAmt__V_GSTAmt;
              C1.GSTRate__V_GSTRate = oDebit.GSTRate__V_GSTRate;
              C1.HSNId__V_HSNId = oDebit.HSNId__V_HSNId;
              C1.ReferenceFlag__V_ReferenceFlag = oDebit.ReferenceFlag__V_ReferenceFlag;


              Voucher C2 = oDebit.Clone();
              C2.ID__V_Id = Id;
              C2.MacId__V_MacId = macid;
              C2.RecordId__V_RecId = RecId;
              C2.UserId__V_UserId = oDebit.UserId__V_UserId;
              C2.Year__V_Year = oDebit.Year__V_Year;
              C2.SerialNumber__V_SrNo = 3;
              C2.EntryType__V_EntryType = "DN";
              C2.AccountId__V_AccId = oDebit.Account3Id;
              C2.Amount__V_Amt = oDebit.Account3Amt;
              C2.AmountSign__V_Sign = "C";
              C2.VoucherDate__V_Date = oDebit.VoucherDate__V_Date;
              C2.VchFlag__V_VchFlag = oDebit.VchFlag__V_VchFlag;
              C2.CGSTAmt__V_CGSTAmt = oDebit.CGSTAmt__V_CGSTAmt;
              C2.IGSTAmt__V_IGSTAmt = oDebit.IGSTAmt__V_IGSTAmt;
              C2.SGSTAmt__V_SGSTAmt = oDebit.SGSTAmt__V_SGSTAmt;
              C2.GSTAmt__V_GSTAmt = oDebit.GSTAmt__V_GSTAmt;
              C2.GSTRate__V_GSTRate = oDebit.GSTRate__V_GSTRate;
              C2.HSNId__V_HSNId = oDebit.HSNId__V_HSNId;
              C2.ReferenceFlag__V_ReferenceFlag = oDebit.ReferenceFlag__V_ReferenceFlag;

              Voucher C3 = oDebit.Clone();
              C3.ID__V_Id = Id;
              C3.MacId__V_MacId = macid;
              C3.RecordId__V_RecId = RecId;
              C3.UserId__V_UserId = oDebit.UserId__V_UserId;
              C3.Year__V_Year = oDebit.Year__V_Year;
              C3.SerialNumber__V_SrNo = 4;
              C3.EntryType__V_EntryType = "DN";
              C3.AccountId__V_AccId = oDebit.Account4Id;
              C3.Amount__V_Amt = oDebit.Account4Amt;
              C3.AmountSign__V_Sign = "C";
              C3.VoucherDate__V_Date = oDebit.VoucherDate__V_Date;
              C3.VchFlag__V_VchFlag = oDebit.VchFlag__V_VchFlag;
              C3.CGSTAmt__V_CGSTAmt = oDebit.CGSTAmt__V_CGSTAmt;
              C3.IGSTAmt__V_IGSTAmt = oDebit.IGSTAmt__V_IGSTAmt;
              C3.SGSTAmt__V_SGSTAmt = oDebit.SGSTAmt__V_SGSTAmt;
              C3.GSTAmt__V_GSTAmt = oDebit.GSTAmt__V_GSTAmt;
              C3.GSTRate__V_GSTRate = oDebit.GSTRate__V_GSTRate;
              C3.HSNId__V_HSNId = oDebit.HSNId__V_HSNId;
              C3.ReferenceFlag__V_ReferenceFlag = oDebit.ReferenceFlag__V_ReferenceFlag;

              Voucher C4 = oDebit.Clone();
              C4.ID__V_Id = Id;
              C4.MacId__V_MacId = macid;
              C4.RecordId__V_RecId = RecId;
              C4.UserId__V_UserId = oDebit.UserId__V_UserId;
              C4.Year__V_Year = oDebit.Year__V_Year;
              C4.SerialNumber__V_SrNo = 5;
              C4.EntryType__V_EntryType = "DN";
              C4.AccountId__V_AccId = oDebit.Account5Id;
              C4.Amount__V_Amt = oDebit.Account5Amt;
              C4.AmountSign__V_Sign = "C";

              // Only the Account5 line may be negative. It is stored as a positive amount with the
              // opposite sign. Example: Account5Amt -150 becomes Amount 150, sign D.
              if (C4.Amount__V_Amt < 0)
              {
                  C4.Amount__V_Amt =C4.Amount__V_Amt*-1;
                  C4.AmountSign__V_Sign = "D";
              }

              C4.VoucherDate__V_Date = oDebit.VoucherDate__V_Date;
              C4.VchFlag__V_VchFlag = oDebit.VchFlag__V_VchFlag;
              C4.CGSTAmt__V_CGSTAmt = oDebit.CGSTAmt__V_CGSTAmt;
              C4.IGSTAmt__V_IGSTAmt = oDebit.IGSTAmt__V_IGSTAmt;
              C4.SGSTAmt__V_SGSTAmt = oDebit.SGSTAmt__V_SGSTAmt;
              C4.GSTAmt__V_GSTAmt = oDebit.GSTAmt__V_GSTAmt;
              C4.GSTRate__V_GSTRate = oDebit.GSTRate__V_GSTRate;
              C4.HSNId__V_HSNId = oDebit.HSNId__V_HSNId;
              C4.ReferenceFlag__V_ReferenceFlag = oDebit.ReferenceFlag__V_ReferenceFlag;

              // Serial 1 row: the debit account with CustomerAmount, sign D. It is the only row
              // given RndAmt explicitly, and it is the row Update_OnAccount measures against.
              Voucher DV = oDebit.Clone();
              DV.ID__V_Id = Id;
              DV.MacId__V_MacId = macid;
              DV.RecordId__V_RecId = RecId;
              DV.Year__V_Year = oDebit.Year__V_Year;
              DV.UserId__V_UserId = oDebit.UserId__V_UserId;
              DV.SerialNumber__V_SrNo = 1;
              DV.EntryType__V_EntryType = "DN";
              DV.AccountId__V_AccId = oDebit.DebitAccountId;
              DV.AmountSign__V_Sign = "D";
              DV.Amount__V_Amt = oDebit.CustomerAmount;
              DV.VoucherDate__V_Date = oDebit.VoucherDate__V_Date;
              DV.VchFlag__V_VchFlag = oDebit.VchFlag__V_VchFlag;
              DV.TaxableAmt__V_TaxableAmt = oDebit.TaxableAmt__V_TaxableAmt;
              DV.CGSTAmt__V_CGSTAmt = oDebit.CGSTAmt__V_CGSTAmt;
              DV.IGSTAmt__V_IGSTAmt = oDebit.IGSTAmt__V_IGSTAmt;
              DV.SGSTAmt__V_SGSTAmt = oDebit.SGSTAmt__V_SGSTAmt;
              DV.GSTAmt__V_GSTAmt = oDebit.GSTAmt__V_GSTAmt;
              DV.RndAmt__V_RndAmt = oDebit.RndAmt__V_RndAmt;
              DV.GSTRate__V_GSTRate = oDebit.GSTRate__V_GSTRate;
              DV.HSNId__V_HSNId = oDebit.HSNId__V_HSNId;
              DV.ReferenceFlag__V_ReferenceFlag= oDebit.ReferenceFlag__V_ReferenceFlag;


              // On edit, every existing 'DN' row for this V_Id is removed first, so the rows below
              // can all be inserted as "New" without leaving stale serials.
              if (SaveFlag=="Edit")
              {
                  string str = "Delete from vouchers where V_Id=" + oDebit.ID__V_Id + " and V_EntryType='DN'";
                  cn = objCmp.ConnectForReader(0);
                  MySqlCommand cmd = new MySqlCommand(str, cn);
                  cmd.ExecuteNonQuery();
              }

              // MV and DV are always written. The optional lines below are written only when
              // non-zero, so a note with no extra accounts produces just serials 1 and 9.
              this.oVDL.Save(MV, "New");
              this.oVDL.Save(DV, "New");

              if (C1.Amount__V_Amt!=0)
                  this.oVDL.Save(C1, "New");

              if (C2.Amount__V_Amt != 0)
                  this.oVDL.Save(C2, "New");

              if (C3.Amount__V_Amt != 0)
                  this.oVDL.Save(C3, "New");

              if (C4.Amount__V_Amt != 0)
                  this.oVDL.Save(C4, "New");

              // Runs before the reference rows are replaced. It finds the affected purchase_master
              // rows through this voucher's old reference_transaction rows and recomputes their
              // totals without this voucher.
              if (SaveFlag == "Edit")
              {
                this.Update_NetAmountIn_invoice_master_Edit(Id, SaveFlag);
              }

              // RefId 0 means every reference row of this voucher is replaced, not just one
              // target's.
              Save_Reference_Master_Transaction(ref ObjreferenceLst,Id, RecId, 0);

              // Recomputes purchase_master totals for the targets in the new reference list, now
              // that this voucher's new rows exist.
              this.Update_NetAmountIn_invoice_master(ref ObjreferenceLst, Id);

              // Must follow the reference save, because the on-account figure is the serial 1
              // amount minus the reference amounts just stored.
              this.Update_OnAccount(Id, "DN");


              return   Id;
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
         /// Replaces the 'DN' reference rows for voucher Id with ObjreferenceLst. It first reopens
         /// each target that the old rows had cleared, then deletes the old reference and
         /// reference_transaction rows, then writes the list. RefId &gt; 0 narrows the reopen and
         /// delete steps to one target. Returns the last save or update result, or 0 for an empty
         /// list or an exception.
         /// </summary>
         public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id,long RecId,long RefId)
         {
             try
             {
                 #region Code
                 long Num = 0;
                 int RecordCount = ObjreferenceLst.Count;
                 string str = "";
                 LorraTor.AmiData ObjData = new LorraTor.AmiData();

                 cn = objCmp.ConnectForReader(0);
                 // Finds the old reference rows before they are deleted, because each one names
                 // the target (R_RefId, R_REfType) whose cleared flag must be reset.
                 str = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type='DN'  ";

                 if (RefId > 0)
                 {
                     str += " and R_RefId = " + RefId;
                 }

                 MySqlCommand cmd = new MySqlCommand(str, cn);

                 cn = objCmp.ConnectForReader(0);
                 // The command keeps the connection it was built with. Reassigning cn here does
                 // not change which connection the reader uses.
                 MySqlDataReader dr = cmd.ExecuteReader();
                 while (dr.Read())
                 {
                     string RefNo = "";
                     string RType = "";

                     // DBNull.ToString() yields "", so the empty check is what filters out rows
                     // with no target.
                     if ((dr["R_RefId"].ToString() != "") && (dr["R_RefId"] != null))
                     {
                         RefNo = dr["R_RefId"].ToString();
                     }
                     RType = dr["R_REfType"].ToString();

                     // The target row is the reference row whose R_Id equals this row's R_RefId.
                     // Rows marked R_ManualClear 'T' keep their clear state.
                     if (RefNo != "")
                     {
                         str = " Update reference Set R_Clear='F' where R_Id = @RefNo  and R_Type = @RType AND R_ManualClear != 'T' ";
                         // The update runs on connection 1 while the reader is still open on the
                         // command's own connection.
                         cn = objCmp.ConnectForReader(1);
                         MySqlCommand cmd2 = new MySqlCommand(str, cn);
                         cmd2.Parameters.AddWithValue("@RefNo", RefNo);
                         cmd2.Parameters.AddWithValue("@RType", RType);
                         cmd2.ExecuteNonQuery();
                     }
                 }
                 dr.Close();

                 // Deletes the old rows only after the reopen loop has read them. The reader is
                 // closed first.
                 str = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='DN'";
                 if (RefId > 0)
                 {
                     str += " and R_RefId  = " + RefId;
                 }
                 cn = objCmp.ConnectForReader(1);
                 MySqlCommand cmd1 = new MySqlCommand(str, cn);
                 cmd1.ExecuteNonQuery();

                 str = "Delete from reference_transaction where   R_Type='DN' and  R_Id=" + Id.ToString() + " ";

                 if (RefId > 0)
                 {
                     str += " and R_RefId = " + RefId;
                 }
                 cn = objCmp.ConnectForReader(1);
                 MySqlCommand cmd3 = new MySqlCommand(str, cn);
                 cmd3.ExecuteNonQuery();


                 // Each list entry is processed in order. Its target flag is set even when the
                 // entry itself is not saved below.
                 for (int i = 0; i < RecordCount; i++)
                 {
                     // A positive RefId means the entry points at another reference row. That
                     // row's R_Clear is set to the entry's Clear value.
                     if (ObjreferenceLst[i].RefId__R_RefId > 0)
                     {
                         Num = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                     }


                     ObjreferenceLst[i].SaveFlag = "New";
                     ObjreferenceLst[i].Id__R_Id = Id;
                     // RecId is narrowed to int through its string form. A value above
                     // int.MaxValue throws and lands in the catch, which returns 0.
                     ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());

                     // Entries with zero or negative amounts are not stored, and neither are their
                     // item details.
                     if (ObjreferenceLst[i].Amount__R_Amt > 0)
                     {
                         ObjreferenceLst[i].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                         ObjData = ObjreferenceLst[i];
                         Num = Convert.ToInt64(ObjAmiDL.Save(ObjData));

                         // Item details are stored as positive amounts. A negative amount flips
                         // the sign between D and C. Example: -200 D is saved as 200 C. Signs
                         // other than D and C keep their value, but the amount is still made
                         // positive.
                         for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                         {
                             double AmtLab = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt;
                             if (ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt < 0)
                             {
                                 ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt * -1;

                                 if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "D")
                                 {
                                     ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "C";
                                 }
                                 else if (ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign == "C")
                                 {
                                     ObjreferenceLst[i].ItemDetail[j].Sign__R_Sign = "D";
                                 }
                             }

                             ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                             ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                             // Serial numbers restart at 1 for each entry's details, following
                             // list order.
                             ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                             ObjData = ObjreferenceLst[i].ItemDetail[j];
                             Num = Convert.ToInt64(ObjAmiDL.Save(ObjData));
                         }
                     }
                 }
                 // Num holds only the result of the last save or flag update made in the loop.
                 return Num;

                 #endregion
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
        /// Sets R_Clear on the reference row that ObjreferenceM points to: R_Id = its RefId, with
        /// matching R_Type and R_AccId. Rows cleared manually are left alone. Returns 1 after the
        /// update runs, whether or not a row matched, and 0 on an exception.
        /// </summary>
        public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
        {
            try
            {
                #region code
                 // All four values are bound as parameters, so the account must match as well as
                 // the id and type.
                 string str = "update reference Set R_Clear=@Clear where R_Id=@RefId and R_Type=@RefType  and R_AccId=@AccId AND R_ManualClear != 'T' ";
                 cn = objCmp.ConnectForReader(0);
                 MySqlCommand cmd = new MySqlCommand(str, cn);
                 cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                 cmd.Parameters.AddWithValue("@RefId", ObjreferenceM.RefId__R_RefId);
                 cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                 cmd.Parameters.AddWithValue("@AccId", ObjreferenceM.AccId__R_AccId);
                 cmd.ExecuteNonQuery();

                // The count of affected rows is not checked, so 1 only means the statement ran.
                return 1;
                #endregion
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
        /// For each reference entry with a positive amount and a type other than "PO", recomputes
        /// the purchase_master row named by its RefId. The new values come from all 'PR' and 'DN'
        /// reference_transaction rows against that purchase, including this voucher's.
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                #region Code
                string str = "";
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    // A target referenced by two list entries is recomputed twice with identical
                    // results.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0 && ObjreferenceLst[i].RefType__R_RefType != "PO")
                    {
                        double AmtBank = 0;
                        double Amt = 0;
                        string Str = "";
                        DateTime Dt = System.DateTime.Now;
                        bool DtFound = false;
                        // RefId is the purchase_master IM_Id that the totals are written back to.
                        long Num = ObjreferenceLst[i].RefId__R_RefId;

                        cn = objCmp.ConnectForReader(1);

                        // Sums transactions per account and type, keeping only rows that match
                        // their reference row on id, target and type and have R_RefType 'P'. Each
                        // group also gives its latest date and its comma-joined R_No values.
                        str = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        str += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = 'P'";
                        str += " and RT.R_RefId = " + ObjreferenceLst[i].RefId__R_RefId + "    and RT.R_Type in ('PR','DN')";
                        str += " Group By RT.R_AccId,RT.R_Type ";

                        MySqlCommand cmd = new MySqlCommand(str, cn);
                        MySqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            double Amt1 = 0;
                            long LedId = 0;
                            string strflag = "";

                            strflag = dr["R_Type"].ToString();
                            Amt1 = Convert.ToDouble(dr["Amount"].ToString());
                            LedId = Convert.ToInt64(dr["R_AccId"].ToString());
                            if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                            {
                                DateTime RDt = Convert.ToDateTime(dr["R_Date"].ToString());
                                // Keeps the latest date across groups. DtFound makes the first
                                // group's date replace the initial current time even when that
                                // date is earlier.
                                if (!DtFound || RDt > Dt) { Dt = RDt; DtFound = true; }
                            }

                            if ((dr["VchNo"] != null) && (dr["VchNo"].ToString() != ""))
                            {
                                Str = Str + dr["VchNo"].ToString() + ",";
                            }

                            // Amt totals all groups, while AmtBank totals only 'DN' groups.
                            // Example: PR groups of 300 and a DN group of 200 give IM_GRAmt 500
                            // and IM_Chrg11Amt 200.
                            if (strflag == "DN")
                            {
                                AmtBank += Amt1;
                            }

                            Amt += Amt1;
                        }

                        // Each group's list was given a trailing comma, so DistcintString can
                        // split it into individual numbers and drop repeats.
                        if (Str != "")
                        {
                            Str = DistcintString(Str);
                        }


                        string strDt = "";
                        // With no matching groups, Amt and AmtBank stay 0 and the date written is
                        // today's.
                        strDt = Dt.ToString("yyyy/MM/dd");

                        // The update uses connection 2 because the reader on connection 1 is still
                        // open until after it runs.
                        cn = objCmp.ConnectForReader(2);
                        str = "update purchase_master  set IM_GRAmt = " + Amt + ",IM_Chrg11Amt = " + AmtBank + ",IM_GRNo = @GRNo , IM_GRDate = @GRDate";
                        str = str + " where IM_Id = " + Num + "";
                        MySqlCommand cmd1 = new MySqlCommand(str, cn);
                        cmd1.Parameters.AddWithValue("@GRNo", Str);
                        cmd1.Parameters.AddWithValue("@GRDate", strDt);
                        cmd1.ExecuteNonQuery();

                        // The reader is closed only after the update, once per reference entry.
                        dr.Close();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the purchase_master rows that voucher Id points to through its own
        /// reference_transaction rows. Any flag other than "New" leaves this voucher's transactions
        /// out of the sums. Save calls it with "Edit" before replacing references, and Delete calls
        /// it with "Delete" before removing them, so both see the old rows.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(long Id,string SaveFlag)
        {
            try
            {
                #region Code
                cn = objCmp.ConnectForReader(0);
                string str = "";
                double AmtBank = 0;
                double Amt = 0;
                string Str = "";
                DateTime Dt = System.DateTime.Now;

                // The outer reader lists this voucher's own transactions. Each row's R_RefId names
                // a purchase_master row to refresh.
                str = "select * from reference_transaction where R_Id = " + Id + " and R_Type = 'DN' ";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    long Num = long.Parse(dr["R_RefId"].ToString());
                    string type = dr["R_RefType"].ToString();

                    // "PO" targets are skipped, matching Update_NetAmountIn_invoice_master.
                    if (type != "PO")
                    {
                        // Totals are reset per outer row. A purchase referenced by several rows of
                        // this voucher is rewritten once per row with the same values.
                        AmtBank = 0;
                        Amt = 0;
                        Str = "";
                        Dt = System.DateTime.Now;
                        bool DtFound = false;

                        cn = objCmp.ConnectForReader(1);

                        str = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        str += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = 'P'";
                        str += " and RT.R_RefId = " + Num + "     and RT.R_Type in ('PR','DN') ";


                        // Excluding RT.R_Id = Id removes this voucher's contribution, so the
                        // totals reflect only other 'PR' and 'DN' vouchers.
                        if (SaveFlag != "New")
                        {
                            str += " and RT.R_Id != " + Id + " ";

                        }

                        str += " Group By RT.R_AccId,RT.R_Type ";

                        MySqlCommand cmd1 = new MySqlCommand(str, cn);
                        MySqlDataReader dr1 = cmd1.ExecuteReader();
                        while (dr1.Read())
                        {
                            double Amt1 = 0;
                            long LedId = 0;
                            string strflag = "";

                            strflag = dr1["R_Type"].ToString();
                            Amt1 = Convert.ToDouble(dr1["Amount"].ToString());
                            LedId = Convert.ToInt64(dr1["R_AccId"].ToString());
                            if ((dr1["R_Date"] != null) && (dr1["R_Date"].ToString() != ""))
                            {
                                DateTime RDt = Convert.ToDateTime(dr1["R_Date"].ToString());
                                if (!DtFound || RDt > Dt) { Dt = RDt; DtFound = true; }
                            }

                            if ((dr1["VchNo"] != null) && (dr1["VchNo"].ToString() != ""))
                            {
                                Str = Str + dr1["VchNo"].ToString() + ",";
                            }

                            if (strflag == "DN")
                            {
                                AmtBank += Amt1;
                            }

                            Amt += Amt1;
                        }

                        if (Str != "")
                        {
                            Str = DistcintString(Str);
                        }


                        string strDt = "";
                        strDt = Dt.ToString("yyyy/MM/dd");

                        cn = objCmp.ConnectForReader(2);
                        // Same arithmetic as Update_NetAmountIn_invoice_master: IM_GRAmt is all
                        // groups, and IM_Chrg11Amt is the 'DN' groups only.
                        str = "update purchase_master  set IM_GRAmt = " + Amt + ",IM_Chrg11Amt = " + AmtBank + ",IM_GRNo = @GRNo , ";

                        // When nothing else remains against the purchase, its date is cleared
                        // instead of being set to today.
                        if (Amt == 0)
                        {
                            str += "IM_GRDate = null ";
                        }
                        else
                        {
                            str = str + "IM_GRDate = @GRDate ";
                        }

                        str = str + " where IM_Id = " + Num + "";
                        MySqlCommand cmd2 = new MySqlCommand(str, cn);
                        cmd2.Parameters.AddWithValue("@GRNo", Str);
                        cmd2.Parameters.AddWithValue("@GRDate", strDt);
                        cmd2.ExecuteNonQuery();

                        dr1.Close();
                    }

                }
                // The outer reader stays open for the whole loop, which is why the inner work uses
                // connections 1 and 2.
                dr.Close();
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         /// <summary>
         /// Removes repeated entries from a comma-terminated list while keeping first-seen order,
         /// and drops the final comma. Example: "12,15,12," becomes "12,15". Text after the last
         /// comma is discarded, so "a,b" becomes "a". Input with no comma at all is returned
         /// unchanged.
         /// </summary>
         public string DistcintString(string Str)
        {
            string stradds = Str.ToString();
            string strfnladds = "";

            // Each pass takes the piece before the first comma and then removes it together with
            // that comma.
            while (stradds.Contains(','))
            {
                string StrGrpCode = stradds.Substring(0, stradds.IndexOf(','));

                // Splitting a list that is empty or ends with a comma always yields an empty
                // element, so empty pieces are never added.
                if (!strfnladds.Split(',').Contains(StrGrpCode))
                {
                    strfnladds = strfnladds + StrGrpCode + ",";
                }
                // Cutting through the comma keeps IndexOf on the next piece on each pass.
                stradds = stradds.Remove(0, stradds.IndexOf(',') + 1);
            }

            // Strips the trailing comma. If nothing was kept, the leftover text after the last
            // comma is returned instead.
            if (strfnladds.Length > 0)
            {
                strfnladds = strfnladds.Substring(0, strfnladds.Length - 1);
            }
            else
            {
                strfnladds = stradds;
            }

            return strfnladds;
        }
        /// <summary>
        /// Sets V_onAccAmt on the voucher's rows of type strType to the serial 1 amount minus the
        /// sum of its reference amounts, when that is positive, and to 0 otherwise. Example: V_Amt
        /// 1000 with references of 600 gives 400. References of 1000 or more leave 0.
        /// </summary>
        public void Update_OnAccount(long VId,string strType)
        {
            try
            {
                #region Code

                String strSql = "";
                strSql = "";
                // ifnull makes a voucher with no reference rows count its whole serial 1 amount as
                // on account.
                strSql += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + Environment.NewLine;
                strSql += " select * from vouchers where V_SrNo =1  and V_EntryType = '" + strType + "' and V_Id = " + VId + " group by V_Id)  A " + Environment.NewLine;

                strSql += " left join " + Environment.NewLine;
                strSql += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = '" + strType + "'  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;

                // Drops the row when nothing is left on account, so the reset below stands.
                strSql += " having (OnAccAmt > 0) " + Environment.NewLine;


                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter adap = new MySqlDataAdapter(strSql, cn);
                adap.Fill(dt);

                // The reset runs first and covers every row of the voucher, not only serial 1, so
                // a stale amount never survives.
                string strUpd = " update vouchers set V_onAccAmt = 0 where V_EntryType = '" + strType + "'  and V_Id= " + VId + "  ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand(strUpd, cn);
                cmd1.ExecuteNonQuery();

                // At most one row is expected, because the inner query groups by V_Id. Its value
                // is written back to all rows of the voucher.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string OnAccAmt = "";
                    OnAccAmt = dt.Rows[i]["OnAccAmt"].ToString();

                    strUpd = " update vouchers set V_onAccAmt = " + OnAccAmt + " where V_EntryType = '" + strType + "' ";
                    strUpd = strUpd + " and V_Id= " + VId + " ";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(strUpd, cn);
                    cmd.ExecuteNonQuery();
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists accounts for a picker: AM_Flag 'A', not flagged deleted, excluding the
        /// profit-and-loss account id in oGlobal, sorted by name. Only id and name are filled.
        /// Returns null on an exception.
        /// </summary>
        public List<ABM6_Account.Account> comboCreditAccName()
        {
         try
         {
             cn = objCmp.ConnectForReader(0);
             List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
             // AM_DeleteFlag != 'T' also drops rows whose flag is NULL, by SQL comparison rules.
             string str = "select * from account_master where AM_Flag='A'    and AM_DeleteFlag !='T'     and AM_AccId != " + oGlobal.PLAccountId + "  order by AM_AccName";
             MySqlCommand cmd = new MySqlCommand(str, cn);
             MySqlDataReader dr = cmd.ExecuteReader();
             while (dr.Read())
             {
                 ABM6_Account.Account oM = new ABM6_Account.Account();
                 oM.Id__AM_AccId =Convert.ToInt32(dr["AM_AccId"].ToString());
                 oM.Name__AM_AccName = dr["AM_AccName"].ToString();
                 lst.Add(oM);
             }
             dr.Close();
             return lst;
         }
         catch (Exception ex)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
             MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return null;
         }
        }
        /// <summary>
        /// Rebuilds a DebitNote from voucher Id. Header fields and the credit account come from
        /// serial 9, the debit account and CustomerAmount come from serial 1, and the HSN code and
        /// GST rate come from the first row of the query. Returns an empty DebitNote if the voucher
        /// has no 'DN' rows, and null on an exception.
        /// </summary>
        public DebitNote Read(long VoucherId)
        {
            try
           {
               DebitNote oV = new DebitNote();
               Voucher oV1 = new Voucher();
               Voucher oV2 = new Voucher();
               cn = objCmp.ConnectForReader(0);
               // The left join keeps voucher rows with no HSN match. Their HSNCode is then DBNull.
               string str = "select A.*,B.HM_HSNCode HSNCode  from ( select * from vouchers where V_Id=" + VoucherId + "  and V_EntryType='DN' ) A left join";
               str += " (select * from g_hsn_master) B on A.V_HSNId = B.HM_Id ";

               MySqlCommand cmd = new MySqlCommand(str, cn);
               MySqlDataReader dr = cmd.ExecuteReader();
               // Only the first row is read. Save copies the same HSNId and GSTRate into every
               // row, so any row serves.
               if (dr.HasRows == true)
               {
                   dr.Read();
                   // Serial 9 is the credit side written from CreditAccountId, and serial 1 is the
                   // debit side written from DebitAccountId.
                   oV1 = this.oVDL.Read(VoucherId, 9, "DN");
                   oV2 = this.oVDL.Read(VoucherId, 1, "DN");

                   // The note's own sign, serial and account are neutral ("A", 0, 0), because the
                   // real sides are held in the separate credit and debit fields.
                   oV.ID__V_Id = oV1.ID__V_Id;
                   oV.MacId__V_MacId = oV1.MacId__V_MacId;
                   oV.RecordId__V_RecId = oV1.RecordId__V_RecId;
                   oV.SerialNumber__V_SrNo = 0;
                   oV.VoucherDate__V_Date = oV1.VoucherDate__V_Date;
                   oV.VchFlag__V_VchFlag = oV1.VchFlag__V_VchFlag;
                   oV.AccountId__V_AccId = 0;
                   oV.Amount__V_Amt = oV1.Amount__V_Amt;
                   oV.TaxableAmt__V_TaxableAmt = oV1.TaxableAmt__V_TaxableAmt;
                   oV.CGSTAmt__V_CGSTAmt = oV1.CGSTAmt__V_CGSTAmt;
                   oV.SGSTAmt__V_SGSTAmt = oV1.SGSTAmt__V_SGSTAmt;
                   oV.IGSTAmt__V_IGSTAmt = oV1.IGSTAmt__V_IGSTAmt;
                   oV.GSTAmt__V_GSTAmt = oV1.GSTAmt__V_GSTAmt;
                   oV.RndAmt__V_RndAmt = oV1.RndAmt__V_RndAmt;
                   oV.AmountSign__V_Sign = "A";
                   oV.RefNo__V_RefNo = oV1.RefNo__V_RefNo;
                   oV.RefType__V_RefType = oV1.RefType__V_RefType;
                   oV.Remarks__V_Remarks = oV1.Remarks__V_Remarks;
                   oV.VoucherType__V_Type = oV1.VoucherType__V_Type;
                   oV.Prefix__V_Prefix = oV1.Prefix__V_Prefix;
                   oV.Suffix__V_Suffix = oV1.Suffix__V_Suffix;
                   oV.VchNo__V_VchNo = oV1.VchNo__V_VchNo;
                   oV.VoucherNo__V_VoucherNo = oV1.VoucherNo__V_VoucherNo;
                   oV.VoucherType2__V_Type2 = oV1.VoucherType2__V_Type2;
                   oV.Prefix2__V_Prefix2 = oV1.Prefix2__V_Prefix2;
                   oV.Suffix2__V_Suffix2 = oV1.Suffix2__V_Suffix2;
                   oV.VchNo2__V_VchNo2 = oV1.VchNo2__V_VchNo2;
                   oV.VoucherNo2__V_VoucherNo2 = oV1.VoucherNo2__V_VoucherNo2;
                   oV.Flag__V_Flag = oV1.Flag__V_Flag;
                   oV.Extra1__V_Extra1 = oV1.Extra1__V_Extra1;
                   oV.Extra2__V_Extra2 = oV1.Extra2__V_Extra2;
                   oV.Extra3__V_Extra3 = oV1.Extra3__V_Extra3;
                   oV.CreditAccountId = oV1.AccountId__V_AccId;
                   oV.CreditAccountName = oV1.AccountName;
                   // Only these four fields come from serial 1. Everything else above comes from
                   // serial 9.
                   oV.DebitAccountId = oV2.AccountId__V_AccId;
                   oV.DebitAccountName = oV2.AccountName;
                   oV.ReferenceFlag__V_ReferenceFlag= oV2.ReferenceFlag__V_ReferenceFlag;
                   oV.CustomerAmount = oV2.Amount__V_Amt;

                   // An empty V_HSNId makes int.Parse throw, so Read then returns null through the
                   // catch.
                   oV.HSNId__V_HSNId = int.Parse(dr["V_HSNId"].ToString());
                   // DBNull is never null, so the empty-string test is what keeps HSNName unset
                   // when there is no code.
                   if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                   {
                       oV.HSNName = dr["HSNCode"].ToString();
                   }
                   oV.GSTRate__V_GSTRate = double.Parse(dr["V_GSTRate"].ToString());

               }
               dr.Close();
               return oV;
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return null;
           }
        }
        /// <summary>
        /// Lists vouchers of V_Type 'Debit' as DebitNote objects by pairing each serial 1 row
        /// (debit side) with the serial 9 row of the same V_Id (credit side) and both account
        /// names. The parameters act as optional filters. Returns an empty list when nothing
        /// matches and null on an exception.
        /// </summary>
        public List<DebitNote> ReadAll(string SDate, string EDate, int DebitAccId, int CreditAccId, string strStartNum, string strEndNum, string VchFlag,long UserId)
        {
         try
         {
             List<DebitNote> lst = new List<DebitNote>();

             cn = objCmp.ConnectForReader(0);
             string str = "";
             str = "Select A.*,B.CreditAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName DebitAccountName,AM2.AM_AccName CreditAccountName from";
             // This selects on V_Type 'Debit', not on V_EntryType 'DN'.
             str += " (select * from vouchers where v_type='Debit' and v_srno=1) A, ";
             // CreditAccId 0 means no credit-account filter. Otherwise only vouchers whose serial
             // 9 row uses that account are kept.
             if (CreditAccId == 0)
             {
                 str += " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Debit' and v_srno=9) B,";
             }
             else
             {
                 str += " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where   v_type='Debit' and v_srno=9 and V_AccId = " + CreditAccId + " ) B,";
             }
             str += " account_master AM , ";
             str += " account_master AM2 ";
             // Inner joins: a voucher with no serial 9 row, or whose account has no account_master
             // row, is left out.
             str += " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
             str += " And A.V_AccId=AM.AM_AccId";
             str += " ANd B.CreditAccountId=AM2.Am_AccId";


             // The number range applies only when both ends are non-empty. A null end passes this
             // test and is then bound as "".
             if (strStartNum != "" && strEndNum != "")
             {
                 str = str + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
             }
             if (DebitAccId > 0)
             {
                 str = str + " and A.V_AccID = " + DebitAccId + "  ";
             }

             if (UserId > 0)
             {
                 str = str + " and A.V_UserId = " + UserId + "  ";
             }

             // Empty means no flag filter. The literal "null" matches a single-space flag, and any
             // other value is matched exactly. A null VchFlag throws here and the method returns
             // null.
             if (VchFlag.ToString() != "")
             {
                 if (VchFlag == "null")
                 {
                     str += " and A.V_VchFlag  = ' ' ";
                 }
                 else
                 {
                     str = str + " and A.V_VchFlag = @VchFlag";
                 }
             }
             // The date filter needs both dates. They are parsed with Convert.ToDateTime, so the
             // current culture's format applies.
             if ((SDate != null) && (EDate != null))
             {
                 // When the whole range lies inside the company's FromDate to ToDate period, rows
                 // are also limited to the current year.
                 if (LorraTor.Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= LorraTor.Company.ToDate)
                 {
                     str = str + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                 }
                 // The sort by voucher number is appended only with the date filter. Without
                 // dates, the row order is unspecified.
                 str = str + "  and A.V_Date BETWEEN   (@SDate) AND  (@EDate) order by A.V_VchNo";
             }
             MySqlCommand cmd = new MySqlCommand(str, cn);
             // All parameters are always bound, even when their placeholders are not in the SQL.
             // Nulls are replaced with "".
             cmd.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
             cmd.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
             cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
             cmd.Parameters.AddWithValue("@SDate", SDate ?? "");
             cmd.Parameters.AddWithValue("@EDate", EDate ?? "");
             MySqlDataReader dr = cmd.ExecuteReader();
             // Amount comes from serial 1 (the debit row). The credit row's amount is selected but
             // not copied.
             if (dr.HasRows == true)
             {
                 while (dr.Read())
                 {
                     DebitNote ob = new DebitNote();
                     ob.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                     ob.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                     ob.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                     ob.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                     if ((dr["V_Date"] != null) && (dr["V_Date"].ToString() != ""))
                     {
                         ob.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                     }
                     ob.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                     ob.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                     ob.RefType__V_RefType = dr["V_RefType"].ToString();
                     ob.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                     ob.VoucherType__V_Type = dr["V_Type"].ToString();
                     ob.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                     ob.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                     ob.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                     ob.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                     ob.DebitAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                     ob.DebitAccountName = dr["DebitAccountName"].ToString();
                     ob.CreditAccountId = Convert.ToInt64(dr["CreditAccountId"].ToString());
                     ob.CreditAccountName = dr["CreditAccountName"].ToString();
                     ob.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();
                     lst.Add(ob);
                 }
             }
             dr.Close();
             return lst;
         }
         catch (Exception ex)
         {
             LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
             MessageBox.Show(LogMessage);
             oGlobal.objLog.WriteExceptionLog(LogMessage);
             return null;
         }
        }
        /// <summary>
        /// Deletes all 'DN' rows of voucher Id, recomputes linked purchase_master totals, removes
        /// its reference rows, then refreshes opening and closing figures for each account the rows
        /// used. Returns 0 whether it succeeds or fails.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('DN')";
                
                MySqlCommand cmd = new MySqlCommand(str, cn);
                // Ten slots hold the account ids. Save writes at most six rows per voucher
                // (serials 1, 9 and 2 to 5).
                string[] strLedgerId = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int i = 0;
                // Accounts are captured before the delete, because the refresh at the end needs
                // them after the rows are gone.
                while (dr.Read())
                {
                    long LedId = Convert.ToInt64(dr["V_AccId"].ToString());
                    strLedgerId[i] = LedId.ToString();
                    i++;
                }
                dr.Close();


                // Removes every serial of the voucher in one statement.
                str = "Delete from vouchers where V_Id='" + Id + "' and V_EntryType = 'DN'";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand(str, cn);
                cmd1.ExecuteNonQuery();

                // Must run before the reference rows are deleted, because it finds the affected
                // purchases through this voucher's reference_transaction rows. Any flag other than
                // "New" excludes this voucher from the new totals.
                Update_NetAmountIn_invoice_master_Edit(Id, "Delete");
                // Reopens the targets this voucher had cleared, then deletes its reference and
                // reference_transaction rows.
                Delete_From_reference_Master_Transaction(Id, "DN");

                // Stops at the first empty slot. An account used on two rows is refreshed twice.
                for (int j = 0; j < strLedgerId.Length; j++)
                {
                    if (strLedgerId[j] != null)
                    {
                        long id = long.Parse(strLedgerId[j].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing(id, objCmp,oGlobal,ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }

                }

                // Both paths return 0, so callers cannot tell success from failure by the result.
                return 0;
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
        /// Proposes the next voucher number for V_Type 'Debit' in the current year, optionally
        /// within a day of month and/or a month. Example: a highest existing number of 41 gives 42.
        /// No match gives 1, and an exception gives 0.
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int vchno = 0;

                // Serial rows of one voucher share V_VchNo, so taking MAX across them is
                // unaffected.
                string str = "select max(V_VchNo) from vouchers where V_Type='Debit' and V_Year = '" + objCmp.CurrentYear + "'";
                // Day and Month are separate filters. Day alone matches that day number in every
                // month.
                if (Day > 0)
                {
                    str = str + "  and day(V_Date) = " + Day + "";
                }

                if (Month > 0)
                {
                    str = str + " and month(V_Date) = " + Month + "";
                }

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows == true)
                {
                    dr.Read();
                    // MAX always returns one row, and that row holds DBNull when nothing matched.
                    if (dr.GetValue(0) is System.DBNull)
                    {
                        vchno = 1;
                    }
                    else
                    {
                        vchno = Int32.Parse(dr.GetValue(0).ToString());
                        vchno++;
                    }
                }
                dr.Close();
                return vchno;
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
        /// Returns true when no other voucher of V_Type 'Debit' in the current year (and the same
        /// day/month when given) uses number InvNo. Returns false on a clash or an exception.
        /// </summary>
        public Boolean Validate_RcptNo(long InvNo, long Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "";
                // Excluding the voucher's own Id lets an edited voucher keep its number.
                str = "select count(*) from vouchers where V_Type = 'Debit' and V_Year = '" + objCmp.CurrentYear + "' and V_VchNo = " + InvNo + " and V_Id != " + Id;

                if (Day > 0)
                {
                    str = str + "  and day(V_Date) = " + Day + "";
                }

                if (Month > 0)
                {
                    str = str + " and month(V_Date) = " + Month + "";
                }

                MySqlCommand cmd = new MySqlCommand(str, cn);
                // Counts rows, not vouchers. Any match at all counts as taken.
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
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
        /// Same query and filters as ReadAll, but the raw joined rows are loaded into the caller's
        /// DataTable and always sorted by date and then number.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, string SDate, string EDate, int DebitAccId, int CreditAccId, string strStartNum, string strEndNum, string VchFlag,long UserId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string str = "";
                str = "Select A.*,B.CreditAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName DebitAccountName,AM2.AM_AccName CreditAccountName from";
                str += " (select * from vouchers where v_type='Debit' and v_srno=1) A, ";
                if (CreditAccId == 0)
                {
                    str += " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Debit' and v_srno=9) B,";
                }
                else
                {
                    str += " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where   v_type='Debit' and v_srno=9 and V_AccId = " + CreditAccId + " ) B,";
                }
                str += " account_master AM , ";
                str += " account_master AM2 ";
                str += " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                str += " And A.V_AccId=AM.AM_AccId";
                str += " ANd B.CreditAccountId=AM2.Am_AccId";

                if (strStartNum != "" && strEndNum != "")
                {
                    str = str + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (DebitAccId > 0)
                {
                    str = str + " and A.V_AccID = " + DebitAccId + "  ";
                }

                if (UserId > 0)
                {
                    str = str + " and A.V_UserId = " + UserId + "  ";
                }

                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        str += " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        str = str + " and A.V_VchFlag = @VchFlag";
                    }
                }
                if ((SDate != null) && (EDate != null))
                {
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= LorraTor.Company.ToDate)
                    {
                        str = str + " And A.V_Year = '" + objCmp.CurrentYear+ "' ";
                    }
                    str = str + "  and A.V_Date BETWEEN   (@SDate) AND  (@EDate) ";

                }
                // Unlike ReadAll, the sort is applied even without a date filter.
                str += "  order by A.V_Date, A.V_VchNo";
                MySqlDataAdapter adap = new MySqlDataAdapter(str, cn);
                adap.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                adap.SelectCommand.Parameters.AddWithValue("@SDate", SDate ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@EDate", EDate ?? "");
                // Fill adds rows to the table passed in. The table is not cleared here.
                adap.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Extends the DataTable listing with an on-account filter and, per voucher, the joined
        /// R_No values and summed amount of its 'DN' references that point at top-level reference
        /// rows. BillNo filters on those numbers.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, string SDate, string EDate, int DebitAccId, int CreditAccId, string strStartNum, string strEndNum, string VchFlag, long UserId, string BillNo, Boolean blnOnAcc)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "";
                // The voucher query is wrapped as derived table A so the reference summary can be
                // left-joined and filtered afterwards.
                str = "select * from (";
                str += "Select A.*,B.CreditAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName DebitAccountName,AM2.AM_AccName CreditAccountName from";
                str += " (select * from vouchers where v_type='Debit' and v_srno=1) A, ";
                str += " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers ";
                str += " where   v_type='Debit'  ";
                if (CreditAccId > 0)
                {
                    str = str + "  and V_AccId = " + CreditAccId + "";
                }
                str += "  and v_srno=9 ) B,";

                str += " account_master AM , ";
                str += " account_master AM2 ";
                str += " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                str += " And A.V_AccId=AM.AM_AccId";
                str += " ANd B.CreditAccountId=AM2.Am_AccId";

                if (strStartNum != "" && strEndNum != "")
                {
                    str = str + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }

                // V_onAccAmt is the figure that Update_OnAccount writes. Only vouchers with
                // something still on account remain.
                if(blnOnAcc)
                {
                    str += " and A.V_onAccAmt > 0";
                }


                if (DebitAccId > 0)
                {
                    str = str + " and A.V_AccID = " + DebitAccId + "  ";
                }

                if (UserId > 0)
                {
                    str = str + " and A.V_UserId = " + UserId + "  ";
                }

                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        str += " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        str = str + " and A.V_VchFlag = @VchFlag";
                    }
                }
                if ((SDate != null) && (EDate != null))
                {
                    if (LorraTor.Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= LorraTor.Company.ToDate)
                    {
                        str = str + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    str = str + "  and A.V_Date BETWEEN   (@SDate) AND  (@EDate) ";
                   
                }

                // Left join: vouchers without matching references keep their row, with a null
                // InvNo and RefAmt.
                str = str + "  ) A left join " + Environment.NewLine;
                str = str + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id " + Environment.NewLine;
                str = str + "  from  reference R ,reference R1 where  R.R_Type = 'DN'   " + Environment.NewLine;
                // R1 is the reference row that R points at. R1.R_RefId = 0 keeps only targets that
                // do not point at anything themselves. @SDate and @EDate are used here even when
                // the outer date filter was not added.
                str = str + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  (@EDate)  group by R.R_Id   " + Environment.NewLine;
                str = str + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;

                // An always-true base condition, so the optional filter below can start with
                // "and".
                str = str + " where A.V_Id > 0 " + Environment.NewLine;

                // Matches BillNo anywhere in the joined numbers. A voucher with no references has
                // a null InvNo and is dropped by this filter.
                if (BillNo != null && BillNo.Length > 0)
                {
                    str = str + " and  R.InvNo like @BillNo ";
                }


                str += "  order by A.V_Date, A.V_VchNo";
                MySqlDataAdapter adap = new MySqlDataAdapter(str, cn);
                adap.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                adap.SelectCommand.Parameters.AddWithValue("@SDate", SDate ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@EDate", EDate ?? "");
                adap.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                adap.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Removes the reference rows of voucher Id and type strType. First it reopens each target
        /// those rows point to, unless the target is marked R_ManualClear 'T', then it deletes the
        /// reference and reference_transaction rows.
        /// </summary>
        public void Delete_From_reference_Master_Transaction(long Id,string strType)
        {
           try
           {
               #region Code
               // The targets are read first, because the delete below removes the rows that name
               // them.
               string str = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type='" + strType + "'";
               cn = objCmp.ConnectForReader(0);
               MySqlCommand cmd = new MySqlCommand(str, cn);

               MySqlDataReader dr = cmd.ExecuteReader();
               List<Weldano.AmisysItem> lstReferenec = new List<Weldano.AmisysItem>();
               if (dr.HasRows == true)
               {
                   while (dr.Read())
                   {
                       // A row with an empty R_RefId makes this conversion throw, so the method
                       // stops in the catch before any update or delete.
                       long Num = Convert.ToInt64(dr["R_RefId"].ToString());
                       string flag = dr["R_RefType"].ToString();
                       Weldano.AmisysItem obj = new Weldano.AmisysItem(flag, Num);
                       lstReferenec.Add(obj);
                   }
               }
               // The reader is closed before the updates reuse the same connection, which
               // MySqlConnection requires.
               dr.Close();

               for (int i = 0; i < lstReferenec.Count; i++)
               {
                    // Each target is identified by the collected pair: Value (its R_Id) and Text
                    // (its type).
                    str = "Update reference Set R_Clear='F' where  R_ManualClear != 'T' AND R_Id=@RefId and R_Type=@RefType";
                    MySqlCommand cmd1 = new MySqlCommand(str, cn);
                    cmd1.Parameters.AddWithValue("@RefId", lstReferenec[i].Value);
                    cmd1.Parameters.AddWithValue("@RefType", lstReferenec[i].Text);
                    cmd1.ExecuteNonQuery();
               }

                // Both commands are built on the same connection and run in order, reference first
                // and reference_transaction second.
                str = "Delete from reference where R_Id=" + Id + " and R_Type='" + strType + "'";
                 MySqlCommand cmd2 = new MySqlCommand(str, cn);
                 str = "Delete from reference_transaction where R_Id=" + Id + " and R_Type='" + strType + "'";
                 MySqlCommand cmd3 = new MySqlCommand(str, cn);
                 cmd2.ExecuteNonQuery();
                 cmd3.ExecuteNonQuery();


                #endregion
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
        }
    }
}
