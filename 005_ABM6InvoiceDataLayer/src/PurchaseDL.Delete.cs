/*
 * Reads and deletes purchase records in the MySQL tables by building SQL text around the purchase
 * Id. The read method joins purchase lines with item, HSN and stock rows and maps each row into a
 * PurchaseTransaction. The full delete runs a fixed order: optional invoice and commission
 * updates, then master, lines, references and vouchers, then stock rows and stock references,
 * challan clearing, and finally a balance refresh for each account taken from the deleted
 * vouchers. DeletePurchase and DeletePurchase_Comm wrap that sequence, and the job-work and last
 * delete methods repeat it with different first steps and stock handling. Each method catches its
 * own exceptions, shows a message box and writes the log; the delete methods return 0 either way,
 * and the read returns null on error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Voucher;
using ClassLibrary1;
using ABM6_Challan.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns one PurchaseTransaction per line of purchase Id that has a matching item, HSN
        /// entry and purchase stock row. The comma joins act as inner joins, so a line missing any
        /// of these is left out. The result is an empty list when nothing matches and null after an
        /// error.
        /// </summary>
        public List<PurchaseTransaction> ReadPurchaseItem_ForGalletix(long Id, int ItemId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Query = "";
                List<PurchaseTransaction> oPurchase = new List<PurchaseTransaction>();

                // The join is wrapped in a derived table aliased A so that the optional ORDER BY
                // can use the ItemName alias and IT_Desc3 by name.
                Query = "select * from ( ";

                Query += "select IT.*,I.IM_ItemName ItemName,HM.HM_HSnCode HSNCode ";

                Query += " ,S_Cleared,S_SrNo,S_Id ,S_ItemId,S_RollNo,S_RcvdStock";

                // The stock row is matched on id, serial number, item and roll number, where
                // IT_Desc3 is compared with S_RollNo. A line with two stock rows matching all four
                // values therefore comes back twice.
                Query += " from purchase_transaction IT,items I,g_hsn_master HM ,stock_master B ";

                Query += " where IT_Id=" + Id + " and  S_VoucherType = 'P' " +
                    " and  IT.IT_ItemId = I.IM_ItemId and IT.IT_HSNId = HM.HM_Id " +
                    " and IT.IT_Id = B.S_Id and IT.IT_SrNo = B.S_SrNo and IT.IT_ItemId = B.S_ItemId and IT.IT_Desc3 = B.S_RollNo"; // S_RollNo for RollNo

                Query +=" ) A   ";
                // Only the "Galletix" flag sorts by item name and then roll number; any other flag
                // leaves the order to the server.
                if (Flag == "Galletix")
                {
                    Query += "  order by A.ItemName, A.IT_Desc3";
                }

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {            
                    PurchaseTransaction oTrans = new PurchaseTransaction();
                    oTrans.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    oTrans.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    oTrans.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    // A SQL NULL comes back from the reader as DBNull.Value, not null, and its
                    // ToString is an empty string, so a NULL item name becomes "".
                    if (dr["ItemName"] != null)
                    {
                        oTrans.ItemName = dr["ItemName"].ToString();
                    } 

                    // The "F" default survives only if the check below fails; a NULL S_Cleared
                    // yields an empty string, because the reader returns DBNull rather than null.
                    oTrans.Cleard = "F";
                    if (dr["S_Cleared"] != null)
                    {
                        oTrans.Cleard = dr["S_Cleared"].ToString();
                    }
                    // Optional numeric columns are converted only when their text is non-empty, so
                    // a NULL leaves the property at whatever PurchaseTransaction starts it with.
                    if (dr["S_RcvdStock"] != null && dr["S_RcvdStock"].ToString() != "")
                    {
                        oTrans.RcvdQty = Convert.ToDouble(dr["S_RcvdStock"].ToString());
                    }

                    oTrans.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    oTrans.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    oTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    oTrans.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    oTrans.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    oTrans.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    oTrans.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    oTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    oTrans.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    oTrans.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    oTrans.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    oTrans.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    oTrans.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    oTrans.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    oTrans.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    oTrans.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    oTrans.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    oTrans.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    oTrans.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    oTrans.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    oTrans.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    oTrans.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    oTrans.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // The date is parsed from its text form using the current culture, the same
                    // way the numeric columns are parsed.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        oTrans.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    if (dr["IT_PTS"] != null && dr["IT_PTS"].ToString() != "")
                    {
                        oTrans.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    }
                    if (dr["IT_PTR"] != null && dr["IT_PTR"].ToString() != "")
                    {
                        oTrans.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    }
                    if (dr["IT_Packing"] != null && dr["IT_Packing"].ToString() != "")
                    {
                        oTrans.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    }
                    oTrans.Total1__IT_Total1 = Convert.ToDouble(dr["IT_Total1"].ToString());
                    oTrans.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    oTrans.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    oTrans.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dr["IT_TaxablAmt"].ToString());
                    oTrans.CGSTPer__IT_CGSTPer = Convert.ToDouble(dr["IT_CGSTPer"].ToString());
                    oTrans.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dr["IT_CGSTAmt"].ToString());
                    oTrans.SGSTPer__IT_SGSTPer = Convert.ToDouble(dr["IT_SGSTPer"].ToString());
                    oTrans.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dr["IT_SGSTAmt"].ToString());
                    oTrans.IGSTPer__IT_IGSTPer = Convert.ToDouble(dr["IT_IGSTPer"].ToString());
                    oTrans.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dr["IT_IGSTAmt"].ToString());
                    oTrans.TotalGST__IT_TotalGST = Convert.ToDouble(dr["IT_TotalGST"].ToString());
                    if (dr["IT_GSTPer"] != null && dr["IT_GSTPer"].ToString() != "")
                    {
                        oTrans.GSTPer__IT_GSTPer = Convert.ToDouble(dr["IT_GSTPer"].ToString());
                    }
                    if (dr["IT_CessPer"] != null && dr["IT_CessPer"].ToString() != "")
                    {
                        oTrans.CessPer__IT_CessPer = Convert.ToDouble(dr["IT_CessPer"].ToString());
                    }
                    if (dr["IT_CessAmt"] != null && dr["IT_CessAmt"].ToString() != "")
                    {
                        oTrans.CessAmt__IT_CessAmt = Convert.ToDouble(dr["IT_CessAmt"].ToString());
                    }
                    // Unlike the other optional fields, the HSN id and code get explicit fallbacks
                    // of 0 and an empty string.
                    if (dr["IT_HSNId"] != null && dr["IT_HSNId"].ToString() != "")
                    {
                        oTrans.HSNId__IT_HSNId = long.Parse(dr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        oTrans.HSNId__IT_HSNId = 0;
                    }
                    if (dr["HSNCode"] != null && dr["HSNCode"].ToString() != "")
                    {
                        oTrans.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        oTrans.HSNCode = "";
                    }
                    oPurchase.Add(oTrans);
                }
                // The reader is closed only on this path; the list holds every row read, in server
                // order or in the sorted order when the sort was added.
                dr.Close();
                return oPurchase;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <class> ~  <method>()  :   <message> Source :
                // <source>". It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Purchase Delete
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Removes only the transaction lines of purchase Id; the master row, vouchers,
                // stock and references are untouched.
                MySqlCommand oAmi1 = new MySqlCommand("delete from purchase_transaction where IT_Id='" + Id + "'", cn);
                oAmi1.ExecuteNonQuery();                
                // Success and failure both return 0, so callers cannot tell them apart by the
                // result; only the message box and the log show a failure.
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
        /// Removes purchase Id and everything tied to it. The steps run as separate statements in
        /// the order below, and nothing here undoes earlier steps, so an exception partway leaves
        /// earlier deletions in place and skips the rest. The catch reports the error and returns
        /// 0.
        /// </summary>
        public int DeletePurchase_Final(long Id, string Flag,string SectionName,string strSalesPurchaseFlag)
        {
            try
            {
                // With Flag "AC", the invoice-id and commission updates run first, while the
                // purchase rows still exist; any other Flag skips both. strSalesPurchaseFlag is
                // used only by UpdateId_Invoice.
                if (Flag == "AC")
                {
                    UpdateId_Invoice(Id, "Delete", strSalesPurchaseFlag);
                    Previous_CommUpdate(Id, "Delete", "");
                }

                cn = objCmp.ConnectForReader(1);

                MySqlCommand PMaster = new MySqlCommand("delete from purchase_master where IM_Id=" + Id, cn);
                PMaster.ExecuteNonQuery();
                MySqlCommand PTrans = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                PTrans.ExecuteNonQuery();

                // Reference rows of types P, PR and TDS for this Id are removed together with the
                // master and the lines.
                MySqlCommand RefMatserD = new MySqlCommand("Delete from reference where R_Type in ('P','PR','TDS') and R_Id = " + Id, cn);
                RefMatserD.ExecuteNonQuery();

                //Account Deletion
                cn = objCmp.ConnectForReader(0);
                // The account ids are read from the vouchers before those vouchers are deleted,
                // because these rows are where this method gets them; they drive the balance
                // refresh at the end.
                string Query = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P','PR')";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // Starts with room for 10 accounts and doubles whenever it fills, so every voucher
                // row is kept.
                string[] Ids = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int iCnt = 0;
                while (dr.Read())
                {
                    long idss = Convert.ToInt64(dr["V_AccId"].ToString());
                    // Example: on the 11th voucher row iCnt is 10, which equals Length 10, so the
                    // array grows to 20 and Ids[10] is written. Repeated account ids are stored
                    // each time, so an account on two vouchers is refreshed twice.
                    if (iCnt == Ids.Length) Array.Resize(ref Ids, Ids.Length * 2);
                    Ids[iCnt] = idss.ToString();
                    iCnt++;
                }

                cn = objCmp.ConnectForReader(1);
                MySqlCommand VMAster = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = " + Id, cn);
                VMAster.ExecuteNonQuery();

                //Stock Deletion

                string lStrFlag;
                // StockSaveFlag is read from the SectionName section of the company INI file, with
                // "T" as the default when the key is missing; only the exact value "T" removes
                // stock.
                lStrFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "StockSaveFlag", "T");
                if (lStrFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // GROUP BY S_ItemId gives one row per item and is read before the delete.
                    // Example: stock rows for items 5, 5 and 9 give rows for 5 and 9, so two items
                    // are recalculated.
                    string GrQuery = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";

                    MySqlDataAdapter da = new MySqlDataAdapter(GrQuery, cn);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand PStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('P','J','PR')", cn);

                    PStock.ExecuteNonQuery();

                    // The recalculation runs after the delete, so each item's opening and closing
                    // stock no longer include this purchase.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long itemid = long.Parse(dt.Rows[i]["S_ItemId"].ToString());

                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemid, objCmp, oGlobal, ObjAmiDL);
                    }

                }

                string lStrFlag_Srock;
                // The key name is read exactly as spelled; its default is "F", so stock_reference
                // rows of type P are removed only when the setting is explicitly "T".
                lStrFlag_Srock = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "SrockReferenceFlag", "F");
                if (lStrFlag_Srock.ToString() == "T")
                {
                    MySqlCommand PStkRef;

                    PStkRef = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('P')", cn);

                    PStkRef.ExecuteNonQuery();
                }


                // Challan Clear Update
                UpdateChallanClear("", Id, "Delete");

                //Account opening and closing updation.
                for (int i = 0; i < Ids.Length; i++)
                {
                    // The ids were written without gaps from index 0, so the first null slot ends
                    // the list. Example: three vouchers fill Ids[0..2], Ids[3] is null, and the
                    // loop stops after three refreshes; with no vouchers no account is refreshed.
                    if (Ids[i] != null)
                    {
                        long lAccId = long.Parse(Ids[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(lAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                // Reached after challan clearing and every account refresh; this is the same 0 the
                // catch returns.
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
        /// Calls the full delete with an empty sales/purchase flag, which only matters when Flag is
        /// "AC". DeletePurchase_Final reports its own errors and returns 0, so this also returns 0
        /// either way.
        /// </summary>
        public int DeletePurchase(long Id, string Flag,string SectionName)
        {
            try
            {
                DeletePurchase_Final(Id, Flag, SectionName, "");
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
        /// Same as DeletePurchase, but the caller's strSalesPurchaseFlag is passed through to the
        /// invoice update that runs when Flag is "AC".
        /// </summary>
        public int DeletePurchase_Comm(long Id, string Flag, string SectionName, string strSalesPurchaseFlag)
        {
            try
            {
                DeletePurchase_Final(Id, Flag, SectionName, strSalesPurchaseFlag);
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
        /// Job-work delete: the same steps as DeletePurchase_Final, but the first step depends on
        /// PFalg. With "Quadalio" it clears the job-work-out entries; with any other value it
        /// updates the process challan ids. Both run before the rows are removed.
        /// </summary>
        public int DeleteJobwork_GST(long Id,string PFalg,string SectionName)
        {
            try
            {

                if (PFalg == "Quadalio")
                {
                    // Runs before any row is removed, so the job-work-out update still sees the
                    // purchase rows of Id.
                    UpdateJobworkOutClear("", Id, "Delete");
                }
                else
                {
                    // Every PFalg other than the one compared above, including null or empty,
                    // takes this path.
                    UpdateChallanId_Process(Id, "Delete");
                }

                cn = objCmp.ConnectForReader(1);

                // From here the steps match DeletePurchase_Final: master, lines, and reference
                // rows of types P, PR and TDS.
                MySqlCommand PMaster = new MySqlCommand("delete from purchase_master where IM_Id=" + Id, cn);
                PMaster.ExecuteNonQuery();
                MySqlCommand PTrans = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                PTrans.ExecuteNonQuery();

                MySqlCommand RefMatserD = new MySqlCommand("Delete from reference where R_Type in ('P','PR','TDS') and R_Id = " + Id, cn);
                RefMatserD.ExecuteNonQuery();

                //Account Deletion
                cn = objCmp.ConnectForReader(0);
                string Query = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P','PR')";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // Read before the vouchers are deleted. Starts with room for 10 accounts and
                // doubles whenever it fills, so every voucher row is kept.
                string[] Ids = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int iCnt = 0;
                while (dr.Read())
                {
                    long idss = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (iCnt == Ids.Length) Array.Resize(ref Ids, Ids.Length * 2);
                    Ids[iCnt] = idss.ToString();
                    iCnt++;
                }

                cn = objCmp.ConnectForReader(1);
                MySqlCommand VMAster = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = " + Id, cn);
                VMAster.ExecuteNonQuery();

                //Stock Deletion

                string lStrFlag;
                // Stock removal obeys the same StockSaveFlag setting of SectionName, defaulting to
                // "T"; items are listed before the delete and each one is recalculated afterwards.
                lStrFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "StockSaveFlag", "T");
                if (lStrFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    string GrQuery = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";

                    MySqlDataAdapter da = new MySqlDataAdapter(GrQuery, cn);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    da.Fill(dt);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand PStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('P','J','PR')", cn);

                    PStock.ExecuteNonQuery();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long itemid = long.Parse(dt.Rows[i]["S_ItemId"].ToString());

                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemid, objCmp, oGlobal, ObjAmiDL);
                    }

                }

                string lStrFlag_Srock;
                // As in DeletePurchase_Final, stock_reference rows are removed only when this key
                // is explicitly "T".
                lStrFlag_Srock = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "SrockReferenceFlag", "F");
                if (lStrFlag_Srock.ToString() == "T")
                {
                    MySqlCommand PStkRef;

                    PStkRef = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('P')", cn);

                    PStkRef.ExecuteNonQuery();
                }


                // Challan Clear Update
                UpdateChallanClear("", Id, "Delete");

                //Account opening and closing updation.
                for (int i = 0; i < Ids.Length; i++)
                {
                    // Stops at the first empty slot, so exactly the collected account ids are
                    // refreshed, one refresh per voucher row.
                    if (Ids[i] != null)
                    {
                        long lAccId = long.Parse(Ids[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(lAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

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
         /// Deletes purchase Id like DeletePurchase_Final, but with no first-step updates, no INI
         /// checks and no challan clearing. Reference rows of types P and PR are removed, but not
         /// TDS. Stock rows and stock references are always removed, then item stock and account
         /// balances are refreshed.
         /// </summary>
         public int DeletePurchase_ZENVATEC(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);

                MySqlCommand PMaster = new MySqlCommand("delete from purchase_master where IM_Id=" + Id, cn);
                PMaster.ExecuteNonQuery();

                MySqlCommand PTrans = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                PTrans.ExecuteNonQuery();

                // Only types P and PR are removed here, so TDS reference rows for this Id stay.
                MySqlCommand RefMatser = new MySqlCommand("Delete from reference where R_Type in ('P','PR') and R_Id = " + Id, cn);
                RefMatser.ExecuteNonQuery();

                //Account Deletion
                cn = objCmp.ConnectForReader(0);
                string Query = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P','PR')";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // Collected before the vouchers are deleted; starts with room for 10 account ids
                // and doubles whenever it fills.
                string[] Ids = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int iCnt = 0;
                while (dr.Read())
                {
                    long idss = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (iCnt == Ids.Length) Array.Resize(ref Ids, Ids.Length * 2);
                    Ids[iCnt] = idss.ToString();
                    iCnt++;
                }

                cn = objCmp.ConnectForReader(1);
                MySqlCommand VMAster = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = " + Id, cn);
                VMAster.ExecuteNonQuery();

                //Stock Deletion
                cn = objCmp.ConnectForReader(0);
                // Items are listed before the stock delete so that each can be recalculated once
                // the purchase rows are gone.
                string GrQuery = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('P','J','PR')  group by S_ItemId  ";

                MySqlDataAdapter da = new MySqlDataAdapter(GrQuery, cn);
                System.Data.DataTable dt = new System.Data.DataTable();
                da.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand PStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('P','J','PR')", cn);

                PStock.ExecuteNonQuery();

                MySqlCommand PStkRef;

                // Removed unconditionally here, whereas the other delete methods first check the
                // stock-reference setting.
                PStkRef = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('P')", cn);

                PStkRef.ExecuteNonQuery();

                // One stock recalculation per distinct item; it runs after both the stock rows and
                // the stock references are deleted.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long itemid = long.Parse(dt.Rows[i]["S_ItemId"].ToString());

                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(itemid, objCmp, oGlobal, ObjAmiDL);
                }

                //Account opening and closing updation.
                for (int i = 0; i < Ids.Length; i++)
                {
                    // Ids fill from index 0 with no gaps, so the loop ends at the first null after
                    // refreshing every account from the deleted vouchers.
                    if (Ids[i] != null)
                    {
                        long lAccId = long.Parse(Ids[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(lAccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                // Returns 0, the same value as the catch, so the result does not show whether
                // every step ran.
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
    }
}
