/*
 * Stores, reads, cancels and deletes credit notes. Each note is kept as several vouchers rows that
 * share one V_Id with entry type CN, plus the reference and reference_transaction rows that tie
 * the note to invoices. Save turns one CreditNote into a serial-1 credit row, a serial-9 debit row
 * and up to four optional rows, replaces the note's reference rows, then recomputes the linked
 * invoice_master totals and the note's on-account amount. Delete and Cancel_Creditcard recompute
 * the invoice totals while the note's reference_transaction rows are still there, then refresh the
 * balances of each account the note touched. The listing methods pair each note's serial-1 and
 * serial-9 rows with their account names, and the remaining helpers number notes and check for
 * duplicates and cancellation. Methods with a try block show any exception in a message box, log
 * it, and return 0, false or null where a result is due.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_Item;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_reference;
using Weldano;


namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// Every database method overwrites the shared cn field with a fresh connection from objCmp, so
    /// cn only has meaning inside the method that last set it.
    /// </summary>
    public class CreditNoteDL
    {
        /// <summary>
        /// Supplies every connection through ConnectForReader and the CurrentYear value used by the
        /// numbering and listing filters.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Reassigned at the start of almost every method and again before many statements, so no
        /// method relies on the value another method left here.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        /// <summary>
        /// Provides the record and voucher ids for new notes, takes each voucher row through its
        /// Save, and reads rows 1 and 9 back in Read.
        /// </summary>
        VoucherDL oVDL;
        /// <summary>
        /// Takes each reference entry and item detail through its Save, and is handed to
        /// UpdateopeningClosing when account balances are refreshed after a delete or cancel.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Rebuilt in every catch block from the class name, method name, message and source, then
        /// both shown and written to the exception log.
        /// </summary>
        string LogMessage = "";

      


        /// <summary>
        /// Both helper objects get the same Company and ABM6_Global instances as this class, so all
        /// three work against the same company connection source.
        /// </summary>
        public CreditNoteDL(Company ObjC, ABM6_Global OG)
        {
            this.objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL( ObjC,  OG);
        }


        /// <summary>
        /// bal  atm = credit note , ltm = credit note2
        /// </summary>
        /// <param name="oCredit"></param>
        /// <param name="SaveFlag"></param>
        /// <returns></returns>
        public long Save(CreditNote oCredit, string SaveFlag, List<referenceM> ObjreferenceLst)
        {
            // Writes one note as voucher rows that share Id, MacId and RecId and differ only by
            // V_SrNo, then rebuilds its references and the totals that depend on them. SaveFlag
            // "New" allocates fresh ids, and "Edit" reuses the ids on oCredit and deletes the old
            // rows first. Any other value reuses the ids without deleting anything.
            try
            {
                oGlobal.objLog.WriteLog("AmiDataDL ~ " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long Id; int MacId; long RecId;
                // These start as the ids already on oCredit, so with Edit the rewritten rows keep
                // the note's existing V_Id.
                MacId = oCredit.MacId__V_MacId; RecId = oCredit.RecordId__V_RecId; Id = oCredit.ID__V_Id;

                // A new note takes the current machine id, the next CN record id for that machine,
                // and an Id derived from that record id. These three values are then stamped on
                // every row built below.
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    RecId = oVDL.GetRecId(MacId, "CN");
                    Id = oVDL.GetId("G", Convert.ToInt64(RecId));
                }


                // Serial 9 is the debit side, posting CashBankAmount to DebitAccountId. Read,
                // ReadAll and both ReadAll_DataTable overloads find the debit account by serial 9,
                // so this number must stay fixed.
                Voucher ObjV = oCredit.Clone();
                ObjV.ID__V_Id = Id; ObjV.MacId__V_MacId = MacId; ObjV.RecordId__V_RecId = RecId;
                ObjV.UserId__V_UserId = oCredit.UserId__V_UserId; ObjV.Year__V_Year = oCredit.Year__V_Year;
                ObjV.SerialNumber__V_SrNo = 9;
                ObjV.EntryType__V_EntryType = "CN";
                ObjV.AccountId__V_AccId = oCredit.DebitAccountId; ObjV.Amount__V_Amt = oCredit.CashBankAmount; ObjV.AmountSign__V_Sign = "D";
                ObjV.VoucherDate__V_Date = oCredit.VoucherDate__V_Date; ObjV.VchFlag__V_VchFlag = oCredit.VchFlag__V_VchFlag;
                ObjV.CGSTAmt__V_CGSTAmt = oCredit.CGSTAmt__V_CGSTAmt; ObjV.IGSTAmt__V_IGSTAmt = oCredit.IGSTAmt__V_IGSTAmt;
                ObjV.SGSTAmt__V_SGSTAmt = oCredit.SGSTAmt__V_SGSTAmt; ObjV.GSTAmt__V_GSTAmt = oCredit.GSTAmt__V_GSTAmt;
                ObjV.GSTRate__V_GSTRate = oCredit.GSTRate__V_GSTRate; ObjV.HSNId__V_HSNId = oCredit.HSNId__V_HSNId;
                ObjV.ReferenceFlag__V_ReferenceFlag = oCredit.ReferenceFlag__V_ReferenceFlag;

                //################
                Voucher ObjV2 = oCredit.Clone();
                // Rows 2 to 4 carry the optional extra debit accounts Account2Id to Account4Id
                // with their amounts. Each is stored further down only when its amount is not
                // zero.
                ObjV2.ID__V_Id = Id; ObjV2.MacId__V_MacId = MacId; ObjV2.RecordId__V_RecId = RecId;
                ObjV2.UserId__V_UserId = oCredit.UserId__V_UserId; ObjV2.Year__V_Year = oCredit.Year__V_Year;
                ObjV2.SerialNumber__V_SrNo = 2;
                ObjV2.EntryType__V_EntryType = "CN";
                ObjV2.AccountId__V_AccId = oCredit.Account2Id; ObjV2.Amount__V_Amt = oCredit.Account2Amt; ObjV2.AmountSign__V_Sign = "D";
                ObjV2.VoucherDate__V_Date = oCredit.VoucherDate__V_Date; ObjV2.VchFlag__V_VchFlag = oCredit.VchFlag__V_VchFlag;
                ObjV2.CGSTAmt__V_CGSTAmt = oCredit.CGSTAmt__V_CGSTAmt; ObjV2.IGSTAmt__V_IGSTAmt = oCredit.IGSTAmt__V_IGSTAmt;
                ObjV2.SGSTAmt__V_SGSTAmt = oCredit.SGSTAmt__V_SGSTAmt; ObjV2.GSTAmt__V_GSTAmt = oCredit.GSTAmt__V_GSTAmt;
                ObjV2.GSTRate__V_GSTRate = oCredit.GSTRate__V_GSTRate; ObjV2.HSNId__V_HSNId = oCredit.HSNId__V_HSNId;
                ObjV2.ReferenceFlag__V_ReferenceFlag = oCredit.ReferenceFlag__V_ReferenceFlag;



                // Same layout as row 2, for Account3Id and Account3Amt at serial 3.
                Voucher ObjV3 = oCredit.Clone();
                ObjV3.ID__V_Id = Id; ObjV3.MacId__V_MacId = MacId; ObjV3.RecordId__V_RecId = RecId;
                ObjV3.UserId__V_UserId = oCredit.UserId__V_UserId; ObjV3.Year__V_Year = oCredit.Year__V_Year;
                ObjV3.SerialNumber__V_SrNo = 3;
                ObjV3.EntryType__V_EntryType = "CN";
                ObjV3.AccountId__V_AccId = oCredit.Account3Id; ObjV3.Amount__V_Amt = oCredit.Account3Amt; ObjV3.AmountSign__V_Sign = "D";
                ObjV3.VoucherDate__V_Date = oCredit.VoucherDate__V_Date; ObjV3.VchFlag__V_VchFlag = oCredit.VchFlag__V_VchFlag;
                ObjV3.CGSTAmt__V_CGSTAmt = oCredit.CGSTAmt__V_CGSTAmt; ObjV3.IGSTAmt__V_IGSTAmt = oCredit.IGSTAmt__V_IGSTAmt;
                ObjV3.SGSTAmt__V_SGSTAmt = oCredit.SGSTAmt__V_SGSTAmt; ObjV3.GSTAmt__V_GSTAmt = oCredit.GSTAmt__V_GSTAmt;
                ObjV3.GSTRate__V_GSTRate = oCredit.GSTRate__V_GSTRate; ObjV3.HSNId__V_HSNId = oCredit.HSNId__V_HSNId;
                ObjV3.ReferenceFlag__V_ReferenceFlag = oCredit.ReferenceFlag__V_ReferenceFlag;

                //################
                Voucher ObjV4 = oCredit.Clone();
                // Same layout as row 2, for Account4Id and Account4Amt at serial 4.
                ObjV4.ID__V_Id = Id; ObjV4.MacId__V_MacId = MacId; ObjV4.RecordId__V_RecId = RecId;
                ObjV4.UserId__V_UserId = oCredit.UserId__V_UserId; ObjV4.Year__V_Year = oCredit.Year__V_Year;
                ObjV4.SerialNumber__V_SrNo = 4;
                ObjV4.EntryType__V_EntryType = "CN";
                ObjV4.AccountId__V_AccId = oCredit.Account4Id; ObjV4.Amount__V_Amt = oCredit.Account4Amt; ObjV4.AmountSign__V_Sign = "D";
                ObjV4.VoucherDate__V_Date = oCredit.VoucherDate__V_Date; ObjV4.VchFlag__V_VchFlag = oCredit.VchFlag__V_VchFlag;
                ObjV4.CGSTAmt__V_CGSTAmt = oCredit.CGSTAmt__V_CGSTAmt; ObjV4.IGSTAmt__V_IGSTAmt = oCredit.IGSTAmt__V_IGSTAmt;
                ObjV4.SGSTAmt__V_SGSTAmt = oCredit.SGSTAmt__V_SGSTAmt; ObjV4.GSTAmt__V_GSTAmt = oCredit.GSTAmt__V_GSTAmt;
                ObjV4.GSTRate__V_GSTRate = oCredit.GSTRate__V_GSTRate; ObjV4.HSNId__V_HSNId = oCredit.HSNId__V_HSNId;
                ObjV4.ReferenceFlag__V_ReferenceFlag = oCredit.ReferenceFlag__V_ReferenceFlag;

                //#################
                Voucher ObjV5 = oCredit.Clone();
                // Row 5 takes Account5Id and Account5Amt. It is the only row whose sign can change
                // with the sign of its amount.
                ObjV5.ID__V_Id = Id; ObjV5.MacId__V_MacId = MacId; ObjV5.RecordId__V_RecId = RecId;
                ObjV5.UserId__V_UserId = oCredit.UserId__V_UserId; ObjV5.Year__V_Year = oCredit.Year__V_Year;
                ObjV5.SerialNumber__V_SrNo = 5;
                ObjV5.EntryType__V_EntryType = "CN";
                ObjV5.AccountId__V_AccId = oCredit.Account5Id; ObjV5.Amount__V_Amt = oCredit.Account5Amt; ObjV5.AmountSign__V_Sign = "D";
                // A negative amount is stored as a positive credit instead of a negative debit.
                // For example, -0.40 becomes 0.40 with sign C, while 0.40 stays 0.40 with sign D.
                if (ObjV5.Amount__V_Amt < 0)
                {
                    ObjV5.Amount__V_Amt = ObjV5.Amount__V_Amt * (-1);
                    ObjV5.AmountSign__V_Sign = "C";
                }
                ObjV5.VoucherDate__V_Date = oCredit.VoucherDate__V_Date; ObjV5.VchFlag__V_VchFlag = oCredit.VchFlag__V_VchFlag;
                ObjV5.CGSTAmt__V_CGSTAmt = oCredit.CGSTAmt__V_CGSTAmt; ObjV5.IGSTAmt__V_IGSTAmt = oCredit.IGSTAmt__V_IGSTAmt;
                ObjV5.SGSTAmt__V_SGSTAmt = oCredit.SGSTAmt__V_SGSTAmt; ObjV5.GSTAmt__V_GSTAmt = oCredit.GSTAmt__V_GSTAmt;
                ObjV5.GSTRate__V_GSTRate = oCredit.GSTRate__V_GSTRate; ObjV5.HSNId__V_HSNId = oCredit.HSNId__V_HSNId;
                ObjV5.ReferenceFlag__V_ReferenceFlag = oCredit.ReferenceFlag__V_ReferenceFlag;


                // Serial 1 credits CustomerAmount to CreditAccountId. It alone carries TaxableAmt
                // and RndAmt, and Read, Update_OnAccount and every listing take the note's header
                // values from this row.
                Voucher ObjV1 = oCredit.Clone();
                ObjV1.ID__V_Id = Id; ObjV1.MacId__V_MacId = MacId; ObjV1.RecordId__V_RecId = RecId;
                ObjV1.UserId__V_UserId = oCredit.UserId__V_UserId; ObjV1.Year__V_Year = oCredit.Year__V_Year;
                ObjV1.SerialNumber__V_SrNo = 1;
                ObjV1.EntryType__V_EntryType = "CN";
                ObjV1.AccountId__V_AccId = oCredit.CreditAccountId; ObjV1.Amount__V_Amt = oCredit.CustomerAmount;
                ObjV1.AmountSign__V_Sign = "C";
                ObjV1.VoucherDate__V_Date = oCredit.VoucherDate__V_Date;
                ObjV1.VchFlag__V_VchFlag = oCredit.VchFlag__V_VchFlag;
                ObjV1.TaxableAmt__V_TaxableAmt = oCredit.TaxableAmt__V_TaxableAmt;
                ObjV1.CGSTAmt__V_CGSTAmt = oCredit.CGSTAmt__V_CGSTAmt; ObjV1.IGSTAmt__V_IGSTAmt = oCredit.IGSTAmt__V_IGSTAmt;
                ObjV1.SGSTAmt__V_SGSTAmt = oCredit.SGSTAmt__V_SGSTAmt; ObjV1.GSTAmt__V_GSTAmt = oCredit.GSTAmt__V_GSTAmt;
                ObjV1.RndAmt__V_RndAmt = oCredit.RndAmt__V_RndAmt;
                ObjV1.GSTRate__V_GSTRate = oCredit.GSTRate__V_GSTRate; ObjV1.HSNId__V_HSNId = oCredit.HSNId__V_HSNId;
                ObjV1.ReferenceFlag__V_ReferenceFlag = oCredit.ReferenceFlag__V_ReferenceFlag;


                // On Edit every CN row with the old V_Id is removed first, so the rows saved below
                // replace the note rather than add to it. Because Id equals oCredit.ID__V_Id on
                // this path, the new rows keep the same V_Id.
                if (SaveFlag == "Edit")
                {
                    string QryDelete = "Delete from vouchers where V_Id=" + oCredit.ID__V_Id + " and V_EntryType='CN'";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd_1 = new MySqlCommand(QryDelete, cn);
                    cmd_1.ExecuteNonQuery();
                }




                //To Save to DB
                oVDL.Save(ObjV1, "New");
                // Rows 1 and 9 are written even when their amount is zero. Every row goes in as
                // New because on Edit the old rows are already gone.
                oVDL.Save(ObjV, "New");
                // Optional rows with a zero amount are skipped, so a stored note has between two
                // and six voucher rows.
                if (ObjV2.Amount__V_Amt != 0)
                    oVDL.Save(ObjV2, "New");
                if (ObjV3.Amount__V_Amt != 0)
                    oVDL.Save(ObjV3, "New");
                if (ObjV4.Amount__V_Amt != 0)
                    oVDL.Save(ObjV4, "New");
                if (ObjV5.Amount__V_Amt != 0)
                    oVDL.Save(ObjV5, "New");   //Round off

                // Runs before the reference rows are replaced because it reads this note's current
                // reference_transaction rows to find the linked invoices. Those invoices are then
                // recomputed without this note, which also covers invoices the edited note no
                // longer points to.
                if (SaveFlag == "Edit")
                {
                    Update_NetAmountIn_invoice_master_Edit(Id, SaveFlag);
                }

                // Replaces this note's reference rows with the entries in the list, filling Id and
                // RecId into each entry in place. A RefId argument of 0 means all of the note's
                // references are replaced.
                Save_Reference_Master_Transaction(ref ObjreferenceLst, Id, RecId, 0);    // M.RecId
                // Reads the same list, now carrying the new Id, to recompute every invoice the
                // saved version points to, this time counting this note.
                Update_NetAmountIn_invoice_master(ref ObjreferenceLst, Id);
                // Runs last because the on-account amount is serial-1 V_Amt minus the sum of the
                // reference amounts written just above.
                Update_OnAccount(Id, "CN");



                oGlobal.objLog.WriteLog("AmiDataDL ~ " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Returns the voucher Id on success. The catch returns 0, so callers can treat 0
                // as a failed save.
                return Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }



        /// <summary>
        ///  Action Type - ltm
        /// </summary>
        /// <returns></returns>
        public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
        {
            // Writes the entry's Clear value onto the row it refers to, matched by R_Id equal to
            // the entry's RefId and by the entry's type and account. Rows whose R_ManualClear is T
            // keep their flag. Returns 1 once the statement runs, even when no row matched, and 0
            // after a caught error.
            try
            {
                string Qry = "update reference Set R_Clear=@Clear where R_Id=" + ObjreferenceM.RefId__R_RefId +
                    " and R_Type=@RefType and R_AccId=" + ObjreferenceM.AccId__R_AccId + " AND R_ManualClear != 'T' ";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
                cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
                cmd.ExecuteNonQuery();

                return 1;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// ltm
        /// </summary>        
        /// <param name="ObjreferenceLst"></param>
        /// <param name="Id"></param>
        /// <param name="RecId"></param>
        /// <param name="RefId"></param>
        /// <returns></returns>
        public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id, long RecId, long RefId)
        {
            try
            {
                // M_Id ends as the result of the last Save or flag update made in the loop below.
                // It stays 0 when the list is empty or when no entry has a RefId or a positive
                // amount.
                long M_Id = 0; int RCount = ObjreferenceLst.Count; string Qry = "";
                AmiData AD = new AmiData();

                cn = objCmp.ConnectForReader();
                // The note's current reference rows are read before they are deleted, to learn
                // which referenced rows need their clear flag reset. A positive RefId narrows this
                // read and both deletes to that single reference.
                Qry = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type='CN'  ";
                if (RefId > 0)
                {
                    Qry = Qry + " and R_RefId = " + RefId;
                }
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cn = objCmp.ConnectForReader();
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    string strRefId = "";
                    string strRefType = "";
                    // A row with an empty R_RefId leaves strRefId empty, and such a row resets
                    // nothing.
                    if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                    {
                        strRefId = dr["R_RefId"].ToString();
                    }
                    strRefType = dr["R_REfType"].ToString();
                    if (strRefId != "")
                    {
                        // The referenced row is found by its own R_Id (this row's R_RefId) and its
                        // type, and set back to not cleared unless it was cleared by hand. The
                        // loop further down sets the flag again for every reference that is still
                        // in the list.
                        Qry = " Update reference Set R_Clear='F' where R_Id = @RefId  and R_Type = @RefType AND R_ManualClear != 'T' ";
                        // This update runs through ConnectForReader(1) while dr is still being
                        // read on the connection opened above.
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                        cmd2.Parameters.AddWithValue("@RefId", strRefId);
                        cmd2.Parameters.AddWithValue("@RefType", strRefType);
                        cmd2.ExecuteNonQuery();
                    }
                }



                // The note's rows in reference and reference_transaction are cleared so that the
                // list entries written below form the complete new set.
                Qry = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='CN'";
                if (RefId > 0)
                {
                    Qry = Qry + " and R_RefId  = " + RefId;
                }
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd3 = new MySqlCommand(Qry, cn);
                cmd3.ExecuteNonQuery();

                Qry = "Delete from reference_transaction where   R_Type='CN' and  R_Id=" + Id.ToString() + " ";
                if (RefId > 0)
                {
                    Qry = Qry + " and R_RefId = " + RefId;
                }
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmdTR = new MySqlCommand(Qry, cn);
                cmdTR.ExecuteNonQuery();

                for (int i = 0; i < RCount; i++)
                {
                    // An entry that points at another row passes its Clear value to that row. This
                    // happens even when the entry's own amount is zero and the entry itself is not
                    // saved.
                    if (ObjreferenceLst[i].RefId__R_RefId > 0) M_Id = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);    // M.RecId
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    // int.Parse throws when RecId is outside the int range, which ends in the
                    // catch and a result of 0.
                    ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());    // M.RecId
                    // Only entries with a positive amount are saved. Each one first gets its
                    // amount in words from Weldano.AmiGridView.CurrencyToWord.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        AD = ObjreferenceLst[i];
                        M_Id = Convert.ToInt64(ObjAmiDL.Save(AD));

                        // Item details are saved after their parent entry, each tagged with the
                        // note's Id and numbered from 1 in list order.
                        for (int K = 0; K < ObjreferenceLst[i].ItemDetail.Count; K++)
                        {
                            double Amt = ObjreferenceLst[i].ItemDetail[K].Amt__R_Amt;
                            // Stored amounts are always positive, with the sign flipped instead.
                            // For example, -250 with sign D becomes 250 with sign C. A sign other
                            // than D or C is kept as it is, while the amount still turns positive.
                            if (ObjreferenceLst[i].ItemDetail[K].Amt__R_Amt < 0)
                            {
                                ObjreferenceLst[i].ItemDetail[K].Amt__R_Amt = ObjreferenceLst[i].ItemDetail[K].Amt__R_Amt * (-1);

                                if (ObjreferenceLst[i].ItemDetail[K].Sign__R_Sign == "D")
                                {
                                    ObjreferenceLst[i].ItemDetail[K].Sign__R_Sign = "C";
                                }
                                else if (ObjreferenceLst[i].ItemDetail[K].Sign__R_Sign == "C")
                                {
                                    ObjreferenceLst[i].ItemDetail[K].Sign__R_Sign = "D";
                                }
                            }

                            ObjreferenceLst[i].ItemDetail[K].SaveFlag = "New";
                            // Id= Column ID in Child Table
                            ObjreferenceLst[i].ItemDetail[K].Id__R_Id = Convert.ToInt64(Id);
                            ObjreferenceLst[i].ItemDetail[K].SrNo__R_SrNo = K + 1;
                            AD = ObjreferenceLst[i].ItemDetail[K];
                            M_Id = Convert.ToInt64(ObjAmiDL.Save(AD));


                        }
                    }
                }
                return M_Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes invoice_master totals for each invoice that this note's reference_transaction
        /// rows point to, using all SR and CN references to that invoice. Any SaveFlag other than
        /// New leaves this note out of the sums. Save with Edit, Delete and Cancel_Creditcard
        /// therefore all produce totals as if this note no longer referred to the invoice.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(long Id, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string qrystr = ""; double RefAmt1 = 0; double VchAmt1 = 0; string VchNo = "";
                System.DateTime GRDate = DateTime.Now;
                //ltm
                qrystr = "select * from reference_transaction where R_Id = " + Id + " and R_Type = 'CN' ";
                MySqlCommand cmd1 = new MySqlCommand(qrystr, cn);
                MySqlDataReader dr1 = cmd1.ExecuteReader();

                while (dr1.Read())
                {
                    long InvId = long.Parse(dr1["R_RefId"].ToString());
                    string InvType = dr1["R_RefType"].ToString();
                    // References of type IO are skipped, and their invoice_master row is left
                    // untouched.
                    if (InvType != "IO")
                    {
                        // The totals restart for each referenced invoice, so no amount, number or
                        // date carries over from one invoice to the next.
                        RefAmt1 = 0;
                        VchAmt1 = 0;
                        VchNo = "";
                        GRDate = DateTime.Now;
                        bool DtFound = false;

                        cn = objCmp.ConnectForReader(1);
                        // Sums reference_transaction amounts per account and type over the SR and
                        // CN rows that point at invoice InvId with ref type I. Each row is joined
                        // to its matching reference row to get the document number and date.
                        qrystr = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        qrystr += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = 'I'";
                        qrystr += " and RT.R_RefId = " + InvId + "    and RT.R_Type in ('SR','CN') ";


                        if (SaveFlag != "New")
                        {
                            qrystr += " and RT.R_Id != " + Id + " ";
                        }


                        qrystr += " Group By RT.R_AccId,RT.R_Type ";

                        MySqlCommand cmd = new MySqlCommand(qrystr, cn);
                        MySqlDataReader dr = cmd.ExecuteReader();

                        // For example, an SR group of 300 and a CN group of 200 give RefAmt1 500
                        // and VchAmt1 200, and the numbers from both groups are joined into VchNo.
                        while (dr.Read())
                        {
                            double Amount = 0; long AccId = 0;
                            string R_Type = "";
                            R_Type = dr["R_Type"].ToString();

                            Amount = Convert.ToDouble(dr["Amount"].ToString());
                            AccId = Convert.ToInt64(dr["R_AccId"].ToString());
                            if (dr["VchNo"] != null && dr["VchNo"].ToString() != "") VchNo = VchNo + dr["VchNo"].ToString() + ",";
                            // GRDate becomes the latest R_Date across all groups. DtFound makes
                            // the first date found replace the DateTime.Now placeholder even when
                            // that date is earlier.
                            if (dr["R_Date"] != null && dr["R_Date"].ToString() != "") { DateTime RDt = Convert.ToDateTime(dr["R_Date"].ToString()); if (!DtFound || RDt > GRDate) { GRDate = RDt; DtFound = true; } }
                            if (R_Type == "CN")
                                VchAmt1 += Amount;
                            RefAmt1 += Amount;
                        }
                        // The same number can appear in more than one group. DistcintString keeps
                        // each number once, in first-seen order, and drops the trailing comma.
                        if (VchNo != "")
                        {
                            VchNo = DistcintString(VchNo);
                        }


                        string dt = "";
                        dt = GRDate.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(2);
                        qrystr = "update invoice_master  set IM_GRAmt = " + RefAmt1 + ",IM_Chrg11Amt = " + VchAmt1 + ",IM_GRNo = @GRNo  ,";
                        // When the sum is 0, for example after the only linked note is removed,
                        // IM_GRAmt and IM_Chrg11Amt become 0, IM_GRNo becomes empty and IM_GRDate
                        // becomes null.
                        if (RefAmt1 == 0)
                        {
                            qrystr += "IM_GRDate = null ";
                        }
                        else
                        {
                            qrystr += "IM_GRDate = '" + dt + "' ";
                        }


                        qrystr += " where IM_Id = " + InvId + "";

                        MySqlCommand cmd_3 = new MySqlCommand(qrystr, cn);
                        cmd_3.Parameters.AddWithValue("@GRNo", VchNo);
                        cmd_3.ExecuteNonQuery();
                        dr.Close();
                    }
                }


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Removes repeated items from a comma-joined list and keeps first-seen order; the input
        /// must end with a comma, as both callers build it. For example, "5,7,5," becomes "5,7".
        /// Input with no comma at all, such as "9", is returned as it is. With earlier commas
        /// present, text after the last comma is not kept, so "5,7" gives "5".
        /// </summary>
        public string DistcintString(string Str)
        {
            string VchNo = Str.ToString(); string InvNo = "";
            while (VchNo.Contains(','))
            {
                string VchNo1 = VchNo.Substring(0, VchNo.IndexOf(','));
                // Both sides are wrapped in commas so that only whole items match. Item 5 is not
                // taken as a repeat of an earlier 15.
                if (!("," + InvNo).Contains("," + VchNo1 + ","))
                {
                    InvNo = string.Concat(InvNo, VchNo1, ",");
                }
                VchNo = VchNo.Remove(0, VchNo.IndexOf(',') + 1);
            }
            // This removes the comma left after the last kept item. When no item was kept, the
            // remaining text is returned as it is.
            if (InvNo.Length > 0)
            {
                InvNo = InvNo.Substring(0, InvNo.Length - 1);
            }
            else
            {
                InvNo = VchNo;
            }
            return InvNo;
        }


        /// <summary>
        /// ltm
        /// </summary>
        /// <param name="ObjreferenceLst"></param>
        /// <param name="Id"></param>
        public void Update_NetAmountIn_invoice_master(ref List<referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                string qrystr = ""; double RefAmt1 = 0; double VchAmt1 = 0; string VchNo = "";
                // Runs once for each entry with a positive amount and a type other than IO, and
                // recomputes the invoice whose IM_Id is the entry's RefId. This variant excludes
                // no note, so the current note's freshly saved references count. An invoice named
                // by two entries is recomputed twice with the same result.
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    if (ObjreferenceLst[i].Amount__R_Amt > 0 && ObjreferenceLst[i].RefType__R_RefType != "IO")
                    {
                        RefAmt1 = 0;
                        VchAmt1 = 0;
                        VchNo = "";
                        System.DateTime GRDate = DateTime.Now;
                        bool DtFound = false;
                        long RAccId = ObjreferenceLst[i].RefId__R_RefId;

                        cn = objCmp.ConnectForReader(1);
                        // Uses the same aggregation as Update_NetAmountIn_invoice_master_Edit:
                        // RefAmt1 totals the SR and CN amounts, and VchAmt1 totals only the CN
                        // amounts.
                        qrystr = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        qrystr += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = 'I'";
                        qrystr += " and RT.R_RefId = " + ObjreferenceLst[i].RefId__R_RefId + "    and RT.R_Type in ('SR','CN') ";
                        qrystr += " Group By RT.R_AccId,RT.R_Type ";

                        MySqlCommand cmd = new MySqlCommand(qrystr, cn);
                        MySqlDataReader dr = cmd.ExecuteReader();

                        while (dr.Read())
                        {
                            double Amount = 0; long AccId = 0;
                            string R_Type = "";
                            R_Type = dr["R_Type"].ToString();

                            Amount = Convert.ToDouble(dr["Amount"].ToString());
                            if (dr["VchNo"] != null && dr["VchNo"].ToString() != "") VchNo = VchNo + dr["VchNo"].ToString() + ",";
                            if (dr["R_Date"] != null && dr["R_Date"].ToString() != "") { DateTime RDt = Convert.ToDateTime(dr["R_Date"].ToString()); if (!DtFound || RDt > GRDate) { GRDate = RDt; DtFound = true; } }
                            AccId = Convert.ToInt64(dr["R_AccId"].ToString());
                            if (R_Type == "CN")
                                VchAmt1 += Amount;
                            RefAmt1 += Amount;
                        }
                        if (VchNo != "")
                        {
                            VchNo = DistcintString(VchNo);
                        }

                        string dt = "";
                        dt = GRDate.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(2);
                        // GRDate is written as yyyy/MM/dd text into IM_GRDate, together with the
                        // summed amounts and the distinct numbers bound as @GRNo.
                        qrystr = "update invoice_master  set IM_GRAmt = " + RefAmt1
                            + ",IM_Chrg11Amt = " + VchAmt1 + ",IM_GRNo = @GRNo"
                            + " , IM_GRDate = '" + dt + "'";

                        qrystr += " where IM_Id = " + ObjreferenceLst[i].RefId__R_RefId + "";

                        MySqlCommand cmd_3 = new MySqlCommand(qrystr, cn);
                        cmd_3.Parameters.AddWithValue("@GRNo", VchNo);
                        cmd_3.ExecuteNonQuery();
                        dr.Close();
                    }
                }

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Update_OnAccount(long VId, string strType)
        {
            try
            {

                string Qry = "";
                Qry = "";
                // Computes serial-1 V_Amt minus the sum of the voucher's reference amounts. With
                // no references, ifnull makes the sum 0. For example, V_Amt 1000 with references
                // of 600 gives 400, and references of 1000 give 0, which the HAVING clause drops.
                Qry = Qry + " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + Environment.NewLine;
                Qry = Qry + " select * from vouchers where V_SrNo =1  and V_EntryType = @Type and V_Id = " + VId + " group by V_Id)  A " + Environment.NewLine;
                Qry = Qry + " left join " + Environment.NewLine;
                Qry = Qry + " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
                Qry = Qry + " having (OnAccAmt > 0) " + Environment.NewLine;

                System.Data.DataTable dt = new System.Data.DataTable();
                cn = objCmp.ConnectForReader();
                MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
                da.SelectCommand.Parameters.AddWithValue("@Type", strType);
                da.Fill(dt);

                // Every row of the voucher is reset to 0 first, so a fully referenced note, for
                // which the query returns no row, ends with V_onAccAmt 0.
                Qry = " update vouchers set V_onAccAmt = 0 where V_EntryType = @Type  and V_Id= " + VId + "  ";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmds = new MySqlCommand(Qry, cn);
                cmds.Parameters.AddWithValue("@Type", strType);
                cmds.ExecuteNonQuery();

                // At most one row comes back because the query is limited to one V_Id. Its value
                // is written to every row of that voucher and type, not only to serial 1.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strOnAcc = "";
                    strOnAcc = dt.Rows[i]["OnAccAmt"].ToString();

                    Qry = " update vouchers set V_onAccAmt = " + strOnAcc + " where V_EntryType = @Type ";
                    Qry = Qry + " and V_Id= " + VId + " ";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd = new MySqlCommand(Qry, cn);
                    cmd.Parameters.AddWithValue("@Type", strType);
                    cmd.ExecuteNonQuery();

                }

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// atm
        /// </summary>
        /// <param name="VoucherId"></param>
        /// <returns></returns>
        public CreditNote Read(long VoucherId)
        {
            // Returns an empty CreditNote when the note has no rows, and null after a caught
            // error.
            try
            {
                CreditNote Ov = new CreditNote();
                Voucher ObjCredit = new Voucher();
                Voucher ObjDebit = new Voucher();
                cn = objCmp.ConnectForReader();
                // This query supplies only V_HSNId, HSNCode and V_GSTRate from its first row. Save
                // writes the same HSN id and rate into every row, so any row gives the same
                // values.
                string QryStr = "select A.*,B.HM_HSNCode HSNCode from ( select * from vouchers where V_Id=" + VoucherId + "  and V_EntryType='CN' ) A left join";

                QryStr += " (select * from g_hsn_master) B on A.V_HSNId = B.HM_Id ";

                MySqlCommand cmd = new MySqlCommand(QryStr, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    // Header values come from serial 1 and the debit account from serial 9, both
                    // read through oVDL.
                    ObjCredit = oVDL.Read(VoucherId, 1, "CN");
                    ObjDebit = oVDL.Read(VoucherId, 9, "CN");
                    Ov.ID__V_Id = ObjCredit.ID__V_Id;
                    Ov.MacId__V_MacId = ObjCredit.MacId__V_MacId;
                    Ov.RecordId__V_RecId = ObjCredit.RecordId__V_RecId;
                    // SrNo, AccountId and sign are set to 0, 0 and A here rather than copied from
                    // either row. The two accounts are held in CreditAccountId and DebitAccountId
                    // below.
                    Ov.SerialNumber__V_SrNo = 0;
                    Ov.VoucherDate__V_Date = ObjCredit.VoucherDate__V_Date;
                    Ov.VchFlag__V_VchFlag = ObjCredit.VchFlag__V_VchFlag;
                    Ov.AccountId__V_AccId = 0;
                    Ov.Amount__V_Amt = ObjCredit.Amount__V_Amt;
                    Ov.TaxableAmt__V_TaxableAmt = ObjCredit.TaxableAmt__V_TaxableAmt;
                    Ov.CGSTAmt__V_CGSTAmt = ObjCredit.CGSTAmt__V_CGSTAmt;
                    Ov.SGSTAmt__V_SGSTAmt = ObjCredit.SGSTAmt__V_SGSTAmt;
                    Ov.IGSTAmt__V_IGSTAmt = ObjCredit.IGSTAmt__V_IGSTAmt;
                    Ov.GSTAmt__V_GSTAmt = ObjCredit.GSTAmt__V_GSTAmt;
                    Ov.RndAmt__V_RndAmt = ObjCredit.RndAmt__V_RndAmt;
                    Ov.AmountSign__V_Sign = "A";
                    Ov.VchFlag__V_VchFlag = ObjCredit.VchFlag__V_VchFlag;
                    Ov.RefNo__V_RefNo = ObjCredit.RefNo__V_RefNo;
                    Ov.RefType__V_RefType = ObjCredit.RefType__V_RefType;
                    Ov.Remarks__V_Remarks = ObjCredit.Remarks__V_Remarks;
                    Ov.ReferenceFlag__V_ReferenceFlag = ObjCredit.ReferenceFlag__V_ReferenceFlag;
                    Ov.VoucherType__V_Type = ObjCredit.VoucherType__V_Type;
                    Ov.Prefix__V_Prefix = ObjCredit.Prefix__V_Prefix;
                    Ov.Suffix__V_Suffix = ObjCredit.Suffix__V_Suffix;
                    Ov.VchNo__V_VchNo = ObjCredit.VchNo__V_VchNo;
                    Ov.VoucherNo__V_VoucherNo = ObjCredit.VoucherNo__V_VoucherNo;
                    Ov.VoucherType2__V_Type2 = ObjCredit.VoucherType2__V_Type2;
                    Ov.Prefix2__V_Prefix2 = ObjCredit.Prefix2__V_Prefix2;
                    Ov.Suffix2__V_Suffix2 = ObjCredit.Suffix2__V_Suffix2;
                    Ov.VchNo2__V_VchNo2 = ObjCredit.VchNo2__V_VchNo2;
                    Ov.VoucherNo2__V_VoucherNo2 = ObjCredit.VoucherNo2__V_VoucherNo2;
                    Ov.Flag__V_Flag = ObjCredit.Flag__V_Flag;
                    Ov.Extra1__V_Extra1 = ObjCredit.Extra1__V_Extra1;
                    Ov.Extra2__V_Extra2 = ObjCredit.Extra2__V_Extra2;
                    Ov.Extra3__V_Extra3 = ObjCredit.Extra3__V_Extra3;



                    Ov.CreditAccountId = ObjCredit.AccountId__V_AccId;
                    Ov.CreditAccountName = ObjCredit.AccountName;    // Data
                    Ov.DebitAccountId = ObjDebit.AccountId__V_AccId;
                    Ov.DebitAccountName = ObjDebit.AccountName;    // Data
                    Ov.CustomerAmount = ObjCredit.Amount__V_Amt;
                    // int.Parse throws when V_HSNId is null or empty, which ends in the catch and
                    // a null result.
                    Ov.HSNId__V_HSNId = int.Parse(dr["V_HSNId"].ToString());

                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "") Ov.HSNName = dr["HSNCode"].ToString();

                    Ov.GSTRate__V_GSTRate = Double.Parse(dr["V_GSTRate"].ToString());

                }
                dr.Close();
                return Ov;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Each result pairs a note's serial-1 row (A, the credit side) with its serial-9 row (B,
        /// the debit side) through V_Id and V_Type Credit, plus both account names. A note that
        /// lacks either row, or whose account is missing from account_master, is not listed.
        /// Returns an empty list when nothing matches and null after an error.
        /// </summary>
        public List<CreditNote> ReadAll(string SDate, string EDate, int CreditAccId, int DebitAccId,
                   string strStartNum, string strEndNum, string VchFlag, long UserId)
        {
            try
            {
                List<CreditNote> Olist = new List<CreditNote>();
                cn = objCmp.ConnectForReader();
                string QryStr = ""; CreditNote List;

                QryStr = "Select A.*,B.DebitAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName CreditAccountName,AM2.AM_AccName DebitAccountName from";
                QryStr += " (select * from vouchers where v_type='Credit' and v_srno=1) A , ";
                // A DebitAccId of 0 means any debit account. Any other value keeps only notes
                // whose serial-9 row posts to that account.
                if (DebitAccId == 0)
                {
                    QryStr += " (select V_Id, V_AccId DebitAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Credit' and v_srno=9) B,";
                }
                else if (DebitAccId != 0)
                {
                    QryStr += " (select V_Id, V_AccId DebitAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where   v_type='Credit' and v_srno=9 and V_AccId = " + DebitAccId + " ) B,";
                }
                QryStr += " account_master AM , ";
                QryStr += " account_master AM2 ";
                QryStr += " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                QryStr += " And A.V_AccId=AM.AM_AccId";
                QryStr += " ANd B.DebitAccountId=AM2.Am_AccId";

                // The number range applies only when both ends are given, and both ends are bound
                // as parameters.
                if (strStartNum != "" && strEndNum != "")
                {
                    QryStr += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }

                // Zero or a negative value means any credit account. The same rule holds for
                // UserId just below.
                if (CreditAccId > 0)
                {
                    QryStr += " and A.V_AccID = " + CreditAccId + "  ";
                }

                if (UserId > 0)
                {
                    QryStr += " and A.V_UserId = " + UserId + "  ";
                }
                // An empty VchFlag adds no filter. The text "null" matches rows whose flag is a
                // single space, and any other value must match the flag exactly. VchFlag must not
                // be null, because VchFlag.ToString() would throw and the method would return
                // null.
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        QryStr += " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        QryStr = QryStr + " and A.V_VchFlag = @VchFlag";
                    }

                }
                // Dates filter only when both are given. The V_Year filter is added only when the
                // whole range lies inside Company.FromDate to Company.ToDate, so a range reaching
                // outside it searches every year. The ORDER BY is also added only in this branch.
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        QryStr = QryStr + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }


                    QryStr += "  and A.V_Date BETWEEN   (@SDate) AND  ( @EDate)  order by A.V_Date,A.V_VchNo";
                }

                MySqlCommand cmd = new MySqlCommand(QryStr, cn);
                // Every parameter is bound whether or not the query uses it, and null text is
                // bound as an empty string.
                cmd.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                cmd.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
                cmd.Parameters.AddWithValue("@SDate", SDate ?? "");
                cmd.Parameters.AddWithValue("@EDate", EDate ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        List = new CreditNote();
                        // The ids and V_VchNo are parsed with Convert, so a non-numeric value
                        // throws and the whole call returns null.
                        List.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        List.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                        List.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                        List.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        {
                            List.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                        }
                        List.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                        List.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                        List.RefType__V_RefType = dr["V_RefType"].ToString();
                        List.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                        List.VoucherType__V_Type = dr["V_Type"].ToString();
                        List.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                        List.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                        List.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                        List.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                        List.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();


                        List.DebitAccountId = Convert.ToInt64(dr["DebitAccountId"].ToString());
                        List.DebitAccountName = dr["DebitAccountName"].ToString();

                        List.CreditAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                        List.CreditAccountName = dr["CreditAccountName"].ToString();
                        Olist.Add(List);
                    }
                }
                dr.Close();
                return Olist;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        ///  ltm
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="strType"></param>
        public void Delete_From_reference_Master_Transaction(long Id, string strType)
        {
            try
            {
                // Collects the rows that this voucher's reference entries point to before anything
                // is deleted, so their clear flags can be reset once the entries are gone.
                string Qry = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type=@Type";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader dr = cmd.ExecuteReader();
                List<AmisysItem> WeldanoItemlst = new List<AmisysItem>();

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        long Refid = Convert.ToInt64(dr["R_RefId"].ToString());
                        string RefType = dr["R_RefType"].ToString();
                        AmisysItem AI = new AmisysItem(RefType, Refid);
                        WeldanoItemlst.Add(AI);
                    }
                }
                // The reader is closed before the updates because the same cn runs them, and a
                // MySQL connection takes only one open reader at a time.
                dr.Close();
                for (int i = 0; i < WeldanoItemlst.Count; i++)
                {
                    // Each referenced row goes back to not cleared unless R_ManualClear is T. Its
                    // id is read from Value and its type from Text, as the AmisysItem was built.
                    MySqlCommand cmd2 = new MySqlCommand("Update reference Set R_Clear='F' where  R_ManualClear != 'T' AND R_Id=" + WeldanoItemlst[i].Value +
                     " and R_Type=@RefType", cn);
                    cmd2.Parameters.AddWithValue("@RefType", WeldanoItemlst[i].Text);
                    cmd2.ExecuteNonQuery();
                }



                // All reference and reference_transaction rows of this voucher and type are then
                // removed on the same connection.
                MySqlCommand Del_Cmd = new MySqlCommand("Delete from reference where R_Id=" + Id + " and R_Type=@Type", cn);
                MySqlCommand Del_Cmd_T = new MySqlCommand("Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type", cn);
                Del_Cmd.Parameters.AddWithValue("@Type", strType);
                Del_Cmd_T.Parameters.AddWithValue("@Type", strType);
                Del_Cmd.ExecuteNonQuery();
                Del_Cmd_T.ExecuteNonQuery();


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Atm
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Account ids of every CN row are collected before the rows are deleted, since
                // afterwards nothing shows which account balances to refresh. Save writes at most
                // six rows per note, which fits the ten slots.
                string Qry = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('CN')";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                string[] AccId = new string[10];

                MySqlDataReader dr = cmd.ExecuteReader();
                int k = 0;
                while (dr.Read())
                {
                    long Acc = Convert.ToInt64(dr["V_AccId"].ToString());
                    AccId[k] = Acc.ToString();
                    k++;
                }



                Qry = "Delete from vouchers where V_Id=" + Id + " and V_EntryType = 'CN' ";
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                cmd2.ExecuteNonQuery();

                // Invoice totals are recomputed while this note's reference_transaction rows still
                // exist, because that is how the _Edit method finds the linked invoices. The
                // "Delete" flag leaves this note out of the sums.
                Update_NetAmountIn_invoice_master_Edit(Id, "Delete");
                // The reference rows are removed next, and the clear flags on the rows they
                // pointed to are reset.
                Delete_From_reference_Master_Transaction(Id, "CN");


                // Accounts are refreshed once per collected row, so an account used on two rows is
                // refreshed twice. The loop stops at the first empty slot.
                for (k = 0; k < AccId.Length; k++)
                {
                    if (AccId[k] != null)
                    {
                        long Accountid = long.Parse(AccId[k].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing(Accountid, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                }
                // 0 is returned on both the success path and the error path.
                return 0;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }



        /// <summary>
        /// atm
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int Value = 0;
                // The next number is one above the highest V_VchNo among CN Credit vouchers of the
                // current year. A highest value of 41 gives 42, no rows give 1, and an error gives
                // 0.
                string Qry = "select max(V_VchNo) from vouchers where V_Type='Credit' and V_EntryType = 'CN' and V_Year = '" + objCmp.CurrentYear + "'";
                // When Month is positive, rows are narrowed to those whose V_Date day equals Day.
                // When Day is positive, they are narrowed to those whose month equals Month. With
                // both positive, only vouchers on that month and day count.
                if (Month > 0)
                {
                    Qry = Qry + "  and day(V_Date) = " + Day;
                }
                if (Day > 0)
                {
                    Qry = Qry + " and month(V_Date) = " + Month;
                }
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr.GetValue(0) is System.DBNull)
                    {
                        Value = 1;
                    }
                    else
                    {
                        Value = int.Parse(dr.GetValue(0).ToString());
                        Value++;
                    }
                }
                dr.Close();
                return Value;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// atm
        /// </summary>
        /// <param name="InvNo"></param>
        /// <returns></returns>
        public Boolean Validate_RcptNo(long InvNo, long Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Returns true when no other Credit voucher of the current year, of any entry
                // type, uses InvNo. Rows with V_Id equal to Id are left out, so a note being
                // edited does not clash with itself. Returns false when a match exists and also
                // after an error.
                string Qry = "select count(*) from vouchers where V_Type = 'Credit' and V_Year = '" + objCmp.CurrentYear + "' and V_VchNo = " + InvNo + " and V_Id != " + Id + "";
                // The Month and Day filters follow the same rule as in GetVchNo.
                if (Month > 0)
                {
                    Qry = Qry + "  and day(V_Date) = " + Day;
                }
                if (Day > 0)
                {
                    Qry = Qry + " and month(V_Date) = " + Month;
                }
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                int TotalRecords = int.Parse(cmd.ExecuteScalar().ToString());
                if (TotalRecords == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }


        /// <summary>
        /// Builds the printed number from the VNumberFormate setting in the company INI, which
        /// defaults to 00000. With the default and no 42 the loop moves all five zeros into the
        /// number pattern, so the result is 00042. With yyMM0000 the number part is 0042, and
        /// dtdate formatted as yyMM is placed in front of it. Returns null after an error.
        /// </summary>
        public string GetVoucherNumber(long no, DateTime dtdate)
        {
            try
            {

                //For Invoice format and comman format
                string Format = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");
                String Format1 = "";
                // Characters move from the end of Format one at a time until no 0 remains in the
                // front part. Everything from the first 0 onward becomes the number pattern,
                // collected in reverse order, and the rest is used as a date format.
                while (Format.Contains("0"))
                {
                    int k = Format.Length;
                    Format1 += Format.Substring(k - 1, 1);
                    Format = Format.Substring(0, k - 1);
                }

                Format1 = no.ToString(Format1);
                string strInvoiceNo = "";
                if (Format.Length > 0)
                {
                    strInvoiceNo = dtdate.Date.ToString(Format);
                    strInvoiceNo += Format1;
                }
                else
                {
                    strInvoiceNo = Format1;
                }

                return strInvoiceNo;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Applies the same filters as ReadAll but fills the caller's DataTable with the raw joined
        /// rows. Fill adds to any rows the table already holds, and this overload always orders by
        /// date and number.
        /// </summary>
        public void ReadAll_DataTable(ref System.Data.DataTable dt, string SDate, string EDate, int CreditAccId, int DebitAccId,
                  string strStartNum, string strEndNum, string VchFlag, long UserId)
        {
            try
            {

                cn = objCmp.ConnectForReader();
                string QryStr = "";
                QryStr = "Select A.*,B.DebitAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName CreditAccountName,AM2.AM_AccName DebitAccountName from";
                QryStr += " (select * from vouchers where v_type='Credit' and v_srno=1) A , ";
                if (DebitAccId == 0)
                {
                    QryStr += " (select V_Id, V_AccId DebitAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where v_type='Credit' and v_srno=9) B,";
                }
                else if (DebitAccId != 0)
                {
                    QryStr += " (select V_Id, V_AccId DebitAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers where   v_type='Credit' and v_srno=9 and V_AccId = " + DebitAccId + " ) B,";
                }
                QryStr += " account_master AM , ";
                QryStr += " account_master AM2 ";
                QryStr += " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                QryStr += " And A.V_AccId=AM.AM_AccId";
                QryStr += " ANd B.DebitAccountId=AM2.Am_AccId";

                if (strStartNum != "" && strEndNum != "")
                {
                    QryStr += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }

                if (CreditAccId > 0)
                {
                    QryStr += " and A.V_AccID = " + CreditAccId + "  ";
                }

                if (UserId > 0)
                {
                    QryStr += " and A.V_UserId = " + UserId + "  ";
                }
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        QryStr += " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        QryStr = QryStr + " and A.V_VchFlag = @VchFlag";
                    }

                }
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        QryStr = QryStr + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }


                    QryStr += "  and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                }

                QryStr += "  order by A.V_Date, A.V_VchNo";

                MySqlDataAdapter da = new MySqlDataAdapter(QryStr, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                da.SelectCommand.Parameters.AddWithValue("@SDate", SDate ?? "");
                da.SelectCommand.Parameters.AddWithValue("@EDate", EDate ?? "");
                da.Fill(dt);

                // cn is closed once the fill has finished.
                cn.Close();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Extends the other overload with an on-account filter, e-invoice columns, and a
        /// bill-number search over the invoices each note refers to, and returns every result in
        /// one DataTable.
        /// </summary>
        public void ReadAll_DataTable(ref System.Data.DataTable dt, string SDate, string EDate, int CreditAccId, int DebitAccId,
                   string strStartNum, string strEndNum, string VchFlag, long UserId, string BillNo, bool blnOnAcc)
        {
            try
            {
                
                
                cn = objCmp.ConnectForReader();

                string QryStr = "select * from (";
                QryStr += " Select A.*,B.DebitAccountId, B.BankAmt,B.BankSign,  AM.AM_AccName CreditAccountName,AM2.AM_AccName DebitAccountName from";
                // V_Date is cut to its date part inside A, so the later BETWEEN on @SDate and
                // @EDate compares whole days.
                QryStr += " (select V_Id, V_MacId, V_RecId, V_UserId, V_Year, V_EntryType, V_SrNo,date(V_Date) as V_Date, V_EntryDate, V_ModifiedDate, V_AccId, V_Acc2Id, V_Acc3Id, V_Amt, V_AmtInWords, V_Sign, V_onAccAmt, V_onAccAmt1, V_onAccAmt2, V_RefNo, V_RefType, V_BankName, V_Remarks, V_Type, V_Prefix, V_Suffix, V_VchNo, V_VoucherNo, V_StrVoucherNo, V_Type2, V_Prefix2, V_Suffix2, V_VchNo2, V_VoucherNo2, V_Flag, V_RecordNo, V_Extra1, V_Extra2, V_Extra3, V_AgainInvNo, V_IsAgainBill, V_AgentId, V_OrderId, V_VehicleId, V_From, V_To, V_ChqNo, V_ChqDate, V_DrawnOn, V_Branch, V_chqNum, V_VchFlag, V_ReferenceFlag, V_BankDate, V_PymtMode, V_TaxableAmt, V_CGSTAmt, V_SGSTAmt, V_IGSTAmt, V_GSTAmt, V_RndAmt, V_GSTType, V_ReverseFlag, V_GSTRate, V_HSNId, V_Cancelled, V_IsCancel from vouchers where v_type='Credit' and v_srno=1) A , ";
                QryStr += " (select V_Id, V_AccId DebitAccountId, V_Amt BankAmt,V_Sign BankSign, V_Type from vouchers ";
                QryStr += " where   v_type='Credit'";
                // Here only DebitAccId greater than 0 filters, so 0 or a negative value means any
                // debit account.
                if (DebitAccId > 0)
                {
                    QryStr += " and V_AccId = " + DebitAccId;
                }
                QryStr += " and v_srno=9  ) B,";
                QryStr += " account_master AM , ";
                QryStr += " account_master AM2 ";
                QryStr += " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                QryStr += " And A.V_AccId=AM.AM_AccId";
                QryStr += " ANd B.DebitAccountId=AM2.Am_AccId";

                if (strStartNum != "" && strEndNum != "")
                {
                    QryStr += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }

                // blnOnAcc keeps only notes with an outstanding on-account amount, as stored by
                // Update_OnAccount.
                if (blnOnAcc)
                {
                    QryStr += " and A.V_onAccAmt > 0";
                }

                if (CreditAccId > 0)
                {
                    QryStr += " and A.V_AccID = " + CreditAccId + "  ";
                }

                if (UserId > 0)
                {
                    QryStr += " and A.V_UserId = " + UserId + "  ";
                }
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        QryStr += " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        QryStr = QryStr + " and A.V_VchFlag = @VchFlag";
                    }

                }
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        QryStr = QryStr + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }


                    QryStr += "  and A.V_Date BETWEEN   (@SDate) AND  ( @EDate) ";
                }


                // The filtered notes become derived table A, left-joined by e_Id to z_einvoices
                // rows of type CN and entry type Credit. Notes without such a row still appear,
                // with null e-invoice columns.
                QryStr = QryStr + "  ) A left join " + Environment.NewLine;
                QryStr = QryStr + "  (select * " + Environment.NewLine;
                QryStr = QryStr + "  from  z_einvoices where  e_Type = 'CN' and e_entrytype = 'Credit'  " + Environment.NewLine;
                QryStr = QryStr + "  ) E on A.V_Id = E.e_Id  " + Environment.NewLine;

                QryStr = QryStr + "  left join " + Environment.NewLine;
                // R sums this note's reference amounts and lists the numbers of the master rows
                // they point to, those with R1.R_RefId 0. Its own date filter always uses @SDate
                // and @EDate, which are empty strings when no dates were given.
                QryStr = QryStr + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id " + Environment.NewLine;
                QryStr = QryStr + "  from  reference R ,reference R1 where  R.R_Type = 'CN'   " + Environment.NewLine;
                QryStr = QryStr + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  ( @EDate)  group by R.R_Id   " + Environment.NewLine;
                QryStr = QryStr + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;
                QryStr = QryStr + " where A.V_Id > 0 " + Environment.NewLine;

                // A bill-number search matches any part of InvNo. Notes without reference rows
                // have a null InvNo, so they drop out whenever BillNo is given.
                if (BillNo != null && BillNo.Length > 0)
                {
                    QryStr = QryStr + " and  R.InvNo like @BillNo ";
                }

                QryStr += "  order by A.V_Date, A.V_VchNo";

                MySqlDataAdapter da = new MySqlDataAdapter(QryStr, cn);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum ?? "");
                da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                da.SelectCommand.Parameters.AddWithValue("@SDate", SDate ?? "");
                da.SelectCommand.Parameters.AddWithValue("@EDate", EDate ?? "");
                da.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
                da.Fill(dt);

                cn.Close();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //*******   ATM    <<<<   OnAccount Section Started
        /// <summary>
        /// atm
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Strtype"></param>
        /// <returns></returns>
        public Boolean Validate_VouchersCancelled(string Id, string Strtype)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // The command is created first so AddIdParameters can bind one parameter per id
                // onto it before its text is set. Returns true when at least one listed voucher of
                // the given type is cancelled, and false when none is or after an error.
                MySqlCommand cmd = new MySqlCommand("", cn);
                // For example, an Id of "12, 15" becomes V_Id in (@Id0,@Id1), bound to 12 and 15.
                string Qry = "select count(*) from vouchers where V_Cancelled = 'Y' and V_EntryType = @Type and V_Id in (" + AddIdParameters(cmd, Id) + ")";
                cmd.CommandText = Qry;
                cmd.Parameters.AddWithValue("@Type", Strtype ?? "");
                int TotalRecords = int.Parse(cmd.ExecuteScalar().ToString());
                if (TotalRecords > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Cancels rather than deletes. The note's voucher rows are flagged Y with amount 0, its
        /// reference and reference_transaction rows stay with amount 0, and then invoice totals and
        /// account balances are refreshed. Returns 1 on success and 0 after a caught error.
        /// </summary>
        public int Cancel_Creditcard(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand Del_Cmd = new MySqlCommand("update  vouchers  set V_Cancelled = 'Y' ,V_Amt = 0, V_AmtInWords ='Zero' where  V_EntryType = 'CN' and V_Id=" + Id, cn);

                Del_Cmd.ExecuteNonQuery();

                Del_Cmd = new MySqlCommand("update  reference  set  R_Amt = 0 , R_AmtInWords ='Zero' where  R_Type = 'CN' and R_Id=" + Id, cn);
                Del_Cmd.ExecuteNonQuery();

                Del_Cmd = new MySqlCommand("update  reference_transaction  set  R_Amt = 0    where  R_Type = 'CN'  and R_Id=" + Id, cn);
                Del_Cmd.ExecuteNonQuery();




                cn = objCmp.ConnectForReader();
                // Account ids are read after the amounts are zeroed. The rows are kept, so they
                // are still found here.
                string Qry = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('CN')";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                string[] AccId = new string[10];

                MySqlDataReader dr = cmd.ExecuteReader();
                int k = 0;
                while (dr.Read())
                {
                    long Acc = Convert.ToInt64(dr["V_AccId"].ToString());
                    AccId[k] = Acc.ToString();
                    k++;
                }

                // With the reference_transaction amounts now 0 and the "Delete" flag excluding
                // this note, the linked invoices are recomputed without it.
                Update_NetAmountIn_invoice_master_Edit(Id, "Delete");


                // Each collected account is refreshed, stopping at the first empty slot, as in
                // Delete.
                for (k = 0; k < AccId.Length; k++)
                {
                    if (AccId[k] != null)
                    {
                        long Accountid = long.Parse(AccId[k].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing(Accountid, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                        break;
                }

                return 1;


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Runs the same test as Validate_VouchersCancelled, with the entry type fixed to CN.
        /// </summary>
        public bool Validate_CrediNoteCancelled(string Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand("", cn);
                string Qry = "select count(*) from vouchers where V_Cancelled = 'Y'  and V_EntryType = 'CN' and V_Id in (" + AddIdParameters(cmd, Id) + ")";
                cmd.CommandText = Qry;
                int TotalRecords = int.Parse(cmd.ExecuteScalar().ToString());
                if (TotalRecords > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        private string AddIdParameters(MySqlCommand cmd, string Ids)
        {
            string[] parts = (Ids ?? "").Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@Id" + i;
                cmd.Parameters.AddWithValue(name, parts[i].Trim());
                names.Add(name);
            }
            return string.Join(",", names);
        }
    }
}
