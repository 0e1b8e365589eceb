/*
 * Data-access helpers for orders: they read and update order lines, colors, receipt references,
 * advance payments, and quantities ordered against quantities invoiced. Every method except the
 * helper AddInParameters first opens a connection through objCmp.ConnectForReader and stores it in
 * the shared field cn, so later statements in the same method use whichever connection was
 * assigned last. Most methods catch any exception, build LogMessage from the class name, the
 * method name and the exception, show it in a MessageBox and write it to oGlobal.objLog, then
 * return an empty value; Get_Count has no handler and lets exceptions reach its caller.
 * AddInParameters turns a comma-separated list into named parameters for SQL IN clauses.
 */
using System;
using System.Linq;

using LorraTor;

using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using ABM6_Voucher.DataLayer;
using System.Data.SqlClient;

using System.Reflection;



namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        /// <summary>
        /// Copies colors from item_color onto order lines, but only for the orders in the
        /// comma-separated Ids whose lines carry a color that item_color does not list for that
        /// item. It pairs lines and colors by position, and only when their counts match.
        /// </summary>
        public void update_Color_FromMaster(string Ids)
        {
            try
            {
                MySqlCommand selCmd = new MySqlCommand();
                // Each id becomes a parameter, so the IN list holds placeholders such as
                // "@Id0,@Id1" rather than raw text.
                string IdParams = AddInParameters(selCmd, "Id", Ids);
                string Str1 = "";
                Str1 = " select * from ( " + Environment.NewLine ;
                Str1 = Str1 + " select IT_ColorIds,cm_ColorName,cm_ColorCode,IT_ItemId,IT_Id,IM_ItemName " + Environment.NewLine;
                Str1 = Str1 + " from order_transaction,color_master,items I  " + Environment.NewLine;
                Str1 = Str1 + " where IT_ColorIds = CM_Id and IT_ItemId = I.IM_ItemId and IT_ColorIds != '' " + Environment.NewLine;
                Str1 = Str1 + " and IT_Id in  (" + IdParams + ")"  + Environment.NewLine;
                // The left join with the isnull test keeps only lines whose color and item pair
                // has no item_color row. Grouping then gives one row per item and order.
                Str1 = Str1 + "  )  A  left join "  + Environment.NewLine;
                Str1 = Str1 + " (select * from item_color) B on A.IT_ColorIds  = B.IM_ColorId "  + Environment.NewLine;
                Str1 = Str1 + " and A.IT_ItemId = B.IM_ItemId "  + Environment.NewLine;
                Str1 = Str1 + " where isnull(IM_ColorId) "  + Environment.NewLine;
                Str1 = Str1 + " group by IT_ItemId,IT_Id  "  + Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                selCmd.CommandText = Str1;
                selCmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(selCmd);
                DataTable dtb = new DataTable();
                da.Fill(dtb);

                // p1 counts items that have more registered colors than order lines. q1 counts
                // items that have fewer colors than lines. Both are only reported at the end.
                int p1 = 0;
                int q1 = 0;
                for (int cp = 0; cp < dtb.Rows.Count; cp++)
                {
                    string ItemId = dtb.Rows[cp]["IT_ItemId"].ToString();
                    string Id = dtb.Rows[cp]["IT_Id"].ToString();
                    cn = objCmp.ConnectForReader(1);
                    // rctr is the number of lines for this item within this order.
                    string QrT = "select count(*) Ctr from order_transaction where IT_ItemId = " + ItemId + " and IT_Id = "+Id;
                    MySqlCommand cmd1 = new MySqlCommand(QrT, cn);
                    int rctr = int.Parse(cmd1.ExecuteScalar().ToString());
                    cn = objCmp.ConnectForReader(1);
                    // cctr is the number of colors registered for the item in item_color.
                    string QrT1 = " select count(*) from item_color where IM_ItemId = " + ItemId + " ";
                    cmd1 = new MySqlCommand(QrT1, cn);
                    int cctr = int.Parse(cmd1.ExecuteScalar().ToString());
                    // A line's color is only rewritten when both counts are equal. For example, 3
                    // lines and 3 colors proceed, while 3 lines and 4 colors add 1 to p1 and leave
                    // the lines untouched.
                    if (cctr > rctr)
                    {
                        p1++;
                        continue;
                    }
                    else if (cctr < rctr)
                    {
                        q1++;
                        continue;
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1);
                        QrT = "select * from order_transaction where IT_ItemId = " + ItemId + " and IT_Id = " + Id;
                        da = new MySqlDataAdapter(QrT, cn);
                        DataTable dtb1 = new DataTable();
                        da.Fill(dtb1);
                        cn = objCmp.ConnectForReader(1);
                        QrT = "select * from item_color where IM_ItemId = " + ItemId;
                        da = new MySqlDataAdapter(QrT, cn);
                        DataTable dtb2 = new DataTable();
                        da.Fill(dtb2);
                        // The n-th order line receives the n-th item_color row's color, following
                        // the row order each query returns. Because the counts are equal, the
                        // index stays within dtb2.
                        for (int dtbctr = 0; dtbctr < dtb1.Rows.Count; dtbctr++)
                        {
                            string SrNo = "";
                            string ItemId1 = "";
                            string ColorId = "";
                            SrNo = dtb1.Rows[dtbctr]["IT_SrNo"].ToString();
                            ItemId1 = dtb1.Rows[dtbctr]["IT_ItemId1"].ToString();
                            if (dtb2.Rows.Count > 0)
                            {
                                ColorId = dtb2.Rows[dtbctr]["IM_ColorId"].ToString();
                            }
                            // Each update targets one line by item, order, IT_SrNo and IT_ItemId1.
                            // The values are concatenated into the SQL, so they must be numeric
                            // text.
                            QrT = "update order_transaction set IT_ColorIds = " + ColorId + " ";
                            QrT = QrT + "   where  IT_ItemId = " + ItemId + " and IT_Id = " + Id;
                            QrT = QrT + " and IT_SrNo = " + SrNo + " and IT_ItemId1 = " + ItemId1;
                            cmd1 = new MySqlCommand(QrT, cn);
                            cmd1.ExecuteNonQuery();
                        }
                    }
                }
                // Shows the two mismatch tallies as "p1    q1", for example "2    0".
                MessageBox.Show(p1.ToString() + "    " + q1.ToString());
            }
            catch (Exception ex)
            {
                // On failure the error is shown and logged. Lines already updated stay changed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+" Source : "+ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddInParameters(MySqlCommand cmd, string prefix, string list)
        {
            string[] parts = list.Split(',');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@" + prefix + i;
                cmd.Parameters.AddWithValue(names[i], parts[i].Trim().Trim('\''));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Returns a single row holding the item's registered color ids and color codes, each
        /// joined by commas. When ColorIds is given, only colors in that list are included. Because
        /// the aggregates have no GROUP BY, MySQL still returns one row, with nulls in it, when
        /// nothing matches.
        /// </summary>
        public DataTable Get_Ctr_OfColorITem(string ITemId,string ColorIds)
        {
            try
            {
                MySqlCommand selCmd = new MySqlCommand();
                string p1QrT = " ";
                p1QrT = " select Group_Concat(IM_ColorId)  ColorIds,Group_Concat(CM_ColorCode)  ColorCode  from item_color,color_master  ";
                p1QrT = p1QrT + "  where  CM_Id = IM_ColorId and IM_ItemId = @ItemId  ";
                // An empty ColorIds means all of the item's colors. A null value passes this test
                // and then fails in Split, so the catch block returns null.
                if (ColorIds != "")
                {
                    p1QrT = p1QrT + " and IM_ColorID in (" + AddInParameters(selCmd, "ColorId", ColorIds) + ")";
                }
                cn = objCmp.ConnectForReader(0);
                selCmd.CommandText = p1QrT;
                selCmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(selCmd);
                // da.SelectCommand is selCmd, so @ItemId joins any @ColorId parameters on the same
                // command.
                da.SelectCommand.Parameters.AddWithValue("@ItemId", ITemId);
                DataTable dtb = new DataTable();
                da.Fill(dtb);
                return dtb;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Stores the voucher number and receipt id on one order_master row. The ids are longs, so
        /// concatenating them yields plain numbers, and VchNo is passed as a parameter.
        /// </summary>
        public void Update_ReceiptNo(long Id, long ReceiptId, string VchNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string QrT;
                QrT = " update order_master set IM_VchNo = @VchNo  ,IM_CommId = " + ReceiptId + " where IM_Id = " + Id;
                MySqlCommand mcmd1 = new MySqlCommand(QrT, cn);
                mcmd1.Parameters.AddWithValue("@VchNo", VchNo);
                mcmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Joins a RCPT reference row (R) to the entry it refers to (I), matching both id and type.
        /// It returns I.R_No and puts the sum of R_Amt into Amount.
        /// </summary>
        public string ReadCount_Reference(long Id, ref double Amount)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qr = " select  sum(R.R_Amt) Amount,I.R_No   from reference R ,reference I  " + Environment.NewLine;
                Qr = Qr + " where R.R_Type = 'RCPT' and R.R_RefId = I.R_Id  " + Environment.NewLine;
                Qr = Qr + " and R.R_RefType = I.R_Type and R.R_Id = " + Id + "  group by R.R_Id" + Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(Qr, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                string RcptNo = "";
                // Grouping by the single R_Id gives at most one row. When there is none, Amount
                // keeps the caller's value and "" is returned.
                while (dr.Read())
                {
                    RcptNo = dr["R_No"].ToString();
                    Amount = Convert.ToDouble(dr["Amount"].ToString());
                }
                return RcptNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        /// <summary>
        /// Loads the RCPT vouchers of an order, taking only the row with V_SrNo 1 from each
        /// voucher. Each row gets RefAmt, the total already allocated from that receipt through
        /// reference rows, or 0 when there are none.
        /// </summary>
        public void Read_AdvancePayment(long OrderId, ref DataTable dt, long BillId)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string Qr = "select A.*,ifnull(B.RefAmt,0) RefAmt from ( ";
                Qr +=  "  select * from vouchers where V_EntryType = 'RCPT' ";
                Qr += "  and V_OrderId = " + OrderId + " and V_SrNo =1";

                Qr += "  ) A   left join  ";
                Qr += "   (select sum(R_amt) RefAmt ,R_Id from reference where R_Type ='RCPT' ";
                // A positive BillId leaves out allocations to that bill. For example, with 300
                // against bill 5 and 200 against bill 7, passing BillId 5 gives RefAmt 200. This
                // lets the bill being edited see its own share as still available.
                if (BillId > 0)
                {
                    Qr += "   and R_RefId != " + BillId + " ";
                }
                Qr += "  group by R_Id ) B on A.V_Id = B.R_Id  ";
                // dt is replaced here. If the connection fails before this line, the caller's
                // table is left as it was.
                dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(Qr, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds the order line for the given order, item, serial number and color, then reports
        /// its ordered pieces and the pieces already invoiced. It returns that line's IT_ItemId1,
        /// or 0 when no line matches or an error occurs.
        /// </summary>
        public int get_SrNo_FromOrder(long OrderId, int ItemId, int SrNo,string ColorId, ref double OrderQty, ref double RcvdQty)
        {
            try 
            {
                int ItemId1 = 0;
                cn = objCmp.ConnectForReader(3);
                string Qr =" select * from order_transaction where IT_Id = " + OrderId + Environment.NewLine ;
                Qr = Qr + "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " and IT_ColorIds = @ColorId " + Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(Qr, cn);
                cmd.Parameters.AddWithValue("@ColorId", ColorId);
                MySqlDataReader dr = cmd.ExecuteReader();
                // If several lines match, the last one read sets ItemId1.
                while (dr.Read())
                {
                    ItemId1 = int.Parse(dr["IT_ItemId1"].ToString());
                }
                // The second query reuses ItemId1 to select exactly one line. The first query must
                // therefore run first.
                Qr ="select  A.*,ifnull(B.RcvdQty,0) RcvdQty  from ( select * from order_transaction where IT_Id = " + OrderId+Environment.NewLine;
                Qr = Qr + "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " " + Environment.NewLine;
                Qr = Qr + "  and IT_ColorIds = @ColorId  and IT_ItemId1 = "+ItemId1+"  " + Environment.NewLine;
                Qr = Qr + " ) A left join " + Environment.NewLine;
                Qr = Qr + " (select sum(IT_Pcs) RcvdQty,IT_Flag SrNo,IT_ItemId ItemId,IT_OrderId OrderId,IT_ItemId1 ItemId1   " + Environment.NewLine;
                // Invoice rows are matched to order lines through IT_Flag, which holds the order
                // serial number; rows with IT_Flag 0 or below are ignored. The grouping does not
                // include color, so RcvdQty totals all colors for that line.
                Qr = Qr + " from invoice_transaction ,color_master cm where  CM.Cm_Id = IT_ColorIds   and IT_Flag  > 0   group by IT_Flag,IT_ItemId,IT_OrderId,IT_ItemId1) B On     " + Environment.NewLine;
                Qr = Qr + "  A.IT_Id = B.OrderId and A.IT_ItemId = B.ItemId and A.IT_SrNo = B. SrNo and A.IT_ItemId1 = B.ItemId1 " + Environment.NewLine;
                cn = objCmp.ConnectForReader(3);
                cmd = new MySqlCommand(Qr, cn);
                cmd.Parameters.AddWithValue("@ColorId", ColorId);
                dr = cmd.ExecuteReader();
                // When no line matches, OrderQty and RcvdQty keep the caller's values. When the
                // line exists but nothing has been invoiced, RcvdQty is 0.
                while (dr.Read())
                {
                    RcvdQty = double.Parse(dr["RcvdQty"].ToString());
                    OrderQty = double.Parse(dr["IT_Pcs"].ToString());
                }
                return ItemId1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds one row per order serial number with item, group, HSN code, total pieces and the
        /// concatenated color codes and ids. Each row also shows invoiced pieces, pending pieces
        /// and the invoiced colors.
        /// </summary>
        public void Read_SalesOrderTra_Invoice_ZENVATEC(long Id, long ItemId, long SrNo, ref DataTable dt,string OrderBy)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                // PendingQty is TotalPcs minus RcvdQty. For example, 10 ordered and 4 invoiced
                // gives 6, and nothing invoiced gives RcvdQty 0, PendingQty 10 and empty color
                // strings.
                string Qr = "  select A.*,ifnull(B.RcvdQty,0) RcvdQty,(A.TotalPcs - (ifnull(B.RcvdQty,0))) PendingQty,ifnull(B.RcvdColorCode ,'') RcvdColorCode,ifnull(B.RcvdColorId ,'') RcvdColorId  from (";
                Qr = Qr + "  select T.*,I.IM_ItemName ItemName,G.IM_ItemId GrpNo, G.IM_ItemName GrpName,HM.HM_HSNCode HSNCode,I.IM_HSNId, " + Environment.NewLine;
                Qr = Qr + "  sum(T.IT_Pcs) TotalPcs,group_concat(CM.CM_ColorCode) ColorCode,group_concat(T.IT_ColorIds) ColorIds " + Environment.NewLine;
                // These are inner joins, so lines without a matching color_master, group item or
                // HSN row are left out.
                Qr = Qr + "  from   order_transaction T,items I ,items G ,color_master cm ,g_hsn_master HM" + Environment.NewLine;
                Qr = Qr + "  where IT_Id = " + Id + " AND T.IT_ItemId = I.IM_ItemId and CM.Cm_Id = T.IT_ColorIds  and HM.HM_Id = I.IM_HSNId" + Environment.NewLine;
                // A value of 0 or below for ItemId or SrNo means no filter on that column.
                if (ItemId > 0)
                {
                    Qr = Qr + "  AND T.IT_ItemId = " + ItemId + "";
                }
                if (SrNo > 0)
                {
                    Qr = Qr + "  AND T.IT_Srno = " + SrNo + "";
                }
                // G is the group item reached through the item's IM_GrpNo. Grouping by IT_SrNo
                // merges the color lines that share a serial number.
                Qr = Qr + "  And  I.IM_GrpNo =  G.IM_ItemId group by IT_SrNo " + Environment.NewLine;
                Qr = Qr + "   ) A left join" + Environment.NewLine;
                // Invoiced pieces are summed per IT_Flag, item and order, and the invoiced color
                // codes and ids are concatenated.
                Qr = Qr + " (select sum(IT_Pcs) RcvdQty,IT_Flag SrNo,IT_ItemId ItemId,IT_OrderId OrderId,group_concat(CM.CM_ColorCode) RcvdColorCode,group_concat(CM.CM_Id) RcvdColorId " + Environment.NewLine;
                Qr = Qr + " from invoice_transaction ,color_master cm where  CM.Cm_Id = IT_ColorIds   and IT_Flag  > 0   group by IT_Flag,IT_ItemId,IT_OrderId) B On " + Environment.NewLine;
                Qr = Qr + " A.IT_Id = B.OrderId and A.IT_ItemId = B.ItemId and A.IT_SrNo = B. SrNo  " + Environment.NewLine;
                // "I" sorts by item name and then serial number. Any other value sorts by serial
                // number and then item name.
                if (OrderBy == "I")
                {
                    Qr = Qr + "  order by  A.ItemName, A.IT_SrNo  " + Environment.NewLine;
                }
                else
                {
                    Qr = Qr + "  order by A.IT_SrNo,A.ItemName  " + Environment.NewLine;
                }

                dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(Qr, cn);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

         /// <summary>
         /// Returns one row per order that contains the item, optionally restricted to one customer
         /// when CustId is above 0. Exceptions are not caught here.
         /// </summary>
         public DataTable Get_Count(int CustId, int ItemId)
        {
            DataTable dt = new DataTable();
            cn = objCmp.ConnectForReader(3);

            string QrT = "  select * from order_master IM,order_transaction IT where IT.IT_Id = IM.IM_Id ";
            QrT = QrT + " and IT.IT_ItemId = " + ItemId +"";
            if (CustId > 0)
            {
                QrT = QrT + " and IM.IM_CustId = " + CustId + "";
            }
            // Grouping by IM_Id collapses an order's several lines for the item into one row, so
            // the row count equals the number of orders.
            QrT = QrT +" group by IM_Id ";
            MySqlDataAdapter da = new MySqlDataAdapter(QrT, cn);
            da.Fill(dt);
            return dt;
        }
    }
}
