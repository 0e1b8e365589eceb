/*
 * Data-layer methods on LedgerDL that either save report invoice rows through ObjAmiDL or run
 * MySQL queries and turn the rows into StockMaster objects, Invoice objects or a single net
 * balance. The query methods open the shared cn field through objCmp.ConnectForReader, build the
 * SQL by concatenation with a mix of inline values and named parameters, and read every column
 * defensively so that NULL fields leave the target property untouched. Each method catches any
 * exception, shows it in a message box, writes it to oGlobal.objLog and then returns nothing, null
 * or 0, so callers must check for those results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Quote.Defination;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        #region ------ 'bankrecorpt' Methods -------
        /// <summary>
        /// Saves each report invoice row as a new record by handing it, as an AmiData, to
        /// ObjAmiDL.Save.
        /// </summary>
        public void Save_Bankreconcilation_RptInvoice(List<rpt_invoice> lstBankRecoList)
        {
            // The try wraps the whole loop, so the first failing Save stops the loop and the
            // remaining rows stay unsaved.
            try
            {
                for (int i = 0; i < lstBankRecoList.Count; i++)
                {
                    int ret = 0;
                    AmiData ami = new AmiData();
                    // SaveFlag is set both before and after the assignment, so the value passed to
                    // Save carries "New" whether or not the assignment yields the same object.
                    lstBankRecoList[i].SaveFlag = "New";
                    ami = lstBankRecoList[i];
                    ami.SaveFlag = "New";
                    ret = ObjAmiDL.Save(ami);
                }
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <type> ~ <method>() : <message> Source :
                // <source>"; every method in this class uses the same pattern.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Builds one stock-movement row set per item for the current year: inward ('+') and
        /// outward ('-') quantities, summed per item, roll number and sales account, placed side by
        /// side. On error it returns null.
        /// </summary>
        public List<StockMaster> ReadAll_StockSummary(int ItemId, string Flag, long GrpNo, string CompanyId, string RollNo, DateTime dtF, DateTime dtT, string Category, string QtyFlag, string SalesReturnFlag)
        {
            try
            {
               cn = objCmp.ConnectForReader(0);
               List<StockMaster> lstStockMaster = new List<StockMaster>();
               string Query = "";
               string sDtF = dtF.ToString("yyyy-MM-dd");
               string sDtT = dtT.ToString("yyyy-MM-dd");
               List<long> lstCompanyId = new List<long>();
               string CompanyIdParams = "";
               // CompanyId is a comma-separated list; quotes and spaces are stripped from each
               // entry, e.g. "'12', 15" gives ids 12 and 15 and the placeholder text
               // "@CompanyId0,@CompanyId1". An entry that is empty or not numeric throws here, so
               // the method returns null.
               if (CompanyId != "")
               {
                   foreach (string sId in CompanyId.Split(','))
                   {
                       lstCompanyId.Add(Convert.ToInt64(sId.Trim().Trim('\'', '"').Trim()));
                   }
                   // Each placeholder name is built from its list index, which is how the loop
                   // after the query binds the values in the same order.
                   CompanyIdParams = string.Join(",", lstCompanyId.Select((id, idx) => "@CompanyId" + idx));
               }
               // The driving table is every item with IM_FLAG 'I' that is not marked deleted; the
               // stock union is left-joined to it, so items with no movement still produce a row.
               Query = " SELECT * FROM (select IM_ItemID,IM_ItemName ItemName,IM_Opening from items WHERE IM_FLAG ='I' AND IM_DeleteFlag != 'T' )I ";
               Query += " LEFT JOIN";                                           
               // First union branch: '+' rows form the driving side and carry all the optional
               // filters, and the matching '-' totals are joined beside them.
               Query += " (  (select * from  ";                              
               Query += " (select S.S_Vouchertype PType,S.S_ItemID PItemId,I.IM_Itemname PItemName,S.S_Salesaccid PSalesAccId,AM.AM_AccName Company,";
               Query += " SUM(S.S_QTY) PurQty,S.S_QtySign PQtySign,S.S_RollNo PRollNo,S.S_Cleared,S.S_Category";
               Query += " from stock_master S,items I,account_master AM";
               Query += " where S.S_Itemid = I.IM_ItemId and S.S_SalesAccid = AM.AM_AccId and S.S_QtySign ='+'  ";
               Query += " AND   S.S_Year = '" + objCmp.CurrentYear + "'   ";
               // SalesReturnFlag "F" excludes 'SR' vouchers; any other value, including "", keeps
               // only 'SR' vouchers.
               if (SalesReturnFlag == "F")
               {
                   Query += " and S_vouchertype != 'SR' ";
               }
               else
               {
                   Query += " and S_vouchertype = 'SR' ";
               }
               if (CompanyId != "")
               {
                   Query += " and S.S_SalesAccId in( " + CompanyIdParams + ") ";
               }
               if (RollNo != "")
               {
                   Query += "  AND S.S_RollNo= @RollNo ";
               }
               // BETWEEN on date() is inclusive on both ends, and the bounds are the yyyy-MM-dd
               // strings built above, so time parts of S_Date are ignored.
               Query += " and  date(S.S_Date) BETWEEN     (@DateFrom) AND  ( @DateTo) ";
               if (ItemId > 0)
               {
                   Query += "  AND S.S_ItemID= " + ItemId + " ";
               }
              if (Category != "")
              {
                  Query += "And S.S_Category = @Category";
              }

              // An empty QtyFlag adds no cleared filter; "T" keeps cleared rows and any other
              // non-empty value keeps S_Cleared = 'F'.
              if (QtyFlag != "")
              {
                  if (QtyFlag == "T")
                  {
                      Query += " AND S.S_Cleared = 'T' ";
                  }
                  else
                  {
                      Query += " AND S.S_Cleared = 'F' ";
                  }
              }


                // The group key item, roll, account is the same key the join below matches on, so
                // each '+' group meets at most one '-' group for a given voucher type.
                Query += " GROUP BY  S.S_ITEMID,S.S_RollNo,S.S_SalesAccid )A";
               Query += " left JOIN";

               Query += " (select S.S_Vouchertype SType,S.S_ItemID SItemId,I.IM_Itemname SItemName, S.S_Salesaccid SSalesAccId,AM.AM_AccName Company1, ";
               Query += " SUM(S.S_QTY) InvQty,S.S_QtySign SQtySign,S.S_RollNo";
               Query += " from stock_master S,items I,account_master AM";
               // The joined side is filtered by sign, voucher type, year and date. Item, roll
               // and account are matched in the join.
               Query += " where S.S_Itemid = I.IM_ItemId and S.S_SalesAccid = AM.AM_AccId and S.S_QtySign ='-' ";
               if (SalesReturnFlag == "F")
               {
                   Query += " and S_vouchertype != 'SR' ";
               }
               else
               {
                   Query += " and S_vouchertype = 'SR' ";
               }
               Query += " AND   S.S_Year = '" + objCmp.CurrentYear + "'   ";
               Query += " and  date(S.S_Date) BETWEEN     (@DateFrom) AND  ( @DateTo) ";
               Query += " GROUP BY S.S_ITEMID,S.S_RollNo,S.S_SalesAccid )B ";
               // Halves are matched on item, voucher type, roll and account.
               Query += " ON A.PItemId = B.SItemId AND A.PType = B.SType AND A.PRollNo = B.S_RollNo AND A.PSalesAccId = B.SSalesAccId)";
               // Second union branch reverses the roles: '-' rows carry the filters and '+' totals
               // are joined beside them. UNION takes column names from the first branch, so in
               // these rows PQtySign is '-', PurQty holds the outward total and InvQty the inward
               // total.
               Query += " UNION ";
               Query += " (select * from ";
               Query += " (select S.S_Vouchertype PType,S.S_ItemID PItemId,I.IM_Itemname,S.S_Salesaccid,AM.AM_AccName Company,";
               Query += " SUM(S.S_QTY) PurQty,S.S_QtySign,S.S_RollNo,S.S_Cleared,S.S_Category";
               Query += " from stock_master S,items I,account_master AM";
               Query += " where S.S_Itemid = I.IM_ItemId and S.S_SalesAccid = AM.AM_AccId and S.S_QtySign ='-' ";
               if (SalesReturnFlag == "F")
               {
                   Query += " and S_vouchertype != 'SR' ";
               }
               else
               {
                   Query += " and S_vouchertype = 'SR' ";
               }
               Query += " AND   S_Year = '" + objCmp.CurrentYear + "'   ";
               if (CompanyId != "")
               {
                   Query += " and S_SalesAccId in( " + CompanyIdParams + ") ";
               }
               if (RollNo != "")
               {
                   Query += "  AND S_RollNo= @RollNo ";
               }
               Query += " and  date(S_Date) BETWEEN   (@DateFrom) AND  ( @DateTo) ";
               if (ItemId > 0)
               {
                   Query += "  AND S_ItemID= " + ItemId + " ";
               }
               if (Category != "")
               {
                   Query += "And S.S_Category = @Category";
               }
               if (QtyFlag != "")
               {
                   if (QtyFlag == "T")
                   {
                       Query += " AND S.S_Cleared = 'T' ";
                   }
                   else
                   {
                       Query += " AND S.S_Cleared = 'F' ";
                   }
               }


               // The inner groups use the same item, roll, account key as the first branch so the
               // two branches line up column for column.
               Query += " GROUP BY S.S_ItemID,S.S_RollNo,S.S_SalesAccid ORDER BY S.S_Itemid )A";
               Query += " left JOIN ";
               Query += " (select S.S_Vouchertype SType,S.S_ItemID SItemId,I.IM_Itemname,S.S_Salesaccid,AM.AM_AccName Company,";
               Query += " SUM(S.S_QTY) InvQty,S.S_QtySign,S.S_RollNo ";
               Query += " from stock_master S,items I,account_master AM";
               Query += " where S.S_Itemid = I.IM_ItemId and S.S_SalesAccid = AM.AM_AccId and S.S_QtySign ='+' ";
               if (SalesReturnFlag == "F")
               {
                   Query += " and S_vouchertype != 'SR' ";
               }
               else
               {
                   Query += " and S_vouchertype = 'SR' ";
               }

               Query += " AND   S.S_Year = '" + objCmp.CurrentYear + "'   ";
               Query += " and  date(S.S_Date) BETWEEN     (@DateFrom) AND  ( @DateTo) ";
               Query += " GROUP BY S.S_ItemID,S.S_RollNo,S.S_SalesAccid  ORDER BY S.S_Itemid  )B ";
               // Both branches yield 18 columns in the same order; UNION matches them by position,
               // not by name.
               Query += " ON A.PItemId = B.SItemId AND A.PType = B.SType AND A.S_RollNo = B.S_RollNo AND A.S_Salesaccid = B.S_Salesaccid) order by PItemName,PRollNo,PQtySign)U";
                // Rows are sorted by item name, then roll, then sign, so a '+' row for an item and
                // roll comes before its '-' row.
                Query += "  ON  I.IM_ItemId=  U.PItemId Order By  I.ItemName,U.PRollNo,U.PQtySign";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                // RollNo and Category are bound even when their filter was not appended; an unused
                // parameter does not affect the query.
                cmd.Parameters.AddWithValue("@RollNo", RollNo);
                cmd.Parameters.AddWithValue("@Category", Category);
                cmd.Parameters.AddWithValue("@DateFrom", sDtF);
                cmd.Parameters.AddWithValue("@DateTo", sDtT);
                // Binds each parsed company id to the @CompanyId<index> placeholder built earlier;
                // with an empty CompanyId the list is empty and nothing is bound.
                for (int c = 0; c < lstCompanyId.Count; c++)
                {
                    cmd.Parameters.AddWithValue("@CompanyId" + c, lstCompanyId[c]);
                }
                MySqlDataReader dr = cmd.ExecuteReader();
                // One StockMaster per result row; an item without movement yields an object with
                // only item id, name and opening set.
                while (dr.Read())
                {
                    StockMaster objStockS = new StockMaster(objCmp, oGlobal);
                    // A NULL column comes back as DBNull, whose ToString() is "", so the
                    // empty-string test is what skips NULLs here.
                    if (dr["IM_ItemId"] != null && dr["IM_ItemId"].ToString() != "")
                    {
                        objStockS.ItemId__S_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    }
                    if (dr["ItemName"] != null && dr["ItemName"].ToString() != "")
                    {
                        objStockS.ItemName = dr["ItemName"].ToString();
                    }
                    if (dr["PSalesAccId"] != null && dr["PSalesAccId"].ToString() != "")
                    {
                        objStockS.SalesAccId__S_SalesAccId = Convert.ToInt32(dr["PSalesAccId"].ToString());
                    }
                    if (dr["Company"] != null && dr["Company"].ToString() != "")
                    {
                        objStockS.SalesAccName = dr["Company"].ToString();
                    }
                    if (dr["PRollNo"] != null && dr["PRollNo"].ToString() != "")
                    {
                        objStockS.RollNo__S_RollNo = dr["PRollNo"].ToString();
                    }
                  
                    // PQtySign tells which branch a row came from: '+' means InQty is the inward
                    // total, '-' means InQty is the outward total.
                    if (dr["PQtySign"] != null && dr["PQtySign"].ToString() != "")
                    {
                        objStockS.QtySign__S_QtySign = Convert.ToChar(dr["PQtySign"].ToString());
                    }
                    if (dr["PurQty"] != null && dr["PurQty"].ToString() != "")
                    {
                        // PurQty is the driving side's total and InvQty the joined side's total;
                        // InvQty is NULL and skipped when no opposite-sign group matched.
                        objStockS.InQty = Convert.ToDouble(dr["PurQty"].ToString());
                    }
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                    {
                        objStockS.OutQty = Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    if (dr["PType"] != null && dr["PType"].ToString() != "")
                    {
                        objStockS.VoucherType__S_VoucherType = dr["PType"].ToString();
                    }
                    if (dr["SType"] != null && dr["SType"].ToString() != "")
                    {
                        objStockS.VchFlag__S_VchFlag = dr["SType"].ToString();
                    }
                    if (dr["S_Cleared"] != null && dr["S_Cleared"].ToString() != "")
                    {
                        objStockS.Cleared__S_Cleared = dr["S_Cleared"].ToString();
                    }
                    if (dr["S_Category"] != null && dr["S_Category"].ToString() != "")
                    {
                        objStockS.Category__S_Category = dr["S_Category"].ToString();
                    }
                    if (dr["IM_Opening"] != null && dr["IM_Opening"].ToString() != "")
                    {
                        objStockS.Opening = Convert.ToDouble(dr["IM_Opening"].ToString());
                    }
                    lstStockMaster.Add(objStockS);
                }
                    dr.Close();
                // The reader is closed before returning; the cn connection stays open in the
                // field.
                return lstStockMaster;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null rather than an empty list when the query or the parsing fails.
                return null;
            }
        }

        /// <summary>
        /// Nets the current-year voucher amounts of one account by sign and returns the size of the
        /// difference, with VSign set to the side that is larger.
        /// </summary>
        public double Check_ProfitandLossEntry(long PlAccId, ref string VSign, string CurrentYear)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string Qry = "";
                // One row per distinct V_Sign comes back; PlAccId is placed inline in quotes while
                // the year is a parameter.
                Qry = "select sum(V_Amt) Amount,V_Sign from vouchers where v_accid='" + PlAccId + "' and v_year = @CurrentYear group by V_Sign";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                double dDebit = 0;
                double dCredit = 0;
                double dBal = 0;
                // With no rows the loop never runs, so the result is 0 with VSign "C".
                VSign = "C";

                while (dr.Read())
                {
                    // A row whose V_Sign is NULL keeps the sign from the previous row, or "C" for
                    // the first row.
                    if (dr["V_Sign"] != null && dr["V_Sign"].ToString() != "")
                    {
                        VSign = dr["V_Sign"].ToString();
                    }
                    // 'D' totals go into dCredit and every other sign's total into dDebit; each
                    // row assigns rather than adds, so a later group with a non-'D' sign replaces
                    // an earlier one.
                    if (VSign == "D")
                    {
                        if (dr["Amount"] != null && dr["Amount"].ToString() != "")
                        {
                            dCredit = Convert.ToDouble(dr["Amount"].ToString());
                        }
                    }
                    else
                    {
                        if (dr["Amount"] != null && dr["Amount"].ToString() != "")
                        {
                            dDebit = Convert.ToDouble(dr["Amount"].ToString());
                        }
                    }
                }
                dr.Close();
                // Example: 'C' total 500 and 'D' total 800 give 500 - 800 = -300, so VSign becomes
                // "D" and 300 is returned; equal totals return 0 with "C".
                dBal = dDebit - dCredit;
                VSign = "C";
                if (dBal < 0)
                {
                    VSign = "D";
                    dBal = dBal * -1;
                }
                return dBal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the caller gets 0, and VSign may still hold "C" or whatever the loop
                // last set.
                return 0;
            }
        }

        /// <summary>
        /// Per supplier party, lists the invoiced total in the date range with the payment and 'PR'
        /// voucher totals for the same range, all for the current year.
        /// </summary>
        public List<Invoice> ReadAllLeder_Agency_Supp(long FilterId, string FromDate, string ToDate, string CityName)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                List<Invoice> lstInvoice = new List<Invoice>();
                string Qry = "";

                // FromDate and ToDate are compared with date() in SQL, so they need a form MySQL
                // reads as a date, such as yyyy-MM-dd.
                Qry = " select * from  ";
                Qry += "  (select sum(IM_BillAmt) BillAmt,AM.AM_AccName AccName,AM.AM_Opening,AM.AM_AccId,IM.* ,AD.AD_city City";
                Qry += " from invoice_master IM , account_master AM , account_detail AD ";
                Qry += "  where   date(IM.IM_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                // Invoices with prefix 'SR' are left out of BillAmt, and only parties with at
                // least one matching invoice appear, since this subquery drives the joins.
                Qry += "  and   IM.IM_Year = '" + objCmp.CurrentYear + "' and IM_Prefix != 'SR' ";
                Qry += " and IM.IM_SPartyId = AM.AM_AccId  and AM.AM_AccId = AD.AD_AccId";
                // FilterId 0 or below means all suppliers; a positive id is appended inline and
                // restricts the list to that party.
                if (FilterId > 0)
                {
                    Qry += " and  IM.IM_SPartyId = " + FilterId;
                }
                if (CityName != "")
                {
                    Qry += "  and AD.AD_City = @CityName  ";
                }
                Qry += "    group by IM.IM_SPartyId ";
                Qry += " order by AccName) A ";

                // Payments are vouchers of entry type 'PYMT' summed per account; a party with none
                // gets NULL RcvdAmt and ReceivedAmount stays at its default.
                Qry += " left join";
                Qry += " (select sum(V_Amt) RcvdAmt,V_AccId,V_EntryType from vouchers  ";
                Qry += " where    date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                Qry += "and   V_Year = '" + objCmp.CurrentYear + "' ";
                Qry += " and  V_EntryType = 'PYMT'  ";
                Qry += "   group by v_AccId,V_EntryType)  B on ";
                Qry += " A.IM_SPartyId = B.V_AccId ";

                // 'PR' vouchers are summed the same way into SRAmt and matched on the same party
                // id.
                Qry += " left join (select sum(V_Amt) SRAmt,V_AccId,V_EntryType from vouchers    ";
                Qry += " where    date(V_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                Qry += "and   V_Year = '" + objCmp.CurrentYear + "' ";
                Qry += "and  V_EntryType = 'PR'";
                Qry += "   group by v_AccId,V_EntryType)  C on ";
                Qry += " A.IM_SPartyId = C.V_AccId ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                // CityName is bound even when empty, in which case no city filter was appended.
                cmd.Parameters.AddWithValue("@CityName", CityName);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Invoice objInvoice = new Invoice();
                    if (dr["AccName"] != null && dr["AccName"].ToString() != "")
                    {
                        objInvoice.SuppName = dr["AccName"].ToString();
                    }
                    if (dr["BillAmt"] != null && dr["BillAmt"].ToString() != "")
                    {
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["BillAmt"].ToString());
                    }
                    if (dr["AM_Opening"] != null && dr["AM_Opening"].ToString() != "")
                    {
                        // The account's opening balance is carried in Chrg1Amt__IM_Chrg1Amt, so
                        // callers read the opening from that property.
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["AM_Opening"].ToString());
                    }
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        objInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        objInvoice.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }
                   
                    // City is read without the empty check; a NULL city gives "".
                    objInvoice.City = dr["City"].ToString();
                    lstInvoice.Add(objInvoice);
                }
                dr.Close();
                return lstInvoice;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null rather than an empty list on any failure.
                return null;
            }
        }

        /// <summary>
        /// Same report as the supplier version but keyed on the customer party, with receipts and
        /// returns taken from the reference table instead of vouchers.
        /// </summary>
        public List<Invoice> ReadAllLeder_Agency_Cust(long FilterId, string FromDate, string ToDate, string CityName)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                List<Invoice> lstInvoice = new List<Invoice>();
                string Qry = "";

                Qry = " select * from  ";
                Qry += "  (select sum(IM_BillAmt) BillAmt,AM.AM_AccName AccName,AM.AM_Opening,AM.AM_AccId,IM.* ,AD.AD_city City";
                Qry += " from invoice_master IM , account_master AM , account_detail AD ";
                Qry += "  where   date(IM.IM_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                Qry += "  and   IM.IM_Year = '" + objCmp.CurrentYear + "' and IM_Prefix != 'SR' ";
                // The party join uses IM_CPartyId, so the grouping, the filter and both outer
                // joins below key on the customer.
                Qry += " and IM.IM_CPartyId = AM.AM_AccId  and AM.AM_AccId = AD.AD_AccId";
                if (FilterId > 0)
                {
                    Qry += " and  IM.IM_CPartyId = " + FilterId;
                }
                if (CityName != "")
                {
                    Qry += "  and AD.AD_City = @CityName  ";
                }
                Qry += "    group by IM.IM_CPartyId ";
                Qry += " order by AccName) A ";

                // Receipts are reference rows of type 'RCPT' summed per account in the same date
                // range and year.
                Qry += " left join (select sum(R_Amt) RcvdAmt,R_AccId,R_Type from reference  ";
                Qry += " where   date(R_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                Qry += "and   R_Year = '" + objCmp.CurrentYear + "' ";
                Qry += " and  R_Type = 'RCPT'  ";
                Qry += "   group by R_AccId,R_Type)  B on ";
                Qry += " A.IM_CPartyId = B.R_AccId ";

                // Returns are reference rows of type 'SR' summed per account; parties without any
                // keep the default SRAmt.
                Qry += " left join (select sum(R_Amt) SrAmt,R_AccId,R_Type from reference  ";
                Qry += " where   date(R_Date) BETWEEN   (@FromDate) AND  ( @ToDate) ";
                Qry += "and   R_Year = '" + objCmp.CurrentYear + "' ";
                Qry += " and  R_Type = 'SR'  ";
                Qry += "   group by R_AccId,R_Type)  C on ";
                Qry += " A.IM_CPartyId = C.R_AccId ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@FromDate", FromDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                cmd.Parameters.AddWithValue("@CityName", CityName);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Invoice objInvoice = new Invoice();
                    if (dr["AccName"] != null && dr["AccName"].ToString() != "")
                    {
                        objInvoice.SuppName = dr["AccName"].ToString();
                    }
                    if (dr["BillAmt"] != null && dr["BillAmt"].ToString() != "")
                    {
                        objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["BillAmt"].ToString());
                    }
                    if (dr["AM_Opening"] != null && dr["AM_Opening"].ToString() != "")
                    {
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["AM_Opening"].ToString());
                    }
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        objInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        objInvoice.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }                 
                    // Each grouped customer row becomes one Invoice, in account-name order from
                    // the inner subquery.
                    objInvoice.City = dr["City"].ToString();
                    lstInvoice.Add(objInvoice);
                }
                dr.Close();
                return lstInvoice;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the other readers, failure yields null after the message box and log
                // entry.
                return null;
            }
        }
    }
}
