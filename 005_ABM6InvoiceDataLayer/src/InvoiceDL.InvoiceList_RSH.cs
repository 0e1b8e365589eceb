/*
 * Reads invoice-related data from a MySQL database: piece counts per bale, challan header and line
 * rows for building an invoice from challans, and a filtered invoice list with outstanding
 * amounts. Each public method gets a reader connection from objCmp.ConnectForReader and stores it
 * in the shared cn field. It then builds a SQL string and either copies one row into ref doubles
 * or fills a new DataTable returned by ref. The two challan readers use AddInParameters to turn a
 * comma-separated id list into named parameters for an IN clause. Only the invoice list catches
 * exceptions; it shows them in a message box and writes them to the exception log.
 */
using System;
using System.Linq;
using LorraTor;
using System.Data.SqlClient;
using System.Data;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns, through the ref arguments, the piece count on the purchase row for this item
        /// and bale, and how many pieces have since gone out on invoices and challans combined. The
        /// purchase row A is left-joined to sums from invoice_transaction and challan_transaction,
        /// so RcvdPcs is zero when neither has rows. For example, 100 purchased, 30 invoiced and no
        /// challans gives TotalPcs 100 and RcvdPcs 30.
        /// </summary>
        public void Read_QtyPerBale(Int64 ItemId, string BaleNo, ref Double TotalPcs, ref Double RcvdPcs)
        {

            cn = objCmp.ConnectForReader(0);
            // Both outputs are reset first, so a bale with no purchase row returns 0 and 0 instead
            // of the caller's earlier values.
            TotalPcs = 0;
            RcvdPcs = 0;
            string str = " select A.IT_Pcs TotalPcs,(ifnull(B.InvPcs,0)+ifnull(C.ChnPcs,0))RcvdPcs  from  ";
            // All three subqueries refer to the same @BaleNo parameter, so the single AddWithValue
            // below covers every use.
            str = str + "  (select IT_Pcs,IT_ItemId,IT_Remark1 from purchase_transaction where IT_ItemId = " + ItemId + " and IT_Remark1 = @BaleNo )A ";
            str = str + "  left join ";
            str = str + "  (select SUM(IT_Pcs) InvPcs,IT_ItemId,IT_Remark1 from invoice_transaction where IT_ItemId = " + ItemId + "  and IT_Remark1 = @BaleNo GROUP BY IT_ItemId,IT_Remark1)B  ";
            str = str + "  ON A.IT_ItemId = B.IT_ItemId AND A.IT_Remark1 = B.IT_Remark1 ";
            str = str + "   left join ";
            str = str + "  (select SUM(IT_Pcs) ChnPcs,IT_ItemId,IT_Remark1 from challan_transaction where IT_ItemId = " + ItemId + "  and IT_Remark1 = @BaleNo GROUP BY IT_ItemId,IT_Remark1)C  ";
            str = str + "  ON A.IT_ItemId = C.IT_ItemId AND A.IT_Remark1 = C.IT_Remark1 ";
            MySqlCommand cmd = new MySqlCommand(str, cn);
            // A null bale number is sent as an empty string, so it matches only rows whose
            // IT_Remark1 is empty.
            cmd.Parameters.AddWithValue("@BaleNo", BaleNo ?? "");

            MySqlDataReader reader = cmd.ExecuteReader();
            // If several purchase rows match the item and bale, each row overwrites the outputs
            // and the last row read wins. The joined sums are the same on every such row.
            while (reader.Read())
            {
                // A database NULL arrives as DBNull, whose ToString is empty, so this check leaves
                // the output at zero for a NULL column.
                if ((reader["TotalPcs"] != null) && (reader["TotalPcs"].ToString() != ""))
                {
                    TotalPcs = Convert.ToDouble(reader["TotalPcs"].ToString());
                }
                if ((reader["RcvdPcs"] != null) && (reader["RcvdPcs"].ToString() != ""))
                {
                    RcvdPcs = Convert.ToDouble(reader["RcvdPcs"].ToString());
                }

            }


        }
        /// <summary>
        /// Gives the same outputs as Read_QtyPerBale, but limited to one customer. TotalPcs is the
        /// piece count on that customer's invoice line (master prefix 'I') for the item and bale.
        /// RcvdPcs is the sum of pieces on that customer's 'SR' documents for the same item and
        /// bale, or zero when there are none.
        /// </summary>
        public void ReadSR_QtyPerBale(Int64 ItemId,long CustId, string BaleNo, ref Double TotalPcs, ref Double RcvdPcs)
        {

            cn = objCmp.ConnectForReader(0);
            TotalPcs = 0;
            RcvdPcs = 0;
            string str = " select A.IT_Pcs TotalPcs,(ifnull(B.InvPcs,0))RcvdPcs  from  ";
            str = str + "  (select IT_Pcs,IT_ItemId,IT_Remark1 from invoice_transaction IT,invoice_master IM ";
            // Transaction rows link to their master through IT_Id = IM_Id, and the prefix filter
            // separates the 'I' side from the 'SR' side of the same two tables.
            str = str + " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'I' and  IT_ItemId = " + ItemId + " and IM.IM_CustId = " + CustId + " and IT_Remark1 = @BaleNo )A ";
            str = str + "  left join ";
            str = str + "  (select SUM(IT_Pcs) InvPcs,IT_ItemId,IT_Remark1 from invoice_transaction IT,invoice_master IM ";
            str = str + "  where  IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'SR' and IT_ItemId = " + ItemId + " and IM_CustId = " + CustId + " ";
            str = str + "  and IT_Remark1 = @BaleNo GROUP BY IT_ItemId,IT_Remark1)B  ";
            str = str + "  ON A.IT_ItemId = B.IT_ItemId AND A.IT_Remark1 = B.IT_Remark1 ";
            MySqlCommand cmd = new MySqlCommand(str, cn);
            cmd.Parameters.AddWithValue("@BaleNo", BaleNo ?? "");

            MySqlDataReader reader = cmd.ExecuteReader();
            // As in Read_QtyPerBale, several matching invoice lines overwrite each other, which
            // leaves the last row's count.
            while (reader.Read())
            {
                if ((reader["TotalPcs"] != null) && (reader["TotalPcs"].ToString() != ""))
                {
                    TotalPcs = Convert.ToDouble(reader["TotalPcs"].ToString());
                }
                if ((reader["RcvdPcs"] != null) && (reader["RcvdPcs"].ToString() != ""))
                {
                    RcvdPcs = Convert.ToDouble(reader["RcvdPcs"].ToString());
                }

            }

        }

        /// <summary>
        /// Fills dt with a summary of the selected challans. GROUP_CONCAT merges the distinct
        /// challan, bale, lot, job, report and LR numbers, and joins to account_master and items
        /// add the customer name and quality. There is no GROUP BY, so the aggregates fold all
        /// matching challans into one row, and plain columns such as IM_Date take their value from
        /// one of those challans. ChallanId is a comma-separated list of challan master ids.
        /// </summary>
        public void Read_DirectChallanToInvoiceRSH(string ChallanId, ref DataTable dt)
        {
            cn = objCmp.ConnectForReader(0);
            string str = "  select Group_concat(distinct(IM_InvOiceNo))ChallanNo,IM_Date,Group_concat(distinct(IM_BaleNo)) BaleNo, ";
            str = str + " Group_concat(distinct(IM_CustRefNo)) LotNo, ";
            str = str + "Group_concat(distinct(IM_OtherRef)) JobNo, ";
            str = str + "Group_concat(distinct(IM_ChallanNo)) ReportNo, ";
            str = str + "Group_concat(distinct(IM_LrNo))LrNo,IM_LRDate, ";
            str = str + "  I.IM_ItemName Quality ,IM_DeliveryAt,IM_Transport , ";
            str = str + " AM.AM_AccName CustName ,CM.IM_CustId,CM.IM_HasteId,CM.IM_SalesAccId,CM.IM_Note2,CM.IM_Note3 ";
            str = str + "  from challan_master CM , account_master AM  ,items I where CM.IM_CustId = AM.AM_AccId AND CM.IM_HasteId = I.IM_ItemId";
            // The command is created before the SQL is complete because AddInParameters must
            // attach its parameters to this same command object.
            MySqlCommand cmd = new MySqlCommand();
            // An id list with no usable entries gives IN (NULL), which matches no challan.
            str = str + " AND CM.IM_ID IN (" + AddInParameters(cmd, "@ChallanId", ChallanId) + ") ";
            cmd.CommandText = str;
            cmd.Connection = cn;
            MySqlDataAdapter adap = new MySqlDataAdapter(cmd);
            // A new DataTable replaces whatever table the caller passed in.
            dt = new DataTable();
            adap.Fill(dt);
        }

        private static string AddInParameters(MySqlCommand cmd, string prefix, string values)
        {
            var names = new System.Collections.Generic.List<string>();
            foreach (string part in (values ?? "").Split(','))
            {
                // Trimming spaces, then single quotes, then spaces again also cleans quoted
                // entries with inner padding: ' 15 ' becomes 15.
                string v = part.Trim().Trim('\'').Trim();
                if (v == "") continue;
                // Numbering by names.Count keeps the parameter names consecutive and unique within
                // one call, even when blank entries are skipped.
                string name = prefix + names.Count;
                cmd.Parameters.AddWithValue(name, v);
                names.Add(name);
            }
            return names.Count == 0 ? "NULL" : string.Join(",", names);
        }

        /// <summary>
        /// Fills dt with the line items of the selected challans, matched on CT.IT_ID and sorted by
        /// item name. Each line is joined to its item, to the item's group (a second alias of items
        /// through IM_GrpNo) and to its HSN code. Because these are inner joins, lines whose item
        /// has no group or HSN row are left out. ChallanId uses the same comma-separated format as
        /// in Read_DirectChallanToInvoiceRSH.
        /// </summary>
        public void Read_DirectChallanToinvoice_transaction_RSH(string ChallanId, ref DataTable dt)
        {
            cn = objCmp.ConnectForReader(0);
            string str = "  select  ";
            str = str + "CT.IT_ID,CT.IT_ItemId,I.IM_ItemName ItemName,G.IM_ItemId GrpId,G.IM_ItemName GrpName , HM.HM_HSNCode HSNCode,I.IM_HSNId ,";
            str = str + "IT_Desc1,IT_Pcs,IT_Mtrs,IT_Rate,IT_StockQty ";
            str = str + "from challan_transaction CT,items I,items G,g_hsn_master HM ";
            str = str + "WHERE CT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId and I.IM_HSNId = HM.HM_Id  ";
            MySqlCommand cmd = new MySqlCommand();
            str = str + " AND CT.IT_ID IN (" + AddInParameters(cmd, "@ChallanId", ChallanId) + ") ORDER BY  I.IM_ItemName";
            cmd.CommandText = str;
            cmd.Connection = cn;
            MySqlDataAdapter adap = new MySqlDataAdapter(cmd);
            dt = new DataTable();
            adap.Fill(dt);
        }

        /// <summary>
        /// Builds and runs the invoice register query from the filter. Inner query A selects
        /// invoice masters with customer, agent, city, sales account and quality, totals metres per
        /// invoice and applies the filter conditions. Per-invoice received amounts (b) and SR
        /// amounts (C) from the reference table are left-joined, and PendAmt is the bill amount
        /// minus the received amount. A bill type can add an outer WHERE on the pending amount.
        /// Errors are shown and logged, not thrown.
        /// </summary>
        public void ReadAll_InvoiceList_RSH(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "";
                MySqlCommand cmd = new MySqlCommand();
                // The dates are formatted as yyyy-MM-dd so they compare correctly as MySQL date
                // literals against date(M.IM_Date).
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                str = " select *, (A.IM_BillAmt -IFNULL(B.RcvdAmt,0)) PendAmt from ";
                // Grouping is by IT_Id alone, so IT_Rate and the other non-grouped columns come
                // from one transaction row of each invoice.
                str = str + " ( select M.*,sum(IT_Mtrs) Mtrs,IT_Rate Rate, IT_Id ";
                str = str + " , A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                str = str + " ,E.IM_ItemName Quality ";
                str = str + "  from invoice_master M , account_master A, account_master B";
                str = str + ",account_detail C,account_master D,items E,invoice_transaction TB ";
                str = str + " where  M.IM_CustId=A.AM_AccId ";
                str = str + " and M.IM_AgentId= B.Am_AccId ";
                str = str + " and TB.IT_Id = M.IM_Id ";
                str = str + " and M.IM_CustId = C.AD_AccId ";
                str = str + " and M.IM_SalesAccId = D.AM_AccID ";
                str = str + " and E.IM_ItemId = M.IM_HasteId";

                if (ObjInvoiceFilter.LastYearFlag != null)
                {

                    // With flag T, the date range is OR-ed with a month range, so an invoice from
                    // any year qualifies if its month falls inside the range. For example, April
                    // to June keeps months 4 to 6 of every year. AmiMonthId 0 uses months 1 to 12,
                    // which lets every dated invoice through.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        str = str + " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            str = str + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            str = str + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // IM_Year is restricted only when the requested range lies wholly inside
                        // the company's current period. A range that reaches outside that period
                        // searches all years by date alone. The no-flag branch below applies the
                        // same rule.
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            str = str + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        str = str + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                    }


                }
                else
                {
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        str = str + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    str = str + " and date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }


                // Each numeric id filter is skipped at zero, so 0 means no restriction. CustId is
                // applied for any nonzero value, the others only for positive values.
                if (ObjInvoiceFilter.CustId != 0)
                {

                    str = str + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    str = str + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }
                if (ObjInvoiceFilter.ItemGrpNo > 0)
                {
                    str = str + " and E.IM_GrpNo =" + ObjInvoiceFilter.ItemGrpNo + "";
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {

                    str = str + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType != ""))
                {
                    str = str + " and M.IM_Prefix = @InvType";
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                // The bounds come from strStartNum and strEndNum, not from InvoiceNo, and are
                // passed as string parameters; a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {

                    str = str + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The text "null" is not matched literally: it selects rows whose field is a
                    // single space. Challan number, transport, delivery place and city below
                    // follow the same convention.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        str = str + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        str = str + " and M.IM_LRNo like @LRNo";
                        // LR and lot numbers match by prefix (the value followed by %), while the
                        // challan number below matches anywhere in the field.
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }

                if (ObjInvoiceFilter.LotNo != "")
                {

                    str = str + " and M.IM_CustRefNo like @LotNo";
                    cmd.Parameters.AddWithValue("@LotNo", ObjInvoiceFilter.LotNo + "%");
                }
                if (ObjInvoiceFilter.ChallanNo != "")
                {
                    if (ObjInvoiceFilter.ChallanNo == "null")
                    {
                        str = str + " and M.IM_ChallanNo  = ' ' ";
                    }
                    else
                    {
                        str = str + " and M.IM_ChallanNo like @ChallanNo";
                        cmd.Parameters.AddWithValue("@ChallanNo", "%" + ObjInvoiceFilter.ChallanNo + "%");
                    }

                }
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        str = str + " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        str = str + " and M.IM_Transport = @Transport";
                        cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                    }

                }
                if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        str = str + " and M.IM_DeliveryAt  = ' ' ";
                    }
                    else
                    {
                        str = str + " and M.IM_DeliveryAt = @DeliveryAt";
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                    }

                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            str = str + " and M.IM_DeliveryAt  = ' ' ";
                        }
                        else
                        {
                            // A separate name, @DeliveryAt2, keeps this parameter from clashing
                            // with @DeliveryAt if both blocks add one.
                            str = str + " and M.IM_DeliveryAt = @DeliveryAt2";
                            cmd.Parameters.AddWithValue("@DeliveryAt2", ObjInvoiceFilter.DeliveryAt.ToString());
                        }

                    }
                }
                // -1 marks an unset bound for both amount limits, so a bound of 0 still filters.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {

                    str = str + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {

                    str = str + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                if ((ObjInvoiceFilter.CashCredit != null) && (ObjInvoiceFilter.CashCredit != ""))
                {
                    str = str + " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        str = str + " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        str = str + " and C.AD_City = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
                    }
                }
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    str = str + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    str = str + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }


                if ((ObjInvoiceFilter.ChallanRcvd != null) && (ObjInvoiceFilter.ChallanRcvd.ToString() != ""))
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        str = str + " and M.IM_RcvdChallan = 'Y'";
                    }
                    else
                    {
                        // Any non-empty value other than Y selects invoices whose IM_RcvdChallan
                        // is not Y. In SQL, != also leaves out rows where the column is NULL.
                        str = str + " and M.IM_RcvdChallan != 'Y'";
                    }
                }
                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != ""))
                {

                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // Keeps credit invoices whose due date, the invoice date plus IM_PymtDays,
                        // is on or before DueDate. For example, an invoice dated 1 March with 30
                        // days is due on 31 March.
                        str = str + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                        str = str + " and M.IM_CashCredit != 'Cash'";
                    }

                }
                str = str + "  group by IT_Id ) A ";
                str = str + " left join (Select sum(R_Amt) RcvdAmt,R_Clear,R_Date RcvdDate,R_REfId,R_No VchNo,R_Year RYear from reference where ";
                // Receipts leave out SR-flagged references but keep rows whose flag is NULL, which
                // NOT IN on its own would drop.
                str = str + "  R_RefType = 'I'  and (R_Flag not in ('SR') or R_Flag is null) ";
                str = str + "  group by R_RefId) b on A.IM_Id = b.R_REfId";
                str = str + " left join (Select sum(R_Amt) SRAmt,R_RefId,R_Year SRYear from reference where ";
                str = str + "  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                // The bill-type values are distinct, so at most one outer WHERE is appended. Paid
                // bills are those fully received or sold for cash.
                if (ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    str = str + " where   (A.IM_BillAmt -IFNULL(B.RcvdAmt,0)) = 0 ";
                    str = str + " or  A.IM_CashCredit = 'Cash'";
                }

                if (ObjInvoiceFilter.BillType == "UnPaid Bills")
                {
                    str = str + " where (A.IM_BillAmt -IFNULL(B.RcvdAmt,0)) > 0     ";
                    str = str + " and  A.IM_CashCredit != 'Cash'";
                }


                if (ObjInvoiceFilter.BillType == "Due Bills")
                {
                    str = str + " where (A.IM_BillAmt -IFNULL(B.RcvdAmt,0)) > 0  ";
                    str = str + " and  A.IM_CashCredit != 'Cash'";
                }

                if (ObjInvoiceFilter.BillType == "PartPaid Bills")
                {
                    // Part paid means some amount received but not all. A bill of 1000 with 400
                    // received gives PendAmt 600 and qualifies, while 0 or 1000 received does not.
                    str = str + " where (A.IM_BillAmt -IFNULL(B.RcvdAmt,0)) > 0  and IFNULL(B.RcvdAmt,0) >0  ";
                    str = str + " and  A.IM_CashCredit != 'Cash'";
                }
                str = str + "  order by A.IM_Date,A.IM_InvNo";
                cmd.CommandText = str;
                cmd.Connection = cn;
                MySqlDataAdapter adap = new MySqlDataAdapter(cmd);
                dt = new DataTable();
                adap.Fill(dt);
            }
            catch (Exception Ex)
            {
                // The log text names the runtime class and this method, followed by the exception
                // message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}
