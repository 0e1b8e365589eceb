/*
 * Stores and reads journal vouchers in the vouchers table and keeps the linked reference rows and
 * invoice or purchase totals consistent with them. A single journal is saved as two mirrored rows,
 * a debit row with serial 1 and a credit row with serial 9. A multi-line journal is saved from
 * caller-built detail rows. The reference-aware save writes the vouchers first, then rebuilds the
 * reference rows, then recomputes settled amounts on the documents those references point at, then
 * the journal's on-account remainder. Deletes collect the affected account ids before removing
 * rows so opening and closing balances can be recalculated afterwards. Read and list methods
 * rebuild a Journal from its debit and credit rows, or fill DataTables for grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_reference;


namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// Data access for journal entries ('JN' entry type). Every method that touches the database
    /// first assigns the shared cn field from a Company connection call, so the field only holds
    /// the most recently obtained connection.
    /// </summary>
    public class JournalDL
    {
        /// <summary>
        /// Company context; supplies connections, the current year and the company period dates
        /// used by the list filters.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Connection reused and overwritten by each method; it holds no state between calls that a
        /// later method depends on.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Global settings: machine id, control account ids used to bucket settlement amounts, the
        /// company INI path and the exception log.
        /// </summary>
        ABM6_Global oGlobal;
        /// <summary>
        /// Voucher row helper that issues new record ids and ids, and saves and reads single
        /// voucher rows.
        /// </summary>
        VoucherDL oVDL;
        /// <summary>
        /// Saves reference and reference-item objects, and is passed on to the opening and closing
        /// balance update after deletes.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Holds the last error text built in a catch block, so it is only meaningful right after a
        /// failure.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Both helpers are built from the same company and global objects, so voucher and
        /// reference writes go to the same company database.
        /// </summary>
        public JournalDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Writes a two-sided journal as a debit row and a credit row. With "New", fresh machine,
        /// record and voucher ids are issued. With "Edit", the journal's own ids are kept and its
        /// old JN rows are deleted before both rows are inserted again. Any other flag keeps the
        /// ids and inserts without deleting. Returns the voucher id, or 0 on error.
        /// </summary>
        public long Save(Journal oJournal, string SaveFlag)
        {
            try
            {
                long NewId, RId;
                int macno;

                macno = oJournal.MacId__V_MacId;
                RId = oJournal.RecordId__V_RecId;
                NewId = oJournal.ID__V_Id;

                // A new entry takes the machine id from the global settings. It asks the voucher
                // helper for the next JN record number on that machine, then derives the voucher
                // id from that record number.
                if (SaveFlag == "New")
                {
                    macno = oGlobal.MacId;
                    RId = oVDL.GetRecId(macno, "JN");
                    NewId = oVDL.GetId("G", Convert.ToInt64(RId));
                }

                // Each row starts as a clone of the journal. Ids, serial, sign and the two account
                // columns are then overwritten, so both rows share the same id, date, flag and tax
                // amounts.
                Voucher oDr = oJournal.Clone();
                oDr.ID__V_Id = NewId;
                oDr.MacId__V_MacId = macno;
                oDr.RecordId__V_RecId = RId;
                oDr.Year__V_Year = oJournal.Year__V_Year;
                oDr.UserId__V_UserId = oJournal.UserId__V_UserId;
                // Serial 1 marks the debit side. Read and the list queries find the debit account
                // by looking for serial 1, so this value must stay in step with them.
                oDr.SerialNumber__V_SrNo = 1;
                oDr.EntryType__V_EntryType = "JN";
                // The debit row carries the debit account as its main account and the credit
                // account as its counter account.
                oDr.AccountId__V_AccId = oJournal.DebitAccountId;
                oDr.Account3Id__V_Acc3Id = oJournal.CreditAccountId;
                oDr.AmountSign__V_Sign = "D";
                oDr.VoucherDate__V_Date = oJournal.VoucherDate__V_Date;
                oDr.VchFlag__V_VchFlag = oJournal.VchFlag__V_VchFlag;
                oDr.BankDate__V_BankDate = oJournal.BankDate__V_BankDate;
                oDr.TaxableAmt__V_TaxableAmt = oJournal.TaxableAmt__V_TaxableAmt;
                oDr.CGSTAmt__V_CGSTAmt = oJournal.CGSTAmt__V_CGSTAmt;
                oDr.IGSTAmt__V_IGSTAmt = oJournal.IGSTAmt__V_IGSTAmt;
                oDr.SGSTAmt__V_SGSTAmt = oJournal.SGSTAmt__V_SGSTAmt;
                oDr.GSTAmt__V_GSTAmt = oJournal.GSTAmt__V_GSTAmt;
                oDr.RndAmt__V_RndAmt = oJournal.RndAmt__V_RndAmt;

                // The credit row mirrors the debit row: the accounts are swapped and the sign is
                // "C".
                Voucher oCr = oJournal.Clone();
                oCr.ID__V_Id = NewId;
                oCr.MacId__V_MacId = macno;
                oCr.RecordId__V_RecId = RId;
                oCr.Year__V_Year = oJournal.Year__V_Year;
                oCr.UserId__V_UserId = oJournal.UserId__V_UserId;
                // Serial 9 marks the credit side. Read fetches serial 9 for the credit account and
                // Update_OnAccount uses the serial 9 row as the journal amount.
                oCr.SerialNumber__V_SrNo = 9;
                oCr.EntryType__V_EntryType = "JN";
                oCr.AccountId__V_AccId = oJournal.CreditAccountId;
                oCr.Account3Id__V_Acc3Id = oJournal.DebitAccountId;
                oCr.AmountSign__V_Sign = "C";
                oCr.VoucherDate__V_Date = oJournal.VoucherDate__V_Date;
                oCr.VchFlag__V_VchFlag = oJournal.VchFlag__V_VchFlag;
                oCr.BankDate__V_BankDate = oJournal.BankDate__V_BankDate;
                oCr.TaxableAmt__V_TaxableAmt = oJournal.TaxableAmt__V_TaxableAmt;
                oCr.CGSTAmt__V_CGSTAmt = oJournal.CGSTAmt__V_CGSTAmt;
                oCr.IGSTAmt__V_IGSTAmt = oJournal.IGSTAmt__V_IGSTAmt;
                oCr.SGSTAmt__V_SGSTAmt = oJournal.SGSTAmt__V_SGSTAmt;
                oCr.GSTAmt__V_GSTAmt = oJournal.GSTAmt__V_GSTAmt;
                oCr.RndAmt__V_RndAmt = oJournal.RndAmt__V_RndAmt;

                // On edit, all existing JN rows for this id are removed first. Without this, the
                // two inserts below would add to the old rows and leave four rows under one id.
                if (SaveFlag == "Edit")
                {
                    string strSql = "Delete from vouchers where V_Id=" + oJournal.ID__V_Id + " and V_EntryType='JN'";

                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                }

                // Both rows are inserted with the "New" flag even when editing, because the old
                // rows have already been deleted above.
                oVDL.Save(oDr, "New");
                oVDL.Save(oCr, "New");

                return NewId;
            }
            catch (Exception exc)
            {
                // Errors are shown in a message box and written to the exception log, and 0 is
                // returned. A caller therefore sees 0 instead of an exception, and 0 is never a
                // valid new id from this path.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves a journal whose rows the caller has already built in VoucherDetail, with any
        /// number of lines. The method only stamps the shared ids on each row and inserts it.
        /// Returns the voucher id, or 0 on error.
        /// </summary>
        public long Save_MulipleJN(Journal oJournal, string SaveFlag)
        {
            try
            {
                long NewId, RId;
                int macno;

                // "New" issues a fresh record id and voucher id for the current machine, the same
                // way Save does.
                if (SaveFlag == "New")
                {
                    macno = oGlobal.MacId;
                    RId = oVDL.GetRecId(macno, "JN");
                    NewId = oVDL.GetId("G", Convert.ToInt64(RId));
                }
                else
                {
                    // Any flag other than "New" is treated as an edit. It reads the ids from the
                    // first detail row, so VoucherDetail must contain at least one row, and it
                    // deletes every JN row under that id before reinserting.
                    macno = oJournal.VoucherDetail[0].MacId__V_MacId;
                    RId = oJournal.VoucherDetail[0].RecordId__V_RecId;
                    NewId = oJournal.VoucherDetail[0].ID__V_Id;
                    string strSql = "Delete from vouchers where V_Id=" + NewId + " and V_EntryType='JN'";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();

                }

                // Every detail row gets the same id, machine and record number so they form one
                // voucher. Each row is inserted as "New" and keeps the serial number and sign set
                // by the caller.
                for (int i = 0; i < oJournal.VoucherDetail.Count; i++)
                {
                    oJournal.VoucherDetail[i].ID__V_Id = NewId;
                    oJournal.VoucherDetail[i].MacId__V_MacId = macno;
                    oJournal.VoucherDetail[i].RecordId__V_RecId = RId;
                    oVDL.Save(oJournal.VoucherDetail[i], "New");
                }

                return NewId;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Saves a multi-line journal and then settles it against documents. The steps run in this
        /// order: write the voucher rows; on edit, recompute document totals without this journal;
        /// rebuild this journal's reference rows; recompute totals for the documents in the new
        /// list; and finally store the unallocated amount on the voucher.
        /// </summary>
        public long Save_MulipleJN_Againreference(Journal oJournal, string SaveFlag, List<referenceM> ObjreferenceLst)
        {
            try
            {
                long NewId, RId;
                int macno;

                if (SaveFlag == "New")
                {
                    macno = oGlobal.MacId;
                    RId = oVDL.GetRecId(macno, "JN");
                    NewId = oVDL.GetId("G", Convert.ToInt64(RId));
                }
                else
                {
                    macno = oJournal.VoucherDetail[0].MacId__V_MacId;
                    RId = oJournal.VoucherDetail[0].RecordId__V_RecId;
                    NewId = oJournal.VoucherDetail[0].ID__V_Id;
                    string strSql = "Delete from vouchers where V_Id=" + NewId + " and V_EntryType='JN'";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();

                }

                for (int i = 0; i < oJournal.VoucherDetail.Count; i++)
                {
                    oJournal.VoucherDetail[i].ID__V_Id = NewId;
                    oJournal.VoucherDetail[i].MacId__V_MacId = macno;
                    oJournal.VoucherDetail[i].RecordId__V_RecId = RId;
                    oVDL.Save(oJournal.VoucherDetail[i], "New");
                }

                // This runs before the reference rows are rebuilt, because it discovers the
                // affected documents from this journal's old reference_transaction rows. It sums
                // them with this journal excluded, so a document dropped from the edited list gets
                // its totals restored.
                if (SaveFlag == "Edit")
                {
                    Update_NetAmountIn_invoice_master_Edit(NewId, SaveFlag);
                }

                // RefId 0 means all of this journal's reference rows are replaced, not just those
                // for one document.
                Save_Reference_Master_Transaction(ref ObjreferenceLst, NewId, RId, 0);
                // After the new reference rows exist, totals are recomputed for each document in
                // the list, this time including this journal.
                Update_NetAmountIn_invoice_master(ref ObjreferenceLst, NewId);
                // Runs last so that it sees the reference rows just saved when it computes what is
                // left on account.
                Update_OnAccount(NewId, "JN");
                return NewId;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Removes repeated items from a comma-terminated list and returns them joined by commas
        /// without a trailing comma. For example "5,7,5," becomes "5,7". The callers append ","
        /// after each piece, because text after the last comma is kept only when the input has no
        /// comma at all: "12" returns "12".
        /// </summary>
        public string DistcintString(string Str)
        {
            string theString = Str.ToString();
            string newString = "";

            // Each pass cuts off the text before the first comma and then removes it together with
            // that comma, so the loop ends once no comma is left.
            while (theString.Contains(','))
            {
                string subString = theString.Substring(0, theString.IndexOf(','));

                // Both sides are wrapped in commas so that whole items are matched: with "15,"
                // already kept, the item "5" is checked as ",5," against ",15," and is not treated
                // as a duplicate.
                if (!("," + newString).Contains("," + subString + ","))
                {
                    newString = newString + subString + ',';
                }

                theString = theString.Remove(0, theString.IndexOf(',') + 1);
            }

            // The last kept item still ends with a comma, which is removed here. When nothing was
            // kept, the remaining text is returned unchanged.
            if (newString.Length > 0)
            {
                newString = newString.Substring(0, newString.Length - 1);
            }
            else
            {
                newString = theString;
            }

            return newString;
        }

        /// <summary>
        /// Replaces the reference rows of journal Id with those in ObjreferenceLst. It first
        /// reopens the clear flag on the documents the old rows pointed at, then deletes the old
        /// reference and reference_transaction rows, then saves each entry and its item lines. A
        /// RefId above 0 limits the reopen and the deletes to that one document. Returns the last
        /// id produced by a save, 1 or 0.
        /// </summary>
        public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id, long RecId, long RefId)
        {
            try
            {
                long NewId = 0;
                int cnt = ObjreferenceLst.Count;
                string strSql = "";
                AmiData ObjAmi = new AmiData();
                cn = objCmp.ConnectForReader();
                // Old rows are read before they are deleted, because their R_RefId and R_RefType
                // identify the documents whose clear flag must be reset.
                strSql = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type='JN'  ";
                if (RefId > 0)
                {
                    strSql = strSql + " and R_RefId = " + RefId;
                }
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cn = objCmp.ConnectForReader();
                MySqlDataReader Dr = cmd.ExecuteReader();

                // For each old reference, the document's own reference row is set back to not
                // cleared ('F'). Rows marked manually cleared keep their flag.
                while (Dr.Read())
                {
                    string purchaseId = "";
                    string refType = "";
                    long OId = 0;
                    // An empty R_RefId leaves purchaseId empty, so no reset is issued for that
                    // row.
                    if (Dr["R_RefId"].ToString() != "" && Dr["R_RefId"] != null)
                    {
                        purchaseId = Dr["R_RefId"].ToString();
                    }
                    if (Dr["R_OrderId"] != null && Dr["R_OrderId"].ToString() != "")
                    {
                        OId = long.Parse(Dr["R_OrderId"].ToString());
                    }

                    refType = Dr["R_REfType"].ToString();
                    if (purchaseId != "")
                    {
                        strSql = " Update reference Set R_Clear='F' where R_Id = @RefId  and R_Type = @RefType AND R_ManualClear != 'T' ";
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmx = new MySqlCommand(strSql, cn);
                        cmx.Parameters.AddWithValue("@RefId", purchaseId);
                        cmx.Parameters.AddWithValue("@RefType", refType);
                        cmx.ExecuteNonQuery();
                    }
                }

                // The reference and reference_transaction deletes use the same Id and RefId filter
                // as the select above, so exactly the rows whose documents were reset are removed.
                strSql = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='JN'";
                if (RefId > 0)
                {
                    strSql = strSql + " and R_RefId  = " + RefId;
                }
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                cmd2.ExecuteNonQuery();

                strSql = "Delete from reference_transaction where   R_Type='JN' and  R_Id=" + Id.ToString()+" " ;
                if (RefId > 0)
                {
                    strSql = strSql + " and R_RefId = " + RefId ;
                }
                
               cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                cmd3.ExecuteNonQuery();

                // Each list entry is stamped with this journal's id and record number and forced
                // to "New", because all earlier rows were deleted above.
                for (int i = 0; i < cnt; i++)
                {
                    // An entry that points at a document updates that document's clear flag to the
                    // entry's own value before it is saved.
                    if (ObjreferenceLst[i].RefId__R_RefId > 0)
                        NewId = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    // The record id is narrowed to int through its text form; int.Parse throws for
                    // values above int.MaxValue, and the catch block then returns 0.
                    ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());
                    // Only entries with a positive amount are stored, together with their amount
                    // in words and their item lines. Entries with zero or negative amounts still
                    // affect the clear flag above but are not written.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjAmi = ObjreferenceLst[i];
                        NewId = Convert.ToInt64(ObjAmiDL.Save(ObjAmi));
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            double temp = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt;
                            // Negative item amounts are stored as positive values with the sign
                            // swapped. For example -250 with sign "D" is saved as 250 with sign
                            // "C". Signs other than "D" or "C" are left unchanged.
                            if (ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt < 0)
                            {
                                ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt = ObjreferenceLst[i].ItemDetail[j].Amt__R_Amt * (-1);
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
                            // Item lines are numbered from 1 in list order under the journal id.
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            ObjAmi = ObjreferenceLst[i].ItemDetail[j];
                            NewId = Convert.ToInt64(ObjAmiDL.Save(ObjAmi));
                        }
                    }
                }

                // Returns the id from the last save. If no entry had a positive amount, it is 1
                // when a clear-flag update ran and 0 otherwise.
                return NewId;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Sets the clear flag of the referenced document's own reference row to the value carried
        /// by the entry. That row is found by the entry's RefId as R_Id, its RefType and its
        /// account. Manually cleared rows are not changed. Returns 1 on success, 0 on error.
        /// </summary>
        public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
        {
            try
            {
                string strsql = "";

                // The account filter limits the change to the document row for this entry's party
                // account.
                strsql = "update reference Set R_Clear=@Clear where  R_Id="+ ObjreferenceM.RefId__R_RefId+" and R_Type=@RefType  and R_AccId="+ObjreferenceM.AccId__R_AccId+" AND R_ManualClear != 'T' ";


                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Lists accounts used on credit-side rows of vouchers whose type is 'Credit'. An account
        /// appears once for each matching voucher row. Returns null on error.
        /// </summary>
        public List<Account> comboCredit()
        {
            try
            {
                List<Account> list = new List<Account>();
                cn = objCmp.ConnectForReader();
              
                // Only the id and name columns are read from the joined row.
                string st = "select * from vouchers V ,account_master AM where AM.AM_AccId=V.V_AccId  and V.V_Type='Credit' and V.V_Sign='C'";

                MySqlCommand com = new MySqlCommand(st, cn);
                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    Account ObjAccount = new Account();

                    ObjAccount.Id__AM_AccId = Convert.ToInt32(dr["AM_AccId"].ToString());
                    ObjAccount.Name__AM_AccName = dr["AM_AccName"].ToString();

                    list.Add(ObjAccount);
                }

                dr.Close();
                return list;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the next journal voucher number for the current year: the highest V_VchNo plus
        /// 1, or 1 when none exists. For example, a maximum of 41 gives 42. Day and Month values
        /// above 0 narrow the scope to vouchers on that day or in that month, so numbering then
        /// runs per day or per month.
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int Result = 0;
                // The year filter compares with objCmp.CurrentYear, so numbering restarts in each
                // year.
                String strSql = "select max(V_VchNo) from vouchers where V_Type='Journal' and V_Year = '" + objCmp.CurrentYear + "'";

                if (Day > 0)
                {
                    strSql = strSql + "  and day(V_Date) = " + Day;
                }
                if (Month > 0)
                {
                    strSql = strSql + " and month(V_Date) = " + Month;
                }

                MySqlCommand cmd = new MySqlCommand(strSql, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    dr.Read();
                    // MAX over no rows yields NULL, which is read here as the first number, 1.
                    if (dr.GetValue(0) is System.DBNull)
                    {
                        Result = 1;
                    }
                    else
                    {
                        Result = int.Parse(dr.GetValue(0).ToString());
                        Result = Result + 1;
                    }
                }

                dr.Close();
                dr.Close();

                return Result;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Formats a voucher number using the "VNumberFormate" pattern from the company INI file,
        /// which defaults to "00000". Characters from the leftmost '0' to the end become the number
        /// format, and any text before it is used as a date format and placed in front. With the
        /// default pattern, 42 becomes "00042". With "yyMM0000", the date is formatted as "yyMM"
        /// and "0042" is appended.
        /// </summary>
        public string GetVoucherNumber(long no, DateTime dtdate)
        {
            try
            {
                string strFormate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                string output = "";
                // Characters are moved one at a time from the end of the pattern to the number
                // format until no '0' remains in the pattern. This reverses their order, which
                // makes no difference for a run of zeros such as "0000".
                while (strFormate.Contains("0"))
                {
                    int l = strFormate.Length;
                    output = output + strFormate.Substring(l - 1, 1);
                    strFormate = strFormate.Substring(0, l - 1);
                }
                output = no.ToString(output);

                string finalout = "";
                // With no date part left, the result is the padded number alone.
                if (strFormate.Length > 0)
                {
                    finalout = dtdate.Date.ToString(strFormate);
                    finalout = finalout + output;
                }
                else
                {
                    finalout = output;
                }

                return finalout;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds a single two-sided journal from its serial 9 (credit) and serial 1 (debit)
        /// rows. Common fields come from the credit row. When no row has this id, an empty Journal
        /// is returned; on error, null is returned.
        /// </summary>
        public Journal Read(long JournalId)
        {
            try
            {
                Journal oJournal = new Journal();
                Voucher oVoucher1 = new Voucher();
                Voucher oVoucher2 = new Voucher();
                cn = objCmp.ConnectForReader();
                string strSql = "select * from vouchers where V_Id=" + JournalId;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The first query only checks that the id exists; the two rows themselves are
                // loaded through the voucher helper.
                if (dr.HasRows)
                {

                    // Serial 9 is the credit row and serial 1 the debit row, matching how Save
                    // writes them.
                    oVoucher1 = oVDL.Read(JournalId, 9, "JN");
                    oVoucher2 = oVDL.Read(JournalId, 1, "JN");

                    oJournal.ID__V_Id = oVoucher1.ID__V_Id;
                    oJournal.MacId__V_MacId = oVoucher1.MacId__V_MacId;
                    oJournal.RecordId__V_RecId = oVoucher1.RecordId__V_RecId;
                    // Serial 0, account 0 and sign "A" mark the object as the whole journal rather
                    // than one of its rows.
                    oJournal.SerialNumber__V_SrNo = 0;
                    oJournal.VoucherDate__V_Date = oVoucher1.VoucherDate__V_Date;
                    oJournal.VchFlag__V_VchFlag = oVoucher1.VchFlag__V_VchFlag;
                    oJournal.AccountId__V_AccId = 0; ;
                    oJournal.Amount__V_Amt = oVoucher1.Amount__V_Amt;
                    oJournal.TaxableAmt__V_TaxableAmt = oVoucher1.TaxableAmt__V_TaxableAmt;
                    oJournal.CGSTAmt__V_CGSTAmt = oVoucher1.CGSTAmt__V_CGSTAmt;
                    oJournal.SGSTAmt__V_SGSTAmt = oVoucher1.SGSTAmt__V_SGSTAmt;
                    oJournal.IGSTAmt__V_IGSTAmt = oVoucher1.IGSTAmt__V_IGSTAmt;
                    oJournal.GSTAmt__V_GSTAmt = oVoucher1.GSTAmt__V_GSTAmt;
                    oJournal.RndAmt__V_RndAmt = oVoucher1.RndAmt__V_RndAmt;
                    oJournal.AmountSign__V_Sign = "A";
                    oJournal.RefNo__V_RefNo = oVoucher1.RefNo__V_RefNo;
                    oJournal.RefType__V_RefType = oVoucher1.RefType__V_RefType;
                    oJournal.Remarks__V_Remarks = oVoucher1.Remarks__V_Remarks;
                    oJournal.VoucherType__V_Type = oVoucher1.VoucherType__V_Type;
                    oJournal.Prefix__V_Prefix = oVoucher1.Prefix__V_Prefix;
                    oJournal.Suffix__V_Suffix = oVoucher1.Suffix__V_Suffix;
                    oJournal.VchNo__V_VchNo = oVoucher1.VchNo__V_VchNo;
                    oJournal.VoucherNo__V_VoucherNo = oVoucher1.VoucherNo__V_VoucherNo;
                    oJournal.VoucherType2__V_Type2 = oVoucher1.VoucherType2__V_Type2;
                    oJournal.Prefix2__V_Prefix2 = oVoucher1.Prefix2__V_Prefix2;
                    oJournal.Suffix2__V_Suffix2 = oVoucher1.Suffix2__V_Suffix2;
                    oJournal.VchNo2__V_VchNo2 = oVoucher1.VchNo2__V_VchNo2;
                    oJournal.VoucherNo2__V_VoucherNo2 = oVoucher1.VoucherNo2__V_VoucherNo2;
                    oJournal.Flag__V_Flag = oVoucher1.Flag__V_Flag;
                    oJournal.Extra1__V_Extra1 = oVoucher1.Extra1__V_Extra1;
                    oJournal.Extra2__V_Extra2 = oVoucher1.Extra2__V_Extra2;
                    oJournal.Extra3__V_Extra3 = oVoucher1.Extra3__V_Extra3;
                    oJournal.BankDate__V_BankDate = oVoucher1.BankDate__V_BankDate;
                    // The credit account comes from the serial 9 row and the debit account from
                    // the serial 1 row.
                    oJournal.CreditAccountId = oVoucher1.AccountId__V_AccId;
                    oJournal.CreditAccountName = oVoucher1.AccountName;
                    oJournal.DebitAccountId = oVoucher2.AccountId__V_AccId;
                    oJournal.DebitAccountName = oVoucher2.AccountName;
                    oJournal.DrawnOn__V_DrawnOn = oVoucher1.DrawnOn__V_DrawnOn;
                    oJournal.Branch__V_Branch = oVoucher1.Branch__V_Branch;
                    oJournal.ChqDate__V_ChqDate = oVoucher1.ChqDate__V_ChqDate;
                    oJournal.ChqNo__V_ChqNo = oVoucher1.ChqNo__V_ChqNo;
                    // VoucherAmount is taken from the debit row, while Amount__V_Amt above comes
                    // from the credit row.
                    oJournal.VoucherAmount = oVoucher2.Amount__V_Amt;

                }
                dr.Close();
                return oJournal;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with every journal row for this id, including both account names and the amount
        /// allocated to references for that row's account. Rows are ordered by serial. Unlike the
        /// other methods, it has no catch block, so errors reach the caller.
        /// </summary>
        public void Read(long JournalId, ref System.Data.DataTable dt)
        {
            cn = objCmp.ConnectForReader();
            // Rows with no matching reference get 0 in Amt through ifnull, not NULL.
            string strSql = " select A.*,ifnull(B.Amt,0) Amt from (";
            strSql += "select V.*,A.AM_AccName AccName1,B.AM_AccName AccName2  from vouchers V, account_master A, account_master B  ";
            strSql += " where V.V_Id = " + JournalId + " AND V.v_type='Journal' and V.V_AccID =A.AM_AccId AND  V.V_Acc3ID =B.AM_AccId  ) A ";
            strSql += " left join ";
            // Reference amounts are summed per account, and the outer join matches them to the
            // voucher row with the same account.
            strSql += " (select sum(R_Amt) Amt,R_Id,R_AccId,R_Type from reference where R_Type = 'JN' and R_Id =" + JournalId + " group by R_AccId) B";
            strSql += " on A.V_Id = B.R_Id and A.V_AccId = B.R_AccId  ";
            strSql += "  order by A.V_SrNo";

            MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);

            dt = new DataTable();

            da.Fill(dt);
        }

        /// <summary>
        /// Lists two-sided journals by pairing each serial 1 (debit) row with the serial 9 (credit)
        /// row of the same id. Optional filters cover the credit account, the debit account, the
        /// voucher number range, the user, the flag and the date range. Returns null on error.
        /// </summary>
        public List<Journal> ReadAll(string SDate, string EDate, int CreditAccId, int DebitAccId, string strStartNum, string strEndNum, string VchFlag, long UserId)
        {
            try
            {
                List<Journal> ObjLst = new List<Journal>();
                Journal oj = new Journal();

                cn = objCmp.ConnectForReader();
                string strSql = "";
                strSql = "Select A.*,B.CreditAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName DebitAccountName,AM2.AM_AccName CreditAccountName from";
                // A holds the debit rows and B the credit rows. The join on V_Id and V_Type gives
                // one result row per journal.
                strSql = strSql + " (select * from vouchers where v_type='Journal' and v_srno=1) A, ";
                // A credit account id of 0 means no credit filter; any other value restricts B to
                // that account.
                if (CreditAccId == 0)
                {
                    strSql = strSql + " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Journal' and v_srno=9) B,";

                }
                else
                {
                    strSql = strSql + " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where   v_type='Journal' and v_srno=9 and V_AccId = " + CreditAccId + " ) B,";

                }
                strSql = strSql + " account_master AM , ";
                strSql = strSql + " account_master AM2 ";
                strSql = strSql + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                strSql = strSql + " And A.V_AccId=AM.AM_AccId";
                strSql = strSql + " ANd B.CreditAccountId=AM2.Am_AccId";

                // The number range applies only when both bounds are given.
                if (strStartNum != "" && strEndNum != "")
                {
                    strSql = strSql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (DebitAccId > 0)
                {
                    strSql = strSql + " and A.V_AccID = " + DebitAccId + "  ";
                }
                if (UserId > 0)
                {
                    strSql = strSql + " and A.V_UserId = " + UserId + "  ";
                }
                // An empty VchFlag applies no flag filter. The text "null" selects rows whose flag
                // is a single space, and any other value must match exactly.
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        strSql = strSql + " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and A.V_VchFlag = @VchFlag";
                    }

                }
                // Rows are ordered by date and number only when both dates are supplied; otherwise
                // the order is whatever the database returns.
                if (SDate != null && EDate != null)
                {
                    // The current-year filter is added only when the whole range lies inside the
                    // company's period. A range reaching outside it searches every year's rows by
                    // date alone.
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        strSql = strSql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + "  and A.V_Date BETWEEN   (@SDate) AND  (@EDate)  order by A.V_Date,A.V_VchNo";
                }

                // All parameters are always bound. Ones that the built query does not use are
                // simply ignored.
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
                cmd.Parameters.AddWithValue("@SDate", SDate);
                cmd.Parameters.AddWithValue("@EDate", EDate);
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        Journal ObjJour = new Journal();
                        ObjJour.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        ObjJour.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                        ObjJour.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                        ObjJour.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                        // The date is set only when the column has a value; otherwise the Journal
                        // keeps its default date.
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                            ObjJour.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                        ObjJour.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                        ObjJour.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                        ObjJour.RefType__V_RefType = dr["V_RefType"].ToString();
                        ObjJour.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                        ObjJour.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();
                        ObjJour.VoucherType__V_Type = dr["V_Type"].ToString();
                        ObjJour.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                        ObjJour.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                        ObjJour.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                        ObjJour.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                        ObjJour.DebitAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                        ObjJour.DebitAccountName = dr["DebitAccountName"].ToString();
                        ObjJour.CreditAccountId = Convert.ToInt64(dr["CreditAccountId"].ToString());
                        ObjJour.CreditAccountName = dr["CreditAccountName"].ToString();
                        ObjLst.Add(ObjJour);
                    }
                }
                dr.Close();

                return ObjLst;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// Deletes all JN rows of a voucher, then recalculates the opening and closing balances of
        /// every account those rows used. Reference rows are not touched here; Delete_reference
        /// handles them. Returns 0 whether or not the delete succeeds.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Account ids are captured before the delete, because once the rows are gone there
                // is nothing left to read them from.
                string strSql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('JN')";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                string[] acc = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();

                int j = 0;

                // Account ids are stored in row order, so filled slots are always followed by
                // empty ones.
                while (dr.Read())
                {
                    long accid = Convert.ToInt64(dr["V_AccId"].ToString());
                    acc[j] = accid.ToString();
                    j++;
                }


                strSql = "Delete from vouchers where V_Id='" + Id + "' and V_EntryType = 'JN'";

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                cmd1.ExecuteNonQuery();

                // The loop stops at the first empty slot, so only the collected accounts are
                // recalculated. An account used on two rows is recalculated twice.
                for (j = 0; j < acc.Length; j++)
                {
                    if (acc[j] != null)
                    {
                        long A = long.Parse(acc[j].ToString());
                        UpdateOP.UpdateopeningClosing(A, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Deletes a journal that was settled against documents. It removes the voucher rows,
        /// recomputes the totals of the referenced documents without this journal, reopens and
        /// deletes the reference rows, and then refreshes the account balances. Returns 0 in every
        /// case.
        /// </summary>
        public int Delete_reference(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('JN')";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                string[] acc = new string[100];
                MySqlDataReader dr = cmd.ExecuteReader();

                int j = 0;

                while (dr.Read())
                {
                    long accid = Convert.ToInt64(dr["V_AccId"].ToString());
                    acc[j] = accid.ToString();
                    j++;
                }


                strSql = "Delete from vouchers where V_Id='" + Id + "' and V_EntryType = 'JN'";

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                cmd1.ExecuteNonQuery();

                // This must run before the reference rows are deleted, because it finds the
                // documents through this journal's reference_transaction rows. The "Delete" flag
                // excludes this journal's own amounts from the new totals.
                Update_NetAmountIn_invoice_master_Edit(Id, "Delete");
                Delete_From_reference_Master_Transaction(Id, "JN");
                for (j = 0; j < acc.Length; j++)
                {
                    if (acc[j] != null)
                    {
                        long A = long.Parse(acc[j].ToString());
                        UpdateOP.UpdateopeningClosing(A, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Reopens (R_Clear='F') every document that the strType entry Id referenced, except rows
        /// cleared manually. It then deletes the entry's reference and reference_transaction rows.
        /// </summary>
        public void Delete_From_reference_Master_Transaction(long Id, string strType)
        {
            try
            {
                // The referenced documents are collected into a list first, so the reader is
                // closed before the update commands run on the same connection.
                string strsql = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type=@Type";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader Dr = cmd.ExecuteReader();
                List<Weldano.AmisysItem> ObjList = new List<Weldano.AmisysItem>();

                if (Dr.HasRows)
                {
                    while (Dr.Read())
                    {
                        long Id2 = Convert.ToInt64(Dr["R_RefId"].ToString());
                        string Type = Dr["R_RefType"].ToString();
                        Weldano.AmisysItem ai = new Weldano.AmisysItem(Type, Id2);
                        ObjList.Add(ai);
                    }
                }
                Dr.Close();

                // Each document's own reference row is found by the collected R_RefId as R_Id and
                // its type as R_Type.
                for (int i = 0; i < ObjList.Count; i++)
                {
                    strsql = "Update reference Set R_Clear='F' where  R_ManualClear != 'T' AND R_Id=" + ObjList[i].Value + " and R_Type=@RefType";
                    MySqlCommand cmd5 = new MySqlCommand(strsql, cn);
                    cmd5.Parameters.AddWithValue("@RefType", ObjList[i].Text);
                    cmd5.ExecuteNonQuery();
                }


                // Both delete commands are built first and run after the resets, so the documents
                // are reopened before the links to them disappear.
                strsql = "Delete from reference where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand cmd3 = new MySqlCommand(strsql, cn);
                cmd3.Parameters.AddWithValue("@Type", strType);

                strsql = "Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type";
                MySqlCommand cmd4 = new MySqlCommand(strsql, cn);
                cmd4.Parameters.AddWithValue("@Type", strType);

                cmd3.ExecuteNonQuery();
                cmd4.ExecuteNonQuery();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each document that this journal's reference_transaction rows point at, except 'PO'
        /// and 'IO' types, re-sums every settlement against that document and writes the buckets,
        /// net amount, last date and voucher numbers to purchase_master (type "P") or
        /// invoice_master (any other type). When SaveFlag is not "New", this journal's own rows are
        /// left out of the sums.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(long Id, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "";
                double CanceledAmt = 0;
                double PrvYrAmt = 0;
                double rdAmt = 0;
                double DiscountAmt = 0;
                double halfpayment = 0;
                double othercharge = 0;
                double fourpayment = 0;
                double TotalAmt = 0;
                double CommAmt = 0;
                string VNo = "";
                DateTime Date = System.DateTime.Now;

                // Affected documents are found through this journal's existing
                // reference_transaction rows, so they must still exist when this runs.
                strSql = "select * from reference_transaction where R_Id = " + Id + " and R_Type = 'JN' ";

                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                MySqlDataReader Dr1 = cmd1.ExecuteReader();

                while (Dr1.Read())
                {
                    long inVid = long.Parse(Dr1["R_RefId"].ToString());
                    string refType = Dr1["R_RefType"].ToString();
                    // 'PO' and 'IO' references are skipped, so those documents' totals are not
                    // changed.
                    if (refType != "PO" && refType != "IO")
                    {
                        // All buckets are reset for each document so that amounts do not carry
                        // over from the previous document.
                        CanceledAmt = 0; PrvYrAmt = 0; rdAmt = 0; DiscountAmt = 0; halfpayment = 0;
                        othercharge = 0; fourpayment = 0; TotalAmt = 0; CommAmt = 0;
                        VNo = "";
                        Date = System.DateTime.Now;
                        cn = objCmp.ConnectForReader(1);
                        strSql = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        strSql = strSql + " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = @RefType";
                        strSql = strSql + " and RT.R_RefId = " + inVid + "    and RT.R_Type not in ('PR','SR','CN','DN') ";

                        // With "Edit" or "Delete", rows belonging to this journal are excluded. A
                        // document settled 1000 by this journal and 500 by another is left with a
                        // net amount of 500.
                        if (SaveFlag != "New")
                        {
                            strSql = strSql + " and RT.R_Id != " + Id + " ";
                        }

                        // Sums are grouped per account and entry type, and the totals are put into
                        // buckets below. Returns and credit or debit note types are left out of
                        // the query.
                        strSql = strSql + " Group By RT.R_AccId,RT.R_Type ";
                        MySqlCommand cmd = new MySqlCommand(strSql, cn);
                        cmd.Parameters.AddWithValue("@RefType", refType);
                        MySqlDataReader Dr = cmd.ExecuteReader();
                        while (Dr.Read())
                        {
                            double Amt = 0;
                            long AmtType = 0;
                            string InvType = "";
                            InvType = Dr["R_Type"].ToString();
                            Amt = Convert.ToDouble(Dr["Amount"].ToString());
                            AmtType = Convert.ToInt64(Dr["R_AccId"].ToString());

                            // A commission-account amount is added to CommAmt and still goes
                            // through the chain below. Unless the account matches one of the other
                            // accounts, it also lands in fourpayment.
                            if (AmtType == oGlobal.CommissionAcc)
                            {
                                CommAmt = CommAmt + Amt;
                            }

                            // Amounts from JN entries go to the cancelled bucket (IM_Chrg12Amt)
                            // whatever their account. Other amounts are sorted by account id, and
                            // unmatched accounts go to fourpayment (IM_Chrg1Amt).
                            if (InvType == "JN")
                            {
                                CanceledAmt = CanceledAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PurchaseReturnedAcc)
                            {
                                PrvYrAmt = PrvYrAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PurchaseRDAcc)
                            {
                                rdAmt = rdAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PaymentDiscAcc)
                            {
                                DiscountAmt = DiscountAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PymtAcc5Id)
                            {
                                halfpayment = halfpayment + Amt;
                            }
                            else if (AmtType == oGlobal.PymtAcc6Id)
                            {
                                othercharge = othercharge + Amt;
                            }
                            else
                            {
                                fourpayment = fourpayment + Amt;
                            }

                            if (Dr["R_Date"] != null && Dr["R_Date"].ToString() != "")
                            {
                                Date = Convert.ToDateTime(Dr["R_Date"].ToString());
                            }

                            if (Dr["VchNo"] != null && Dr["VchNo"].ToString() != "")
                            {
                                VNo = VNo + Dr["VchNo"].ToString() + ",";
                            }

                            TotalAmt = TotalAmt + Amt;
                        }

                        // The voucher numbers collected from each group are de-duplicated. Each
                        // group was followed by a comma, which DistcintString requires.
                        if (VNo != "")
                        {
                            VNo = DistcintString(VNo);
                        }
                        string ReceiptDate = "";
                        ReceiptDate = Date.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(2);
                        // Type "P" updates the purchase table; every other type updates the
                        // invoice table.
                        if (refType == "P")
                        {
                            strSql = "update purchase_master  set IM_Chrg1Amt = " + fourpayment + ", IM_Chrg2Amt = " + PrvYrAmt + ",IM_Chrg3Amt = " + rdAmt + "," +
                            "IM_Chrg4Amt = " + DiscountAmt + ",IM_Chrg5Amt = " + halfpayment + ",IM_Chrg6Amt = " + othercharge + "," +
                            "IM_Chrg7Amt = " + 0 + ",IM_Chrg8Amt = " + 0 + ",IM_Chrg9Amt = " + 0 + ",IM_Chrg12Amt = " + CanceledAmt + ", " +
                            " IM_VchNo = @VchNo, IM_CommAmt = " + CommAmt + ",";
                            // With nothing settled, the received date is cleared instead of being
                            // set to the current date fallback.
                            if (TotalAmt == 0)
                            {
                                strSql = strSql + "IM_RcvdDate = null ";
                            }
                            else
                            {
                                strSql = strSql + "IM_RcvdDate = '" + ReceiptDate + "' ";
                            }
                            strSql = strSql + ",IM_NetAmt = " + TotalAmt + " where IM_Id = " + inVid;

                        }
                        else
                        {
                            strSql = "update invoice_master  set IM_Chrg1Amt = " + fourpayment + ", IM_Chrg2Amt = " + PrvYrAmt + ",IM_Chrg3Amt = " + rdAmt + "," +
                            "IM_Chrg4Amt = " + DiscountAmt + ",IM_Chrg5Amt = " + halfpayment + ",IM_Chrg6Amt = " + othercharge + "," +
                            "IM_Chrg7Amt = " + 0 + ",IM_Chrg8Amt = " + 0 + ",IM_Chrg9Amt = " + 0 + ",IM_Chrg12Amt = " + CanceledAmt + ", " +
                            " IM_VchNo = @VchNo, IM_CommAmt = " + CommAmt + ",";
                            if (TotalAmt == 0)
                            {
                                strSql = strSql + "IM_RcvdDate = null ";
                            }
                            else
                            {
                                strSql = strSql + "IM_RcvdDate = '" + ReceiptDate + "' ";
                            }
                            strSql = strSql + ",IM_NetAmt = " + TotalAmt + " where IM_Id = " + inVid;
                        }
                        MySqlCommand cmdt = new MySqlCommand(strSql, cn);
                        cmdt.Parameters.AddWithValue("@VchNo", VNo);
                        cmdt.ExecuteNonQuery();
                        Dr.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores on every row of voucher VId with entry type strType the amount not yet allocated
        /// to references. That amount is the serial 9 row's amount minus the sum of the voucher's
        /// reference amounts. For example, 1000 minus 600 of references stores 400; if references
        /// reach 1000 or more, 0 is stored.
        /// </summary>
        public void Update_OnAccount(long VId, string strType)
        {
           try
            {
                string Strsql = "";
                // ifnull makes a voucher with no references count its whole serial 9 amount as on
                // account.
                Strsql = Strsql + " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + Environment.NewLine;
                Strsql = Strsql + " select * from vouchers where V_SrNo =9  and V_EntryType = @Type and V_Id = " + VId + " group by V_Id)  A " + Environment.NewLine;
                Strsql = Strsql + " left join " + Environment.NewLine;
                Strsql = Strsql + " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                // Only positive remainders come back, so a fully or over-allocated voucher returns
                // no row.
                Strsql = Strsql + " having (OnAccAmt > 0) " + Environment.NewLine;

                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader();
                MySqlDataAdapter da = new MySqlDataAdapter(Strsql, cn);
                da.SelectCommand.Parameters.AddWithValue("@Type", strType);
                da.Fill(dt);

                // The on-account amount is reset to 0 first, so it is 0 whenever no positive
                // remainder was returned.
                string strsql = " update vouchers set V_onAccAmt = 0 where V_EntryType = @Type  and V_Id= " + VId + "  ";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmdup = new MySqlCommand(strsql, cn);
                cmdup.Parameters.AddWithValue("@Type", strType);
                cmdup.ExecuteNonQuery();

                // At most one row comes back, because the inner query is grouped by the single
                // V_Id.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Amt = "";
                    Amt = dt.Rows[i]["OnAccAmt"].ToString();


                    strsql = " update vouchers set V_onAccAmt = " + Amt + " where V_EntryType = @Type ";
                    strsql = strsql + " and V_Id= " + VId + " ";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmdup1 = new MySqlCommand(strsql, cn);
                    cmdup1.Parameters.AddWithValue("@Type", strType);
                    cmdup1.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each list entry with a positive amount and type "I" or "P", re-sums all settlements
        /// against that document, including this journal. It writes the buckets, net amount,
        /// received date and voucher numbers to invoice_master ("I") or purchase_master ("P").
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst , long Id)
        {
            try
            {
                string strSql = "";
                int cnt = ObjreferenceLst.Count;
              

                for (int i = 0; i < cnt; i++)
                {
                    // Other types and non-positive amounts are skipped, so those documents keep
                    // their totals from the edit pass.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0 && (ObjreferenceLst[i].RefType__R_RefType == "I" || ObjreferenceLst[i].RefType__R_RefType == "P"))
                    {
                        double CanceledAmt = 0;
                        double PrvYrAmt = 0;
                        double rdAmt = 0;
                        double DiscountAmt = 0;
                        double halfpayment = 0;
                        double othercharge = 0;
                        double fourpayment = 0;
                        double TotalAmt = 0;
                        double CommAmt = 0;
                        string VNo = "";
                        DateTime Date = System.DateTime.Now;

                        long purchaseId = ObjreferenceLst[i].RefId__R_RefId;

                        cn = objCmp.ConnectForReader(1);
                        // This is the same aggregation as Update_NetAmountIn_invoice_master_Edit
                        // without the self-exclusion, because this journal's new references should
                        // now count.
                        strSql = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        strSql = strSql + " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = @RefType";
                        strSql = strSql + " and RT.R_RefId = " + ObjreferenceLst[i].RefId__R_RefId + "    and RT.R_Type not in ('PR','SR','CN','DN') ";
                        strSql = strSql + " Group By RT.R_AccId,RT.R_Type ";
                        MySqlCommand cmd = new MySqlCommand(strSql, cn);
                        cmd.Parameters.AddWithValue("@RefType", ObjreferenceLst[i].RefType__R_RefType);
                        MySqlDataReader Dr = cmd.ExecuteReader();
                        while (Dr.Read())
                        {
                            double Amt = 0;
                            long AmtType = 0;
                            string InvType = "";
                            InvType = Dr["R_Type"].ToString();
                            Amt = Convert.ToDouble(Dr["Amount"].ToString());
                            AmtType = Convert.ToInt64(Dr["R_AccId"].ToString());

                            if (AmtType == oGlobal.CommissionAcc)
                            {
                                CommAmt = CommAmt + Amt;
                            }

                            if (InvType == "JN")
                            {
                                CanceledAmt = CanceledAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PurchaseReturnedAcc)
                            {
                                PrvYrAmt = PrvYrAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PurchaseRDAcc)
                            {
                                rdAmt = rdAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PaymentDiscAcc)
                            {
                                DiscountAmt = DiscountAmt + Amt;
                            }
                            else if (AmtType == oGlobal.PymtAcc5Id)
                            {
                                halfpayment = halfpayment + Amt;
                            }
                            else if (AmtType == oGlobal.PymtAcc6Id)
                            {
                                othercharge = othercharge + Amt;
                            }
                            else
                            {
                                fourpayment = fourpayment + Amt;
                            }

                            if (Dr["R_Date"] != null && Dr["R_Date"].ToString() != "")
                            {
                                Date = Convert.ToDateTime(Dr["R_Date"].ToString());
                            }

                            if (Dr["VchNo"] != null && Dr["VchNo"].ToString() != "")
                            {
                                VNo = VNo + Dr["VchNo"].ToString() + ",";
                            }

                            TotalAmt = TotalAmt + Amt;
                        }

                        if (VNo != "")
                        {
                            VNo = DistcintString(VNo);
                        }
                        string ReceiptDate = "";
                        ReceiptDate = Date.ToString("yyyy/MM/dd");

                        // Unlike the edit version, the received date is always written. When no
                        // row was summed, the date is the current date set as the fallback above.
                        if (ObjreferenceLst[i].RefType__R_RefType == "I")
                        {
                            strSql = "update invoice_master  set IM_Chrg1Amt = " + fourpayment + ", IM_Chrg2Amt = " + PrvYrAmt + ",IM_Chrg3Amt = " + rdAmt + "," +
                                  "IM_Chrg4Amt = " + DiscountAmt + ",IM_Chrg5Amt = " + halfpayment + ",IM_Chrg6Amt = " + othercharge + "," +
                                  "IM_Chrg7Amt = " + 0 + ",IM_Chrg8Amt = " + 0 + ",IM_Chrg9Amt = " + 0 + ",IM_Chrg12Amt = " + CanceledAmt + "," +
                                  "IM_RcvdDate = '" + ReceiptDate + "'," +
                                  " IM_VchNo = @VchNo, IM_CommAmt = " + CommAmt + "," +
                                  "IM_NetAmt = " + TotalAmt + " where IM_Id = " + purchaseId;

                        }
                        else if (ObjreferenceLst[i].RefType__R_RefType == "P")
                        {
                            strSql = "update purchase_master  set IM_Chrg1Amt = " + fourpayment + ", IM_Chrg2Amt = " + PrvYrAmt + ",IM_Chrg3Amt = " + rdAmt + "," +
                                  "IM_Chrg4Amt = " + DiscountAmt + ",IM_Chrg5Amt = " + halfpayment + ",IM_Chrg6Amt = " + othercharge + "," +
                                  "IM_Chrg7Amt = " + 0 + ",IM_Chrg8Amt = " + 0 + ",IM_Chrg9Amt = " + 0 + ",IM_Chrg12Amt = " + CanceledAmt + "," +
                                  "IM_RcvdDate = '" + ReceiptDate + "'," +
                                  " IM_VchNo = @VchNo, IM_CommAmt = " + CommAmt + "," +
                                  "IM_NetAmt = " + TotalAmt + " where IM_Id = " + purchaseId;
                        }
                         
                        cn = objCmp.ConnectForReader(2);
                        MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                        cmd1.Parameters.AddWithValue("@VchNo", VNo);
                        cmd1.ExecuteNonQuery();
                        Dr.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns true when no other journal voucher in the current year uses InvNo. The voucher
        /// with id Id is excluded, so an entry being edited does not clash with itself. Day and
        /// Month values above 0 limit the check to that day or month, matching GetVchNo. Returns
        /// false on error.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strsql = "";
                // The V_Id != Id condition lets a new entry pass 0 and an edited entry pass its
                // own id.
                strsql = "select count(*) from vouchers where V_Type = 'Journal' and V_Year = '" + objCmp.CurrentYear + "' and V_VchNo = " + InvNo + " and V_Id != " + Id + "";
                if (Day > 0)
                {
                    strsql = strsql + "  and day(V_Date) = " + Day;
                }
                if (Month > 0)
                {
                    strsql = strsql + " and month(V_Date) = " + Month;
                }

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                int result = int.Parse(cmd.ExecuteScalar().ToString());

                if (result == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Fills dt with the same debit and credit pairing, filters and ordering as ReadAll, for
        /// grid binding. Rows are added to the table passed in rather than a new one, so the caller
        /// must clear it between calls. On error, dt keeps whatever was filled before the failure.
        /// </summary>
        public void ReadAll_DataTable(ref DataTable dt, string SDate, string EDate, int CreditAccId, int DebitAccId, string strStartNum, string strEndNum, string VchFlag, long UserId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "";
                strSql = "Select A.*,B.CreditAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName DebitAccountName,AM2.AM_AccName CreditAccountName from";
                strSql = strSql + " (select * from vouchers where v_type='Journal' and v_srno=1) A, ";
                // A credit account id of 0 leaves the credit side unfiltered, exactly as in
                // ReadAll.
                if (CreditAccId == 0)
                {
                    strSql = strSql + " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Journal' and v_srno=9) B,";

                }
                else
                {
                    strSql = strSql + " (select V_Id, V_AccId CreditAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where   v_type='Journal' and v_srno=9 and V_AccId = " + CreditAccId + " ) B,";

                }
                strSql = strSql + " account_master AM , ";
                strSql = strSql + " account_master AM2 ";
                strSql = strSql + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                strSql = strSql + " And A.V_AccId=AM.AM_AccId";
                strSql = strSql + " ANd B.CreditAccountId=AM2.Am_AccId";
                if (strStartNum != "" && strEndNum != "")
                {
                    strSql = strSql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (DebitAccId > 0)
                {
                    strSql = strSql + " and A.V_AccID = " + DebitAccId + "  ";
                }
                if (UserId > 0)
                {
                    strSql = strSql + " and A.V_UserId = " + UserId + "  ";
                }
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        strSql = strSql + " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and A.V_VchFlag = @VchFlag";
                    }

                }
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        strSql = strSql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + "  and A.V_Date BETWEEN   (@SDate) AND  (@EDate)  order by A.V_Date,A.V_VchNo";
                }

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                da.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                da.SelectCommand.Parameters.AddWithValue("@EDate", EDate);

                da.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills dt with one row per multi-line journal, taken from its serial 1 row. Debit and
        /// credit ids and names are derived from that row's sign. The total of all credit-side
        /// amounts is added as Amount. Account filters apply to the derived ids.
        /// </summary>
        public void ReadAll_DataTable_MultipleJN(ref DataTable dt, string SDate, string EDate, int CreditAccId, int DebitAccId, string strStartNum, string strEndNum, string VchFlag, long UserId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "";
                // For a row with sign "D", main account 10 and counter account 20, DebitACId is 10
                // and CreditACId is 20; sign "C" swaps them.
                strSql = "SELECT * FROM ( select A.*,AM.AM_ACCName AccName,AM3.AM_ACCName Acc3Name  , ";
                strSql += "   if(V_Sign ='C',AM.AM_ACCName,AM3.AM_ACCName) CreditName, ";
                strSql += " if(V_Sign ='D',AM.AM_ACCName,AM3.AM_ACCName) DebitName, ";
                strSql += " if(V_Sign ='C',AM.AM_AccId,AM3.AM_AccId) CreditACId, ";
                strSql += " if(V_Sign ='D',AM.AM_AccId,AM3.AM_AccId)DebitACId ";
                strSql += " from vouchers A,account_master AM,account_master AM3  ";
                strSql += " where A.V_Type = 'JOURNAL' AND  A.V_AccId = AM.AM_AccId and  A.V_Acc3Id = AM3.AM_AccId ";


                if (strStartNum != "" && strEndNum != "")
                {
                    strSql = strSql + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (UserId > 0)
                {
                    strSql = strSql + " and A.V_UserId = " + UserId + "  ";
                }
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        strSql = strSql + " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and A.V_VchFlag = @VchFlag";
                    }

                }
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        strSql = strSql + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + "  and A.V_Date between   (@SDate) AND  (@EDate)  ";
                }

                // Only serial 1 rows are kept and grouped by id, so each journal appears once and
                // its first line's accounts represent it.
                strSql += " and A.V_Srno =1 group by A.V_Id  ";

                // Account filters go in HAVING because DebitACId and CreditACId are computed
                // aliases; a 0 id means that side is not filtered.
                if (DebitAccId > 0 && CreditAccId > 0)
                {
                    strSql = strSql + " Having DebitACId = " + DebitAccId + " and  CreditACId = " + CreditAccId + " ";
                }
                else if (DebitAccId > 0)
                {
                    strSql = strSql + " Having DebitACId = " + DebitAccId + "  ";
                }
                else if (CreditAccId > 0)
                {
                    strSql = strSql + "  Having CreditACId = " + CreditAccId + "  ";
                }

                // Amount is the sum of all credit-sign rows of the journal. A journal with no
                // credit rows gets NULL here.
                strSql += " )M left join  ";
                    strSql += " (select sum(V_Amt)Amount,V_Id VId from vouchers where V_Sign ='C' AND V_Type = 'JOURNAL' GROUP bY V_Id)N ";
                strSql += " ON M.V_Id = N.VId ";

                strSql = strSql + " order by M.V_Date,M.V_VchNo ";

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                da.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                da.SelectCommand.Parameters.AddWithValue("@EDate", EDate);

                da.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills dt with the documents that journal Id settles. Each row holds the document's
        /// reference row, this journal's allocated amount, what other entries have settled and what
        /// remains pending. For example, a document of 5000 with 3000 settled elsewhere shows
        /// RcvdAmt 3000 and PendingAmt 2000.
        /// </summary>
        public void Read_Reference(long Id, ref DataTable dt)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "";

                // A.R_Amt is the document's own amount, from I.*, while this journal's allocation
                // is the Amount column taken from R.
                strSql = strSql + " select A.*,ifnull(B.RcvdAmt,0) RcvdAmt ,(A.R_Amt - ifnull(B.RcvdAmt,0)) PendingAmt  from ( " + Environment.NewLine;
                strSql = strSql + " SELECT I.*,R.R_Amt Amount,R.R_RecordNo RecordNo  " + Environment.NewLine;
                strSql = strSql + " from reference R,reference I   " + Environment.NewLine;
                // Each of this journal's reference rows is matched to the document's own reference
                // row through RefId and RefType.
                strSql = strSql + " where R.R_RefId = I.R_Id and R.R_RefType = I.R_Type   " + Environment.NewLine;
                strSql = strSql + " and   R.R_Type = 'JN'   and R.R_Id = " + Id + " order by R_RecordNo ) " + Environment.NewLine;
                strSql = strSql + "  A left join  " + Environment.NewLine;
                strSql = strSql + "  (select sum(R_Amt) RcvdAmt , R_RefId RefId,R_RefType RefType " + Environment.NewLine;
                // Settlements are summed over all other entries by leaving out this journal's id,
                // so PendingAmt does not count this journal's own allocation.
                strSql = strSql + "  from reference where  R_Id != " + Id + "   group by R_RefId,R_RefType) B " + Environment.NewLine;
                strSql = strSql + "  on A.R_ID  = B.RefId and A.R_Type = B.RefType " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);

                da.Fill(dt);
                cn.Close();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source; ;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
