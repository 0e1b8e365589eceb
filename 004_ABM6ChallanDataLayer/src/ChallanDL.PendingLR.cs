/*
 * Reads and updates challan records in MySQL for invoicing and sticker printing. The invoice query
 * is built by appending one condition per filled-in filter field and fills a DataTable with
 * challans joined to their order details. Other methods check whether a challan is referenced by
 * invoice or purchase-challan transactions, rebuild the sticker-print list from summed challan
 * item quantities, set a flag column on a list of challans, and sum challan pieces for orders.
 * Every method connects through objCmp.ConnectForReader(0) into the shared cn field, and
 * comma-separated id lists become numbered parameters through AddInParameters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;
using System.Collections.Generic;
using Weldano;
using ABM6_Utilites.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Fills dt with challans matching the filter, each row carrying its order's rate, weight,
        /// package and total columns. The comma joins to three account_master aliases,
        /// account_detail and branch_master are inner joins, so a challan missing any of customer,
        /// second customer, haste, account detail or sales branch is left out. Errors are shown and
        /// logged, not thrown, so the caller gets whatever dt holds when the error happens.
        /// </summary>
        public void ReadAll_PendingOrderChallan_LR_ForInvoice(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter, Int64 EditId, String PendingInvoice)
        {
            try
            {

                // Replacing dt drops any rows or columns the caller's table already had.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string strsql;
                strsql = Environment.NewLine ?? "";
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();



                DateTime FromDate = ObjInvoiceFilter.FromDate;

                DateTime ToDate = ObjInvoiceFilter.ToDate;
                DateTime RFromDate = ObjInvoiceFilter.RFromDate;
                DateTime RToDate = ObjInvoiceFilter.RToDate;

                string ChallanFromDate = FromDate.ToString("yyyy-MM-dd");
                string ChallanToDate = ToDate.ToString("yyyy-MM-dd");
                string ChallanRFromDate = RFromDate.ToString("yyyy-MM-dd");
                string ChallanRToDate = RToDate.ToString("yyyy-MM-dd");
                strsql += " select * from ( " + Environment.NewLine;
                strsql += " select M.*,  " + Environment.NewLine;
                strsql += " A.Am_AccName CustName ,B.AM_AccName Cust2Name, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                strsql += " D.BM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                strsql += " from challan_master M , account_master A, account_master B, " + Environment.NewLine;
                strsql += " account_detail C,branch_master D,account_master E" + Environment.NewLine;
                strsql += " where  M.IM_CustId=A.AM_AccId  and M.IM_Cust2Id= B.Am_AccId  " + Environment.NewLine;
                strsql += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID  and M.IM_HasteId= E.Am_AccId " + Environment.NewLine;
                // A zero id means no filter on that column; set ids are written into the SQL text
                // as numbers.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strsql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.OrderId != 0)
                {
                    strsql += " and M.IM_OrderId =" + ObjInvoiceFilter.OrderId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strsql += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    strsql += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                }
                // Only the agent id is tested with > 0, so a negative agent id also adds no
                // condition.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strsql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                // Text filters are skipped when null or empty and otherwise bound as named
                // parameters.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strsql += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    strsql += " and M.IM_From = @From" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@From", ObjInvoiceFilter.From));
                }
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    strsql += " and M.IM_To = @To" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@To", ObjInvoiceFilter.To));
                }
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    strsql += " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@TruckType", ObjInvoiceFilter.TruckType));
                }
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    strsql += " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@Note1", ObjInvoiceFilter.Note1));
                }
                // Challans whose prefix or suffix is 'SR' are always excluded, whatever the filter
                // holds.
                strsql += " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;
                // InvoiceNo only decides whether the range is added; the bounds themselves come
                // from strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strsql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects challans whose LR number is a single space;
                    // any other value is a prefix match, so "AB" becomes "AB%".
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strsql += " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql += " and M.IM_LRNo like @LRNo" + Environment.NewLine;
                        sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }
                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    if (ObjInvoiceFilter.OrderNo == "null")
                    {
                        strsql += " and M.IM_OrderNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql += " and M.IM_OrderNo like @OrderNo" + Environment.NewLine;
                        // The order number is matched by its ending: "12" becomes "%12", which
                        // matches "A-12" and "112".
                        sqlParams.Add(new MySqlParameter("@OrderNo", "%" + ObjInvoiceFilter.OrderNo));
                    }
                }
                // -1 marks an unset bound; set bounds are inclusive, so AmountFrom 100 and
                // AmountTo 500 keep bills from 100 to 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strsql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strsql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strsql += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    sqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    // As with LR and order numbers, "null" picks rows whose account_detail city is
                    // a single space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strsql += " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql += " and C.AD_City = @City" + Environment.NewLine;
                        sqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    // The sales id is written as a quoted string and compared with the numeric
                    // column by MySQL's type conversion.
                    strsql += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                // "T" keeps cleared challans and "F" keeps the rest; an empty string or any other
                // value adds no cleared condition.
                if (PendingInvoice != "")
                {
                    if (PendingInvoice == "T")
                    {
                        strsql += " and ( M.IM_Cleared = 'T' ";
                        // With an EditId, challans linked to that invoice_transaction row are kept
                        // even when their cleared flag would drop them.
                        if (EditId > 0)
                        {
                            strsql += "  or M.IM_Id in (select IT_ChallanId from invoice_transaction where IT_Id = " + EditId + ") ";
                        }
                        strsql += " ) " + Environment.NewLine;
                    }
                    else if (PendingInvoice == "F")
                    {

                        // In MySQL a NULL IM_Cleared makes != 'T' unknown, so such challans are
                        // excluded here unless the EditId subquery brings them back.
                        strsql += " and ( M.IM_Cleared != 'T' ";

                        if (EditId > 0)
                        {
                            strsql += "  or M.IM_Id in (select IT_ChallanId from invoice_transaction where IT_Id = " + EditId + ") ";
                        }
                        strsql += " ) " + Environment.NewLine;
                    }
                }


                strsql += " Order by M.IM_OrderId,M.IM_OrderNo, date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                strsql += "  )  A " + Environment.NewLine;
                strsql += "  left join " + Environment.NewLine;
                // Derived table B renames order_master columns to OrderId, RateType, WeightType,
                // Packages, Weight, Rate and Total; the left join gives nulls in them for challans
                // with no matching order.
                strsql += "  (select IM_Id OrderId,IM_Note2 RateType,IM_Note3 WeightType ,IM_Pcs Packages,IM_Mtrs Weight,IM_Charges01Amt Rate, IM_BillAmt Total " + Environment.NewLine;
                strsql += "  from order_master  )" + Environment.NewLine;
                strsql += "  B on A.IM_OrderId = B.OrderId " + Environment.NewLine;
                MySqlDataAdapter adapter = new MySqlDataAdapter(strsql, cn);
                // Parameters exist only for clauses actually appended, so each placeholder in the
                // text has exactly one value.
                adapter.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
                adapter.Fill(dt);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns true when the challan id appears as IT_challanId in invoice_transaction, or
        /// failing that in purchasechallan_transaction; the second table is queried only when the
        /// first has no match. An error is shown, logged and reported as false.
        /// </summary>
        public Boolean Validate_challanDelete_LR(Int64 Id)
        {
            try
            {
                Boolean bRetResult = false;
                cn = objCmp.ConnectForReader(0);

                string strsql = "select count(*) from invoice_transaction where   IT_challanId = " + Id;
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                // count(*) always yields one row, so ExecuteScalar returns a number that is parsed
                // as int.
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt > 0)
                {
                    bRetResult = true;
                    return bRetResult;
                }

                strsql = "select count(*) from purchasechallan_transaction where   IT_challanId = " + Id;
                cmd = new MySqlCommand(strsql, cn);
                cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt > 0)
                {
                    bRetResult = true;
                    return bRetResult;
                }

                return bRetResult;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        /// <summary>
        /// Groups the given challan transactions by item and rate type, builds one z_labelprint per
        /// group, then replaces the stored sticker rows through Delete followed by
        /// Save_StickerPrint. Returns an empty string on success and on error.
        /// </summary>
        public string InsertRecordByChallan(string challanIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("", cn);
                string strsql = "select  sum(it_pcs) pcs,sum(It_mtrs) mtrs,IT_RateType,IM.IM_Extra5,it_itemid,IM.IM_ItemName,IM.IM_Extra5,IM_Srate1 ";
                strsql += "  from challan_transaction IT,items IM  ";
                // Ids are matched against IT_Id; a list "3,7" becomes IN
                // (@ChallanId0,@ChallanId1).
                strsql += " where IT_Id in ( " + AddInParameters(cmd1, "ChallanId", challanIds) + ") and IT.IT_ItemId = IM.IM_ItemId ";
                strsql += "  group by it_itemid,IT_RateType";
                cmd1.CommandText = strsql;
                var strItemNamelist = "";
                List<z_labelprint> oLableList = new List<z_labelprint>();
                using (MySqlDataReader dr = cmd1.ExecuteReader())
                while (dr.Read())
                {
                    z_labelprint oLable = new z_labelprint(objCmp, oGlobal);

                    // Rate type "P" uses the piece total, any other type the metre total;
                    // Convert.ToInt32 rounds halves to even, so 12.5 metres gives 12 and 13.5
                    // gives 14.
                    if (dr["IT_RateType"].ToString() == "P") oLable.MaxNo__L_MaxNo= Convert.ToInt32(dr["pcs"]);
                    else oLable.MaxNo__L_MaxNo = Convert.ToInt32(dr["mtrs"]);
                    oLable.ItemName__L_ItemName = dr["IM_ItemName"].ToString();
                    oLable.Extra3__L_Extra3 = dr["IM_Extra5"].ToString();
                    oLable.Rate__L_Rate = Convert.ToDouble(dr["IM_SRate1"].ToString());
                    // Each label is tagged with this machine's MacId from oGlobal.
                    oLable.MacId__L_MacId = oGlobal.MacId;


                    oLableList.Add(oLable);
                }
                    // The reader is disposed by this point, which MySQL needs because one
                    // connection allows only one open reader while Delete and Save_StickerPrint
                    // run.
                    z_labelprint oLableMst = new z_labelprint(objCmp, oGlobal);
                    oLableMst.Delete();
                    oLableMst.Save_StickerPrint(oLableList);
   

                return  strItemNamelist;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        /// <summary>
        /// Sets IM_ScommType to flag on every challan whose IM_Id is in the comma-separated list.
        /// There is no try/catch here, so database errors reach the caller.
        /// </summary>
        public void Update_IsActivechallanflag(string challanIds, string flag)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("", cn);
            string strsql;
            strsql = "update challan_master set IM_ScommType = @Flag ";
            strsql = strsql + " where IM_Id in ( " + AddInParameters(cmd, "ChallanId", challanIds) + ") ";
            cmd.CommandText = strsql;
            cmd.Parameters.AddWithValue("@Flag", flag);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Sums IT_Pcs over challan_transaction rows for the listed orders and the given item,
        /// leaving out rows whose IT_Id equals ChallanId.
        /// </summary>
        public double GetChallanQty(string orderid, string itemid, Int64 ChallanId)
        {
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("", cn);
            string strsql = "select sum(IT_Pcs) ChallanQty from challan_transaction   ";
            strsql +=    " where It_orderId in ( "+ AddInParameters(cmd, "OrderId", orderid) + ") and IT_ItemId = @ItemId and IT_Id != "+ ChallanId;
            cmd.CommandText = strsql;
            cmd.Parameters.AddWithValue("@ItemId", itemid);
            double ChallanQty = 0;
            using (MySqlDataReader dr = cmd.ExecuteReader())
            while (dr.Read())
            {
                // SUM over no rows returns NULL, read as DBNull whose text is empty, so the result
                // stays 0; for example, sums of 4 and 6 pieces on other challans give 10.
                if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "") ChallanQty = Convert.ToDouble(dr["ChallanQty"].ToString());
            }
            return ChallanQty;
        }
        /// <summary>
        /// Turns a comma-separated list into numbered parameters on cmd and returns their names
        /// joined by commas.
        /// </summary>
        private static string AddInParameters(MySqlCommand cmd, string prefix, string values)
        {
            List<string> names = new List<string>();
            // Empty entries are dropped and each value is trimmed, so "5, 9,," gives @OrderId0 =
            // "5" and @OrderId1 = "9" and returns "@OrderId0,@OrderId1"; null or empty input
            // returns "". Values are bound as strings.
            foreach (string value in (values ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Numbering by names.Count keeps names unique within one prefix, so the same
                // command can call this once per prefix.
                string name = "@" + prefix + names.Count;
                cmd.Parameters.AddWithValue(name, value.Trim());
                names.Add(name);
            }
            return string.Join(",", names);
        }
    }
}
