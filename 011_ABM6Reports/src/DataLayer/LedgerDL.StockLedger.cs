/*
 * Reads item stock movements from MySQL for ledger reports. GetOpeninItem works out an item's
 * quantity balance before a start date: the item's stored opening quantity plus the stock_master
 * totals for each sign. The three list methods build one query over stock_master joined to
 * account_master, add a filter only for each non-empty argument, left-join color_master for a
 * color name, and map each row into a StockMaster. Each method opens a reader connection through
 * objCmp into the shared cn field. On any exception each shows and logs a message, then returns 0
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Voucher.Defination;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns the quantity on hand before SDate: IM_Opening plus the non-minus total minus the
        /// "-" total. For example, opening 10, "+" movements 25 and "-" movements 8 give 10 + 25 -
        /// 8 = 27. Category, Godown and RollNo narrow only the movement totals, not the opening
        /// figure.
        /// </summary>
        public double GetOpeninItem(Int64 AccId, DateTime SDate, string Category, string Godown, string RollNo)
        {
            try
            {
                // The connection goes into the shared cn field, and both readers below run on it
                // one after the other. The first reader must be closed before the second command
                // executes.
                cn = objCmp.ConnectForReader(0);

                double Opxing = 0;

                string Qry = "";
                Qry = "select * from (";
                Qry = Qry + " select * from items where IM_ItemId = " + AccId + " ";
                // The left join keeps the item row even when items_balance has no row for the
                // current year. Only IM_Opening is read from the first row.
                Qry = Qry + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = @Year ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    reader.Read();

                    // A NULL column converts to "" through ToString, so a missing opening quantity
                    // counts as 0.
                    if (reader["IM_Opening"].ToString() != "" && reader["IM_Opening"] != null)
                    {
                        Opxing = Convert.ToDouble(reader["IM_Opening"]);
                    }
                    else { Opxing = 0; }
                }
                reader.Close();

                Qry = "";
                Qry = Qry + " select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId + " ";
                // The strict less-than on the date part leaves movements dated on SDate itself out
                // of the opening.
                Qry = Qry + " and  date(S_Date) < '" + SDate.ToString("yyyy-MM-dd") + "' ";

                // An empty string means no restriction on that column. All three parameters are
                // still bound at the command below, whichever placeholders appear in the text.
                if (Category != "")
                {
                    Qry = Qry + " and S_Category  = @Category";
                }

                if (Godown != "")
                {
                    Qry = Qry + " and S_Godown  = @Godown";
                }

                if (RollNo != "")
                {
                    Qry = Qry + " and S_Rollno  = @RollNo";
                }

                // Grouping by sign returns one summed row per sign value, so the "-" total and the
                // other total arrive as separate rows.
                Qry += "  group by S_QtySign ";

                double Openig = 0;
                double SalePur = 0;
                string S_QtySign = "";

                cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Category", Category);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                cmd.Parameters.AddWithValue("@RollNo", RollNo);
                reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    // With no earlier movements, no rows come back and both totals stay 0, so the
                    // result is just the stored opening.
                    while (reader.Read())
                    {
                        S_QtySign = "";
                        S_QtySign = reader["S_QtySign"].ToString();

                        if (S_QtySign == "-")
                        {
                            Openig = Convert.ToDouble(reader["OpngQty"].ToString());
                        }
                        else
                        {
                            // Any sign other than "-" lands here. If more than one such group
                            // exists, the last row read overwrites the earlier ones.
                            SalePur = Convert.ToDouble(reader["OpngQty"].ToString());
                        }
                    }
                }
                reader.Close();



                // Example with no opening row: Opxing 0, SalePur 12, Openig 5 gives 7.
                Opxing = Opxing + SalePur - Openig;

                return Opxing;

            }
            catch (Exception ex)
            {
                // A failure shows a dialog, writes the exception log and returns 0, the same value
                // a zero balance produces.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;
                

                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }


        #region Read All Report

      
   
        /// <summary>
        /// Returns the stock movements that match every supplied filter, each with its account name
        /// and color. AccId and Acc2Id filter only when greater than 0. The string filters apply
        /// only when non-empty, and ColorIds is also skipped when it is "0". The date range applies
        /// only when both ends are given and includes both end days. It returns an empty list when
        /// nothing matches and null on any error.
        /// </summary>
        public List<StockMaster> ReadAllStockLdgrNew(Int64 AccId, Int64 Acc2Id, string StrDate, string EndDate, string VchType,
                                                        string Category, string Godown, string RollNo, string ColorIds, string Size)
        {
            MySqlDataReader reader = null;
            try
            {
                // The company INI flag picks the sort. "T" adds voucher type descending between
                // date and bill number, and any other value, including the default "F", sorts by
                // date then bill number.
                string OrderBy = ClassLibrary1.INIAccess.INIRead(objCmp.CompanyINI, "ItemLedgerReport", "ItemLedgerOrderFlag", "F");

                

                cn = objCmp.ConnectForReader(0);
                // The list collects one StockMaster per result row in query order.
                List<StockMaster> L1 = new List<StockMaster>();
                StockMaster SM;

                string Qry = " select * from (";

                // This comma join acts as an inner join, so stock rows whose S_AccId has no
                // account_master row are dropped.
                Qry = Qry + "select S.*,  AM.Am_AccName AccName from stock_master S,account_master AM where AM.AM_AccId = S.S_AccId  ";

                if (AccId > 0)
                {
                    // AccId is an Int64, so the concatenated text can hold only a number.
                    Qry = Qry + "  and S.S_ItemId=" + AccId + "";
                }

                if (Acc2Id > 0)
                {
                    Qry = Qry + "  and S.S_ItemId2=" + Acc2Id + "";
                }

                if (VchType != "")
                {
                    Qry = Qry + " and S.S_VoucherType = @VchType";
                }

                if (Category != "")
                {
                    Qry = Qry + " and S.S_Category  = @Category";
                }

                if (Godown != "")
                {
                    Qry = Qry + " and S.S_Godown  = @Godown";
                }

                if (Size != "")
                {
                    Qry = Qry + " and S.S_Size  = @Size";
                }

                if (ColorIds != "" && ColorIds != "0")
                {
                    Qry = Qry + " and S.S_ColorIds  = @ColorIds";
                }

                if (Godown != "")
                {
                    Qry = Qry + " and S.S_Godown  = @Godown";
                }

                if (RollNo != "")
                {
                    Qry = Qry + " and S.S_Rollno  = @RollNo";
                }

                if (StrDate != "" && EndDate != "")
                {
                    // StrDate and EndDate are bound as strings and compared with date(S.S_Date),
                    // so they need a form MySQL reads as a date, such as the yyyy-MM-dd used in
                    // GetOpeninItem.
                    Qry = Qry + " and  date(S.S_Date) BETWEEN     (@StrDate) AND  (@EndDate) ";
                }

                Qry += " ) A left join ";
                // The left join keeps stock rows with no matching color. For those rows ColorId
                // and ColorName come back NULL and are skipped during mapping.
                Qry += " (select cm_id ColorId,CM_ColorName ColorName from color_master ) B on A.S_ColorIds = B.ColorId ";

                if (OrderBy == "T")
                {
                    // Sorting on date(A.S_Date) ignores the time of day, so rows from the same day
                    // fall back to voucher type and bill number.
                    Qry += " order by date(A.S_Date),A.S_VoucherType Desc,S_BillNo";
                }
                else
                {
                    Qry += " order by date(A.S_Date),S_BillNo ";
                }

                

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@VchType", VchType);
                cmd.Parameters.AddWithValue("@Category", Category);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                cmd.Parameters.AddWithValue("@Size", Size);
                cmd.Parameters.AddWithValue("@ColorIds", ColorIds);
                cmd.Parameters.AddWithValue("@RollNo", RollNo);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                reader = cmd.ExecuteReader();

                // Each row becomes a new StockMaster built with the same objCmp and oGlobal this
                // class holds.
                while (reader.Read())
                {
                    SM = new StockMaster(objCmp, oGlobal);

                    // Numeric columns go through ToString and then Convert. A NULL in any of them
                    // gives "", which throws FormatException and sends the whole call to the
                    // catch, returning null.
                    SM.Id__S_Id = Convert.ToInt64(reader["S_Id"].ToString());
                    SM.SrNo__S_SrNo = Convert.ToInt32(reader["S_SrNo"].ToString());
                    SM.MacId__S_MacId = Convert.ToInt32(reader["S_MacId"].ToString());
                    SM.RecId__S_RecId = Convert.ToInt32(reader["S_RecId"].ToString());

                    // A NULL or empty date leaves Date__S_Date at whatever StockMaster starts
                    // with.
                    if (reader["S_Date"] != null && reader["S_Date"].ToString() != "")
                    { SM.Date__S_Date = Convert.ToDateTime(reader["S_Date"].ToString()); }

                    SM.VoucherType__S_VoucherType = reader["S_VoucherType"].ToString();
                    SM.AccId__S_AccId = Convert.ToInt32(reader["S_AccId"].ToString());
                    SM.Qty__S_Qty = Convert.ToDouble(reader["S_Qty"].ToString());
                    // Convert.ToChar needs a string of exactly one character. An empty or longer
                    // sign value throws.
                    SM.QtySign__S_QtySign = Convert.ToChar(reader["S_QtySign"].ToString());

                    SM.BillNo__S_BillNo = reader["S_BillNo"].ToString();
                    SM.Extra1__S_Extra1 = reader["S_Extra1"].ToString();
                    SM.Extra2__S_Extra2 = reader["S_Extra2"].ToString();
                    SM.Extra3__S_Extra3 = reader["S_Extra3"].ToString();
                    SM.Size__S_Size = reader["S_Size"].ToString();
                    SM.Remarks__S_Remarks = reader["S_Remarks"].ToString();
                    SM.Category__S_Category = reader["S_Category"].ToString();
                    SM.RollNo__S_RollNo = reader["S_RollNo"].ToString();
                    SM.Godown__S_Godown = reader["S_Godown"].ToString();

                    if (reader["S_Size"] != null && reader["S_Size"].ToString() != "")
                    { SM.Size__S_Size = reader["S_Size"].ToString(); }

                    SM.XS__S_XS = Convert.ToDouble(reader["S_XS"].ToString());
                    SM.S__S_S = Convert.ToDouble(reader["S_S"].ToString());
                    SM.M__S_M = Convert.ToDouble(reader["S_M"].ToString());
                    SM.L__S_L = Convert.ToDouble(reader["S_L"].ToString());
                    SM.XL__S_XL = Convert.ToDouble(reader["S_XL"].ToString());
                    SM.TwoXL__S_2XL = Convert.ToDouble(reader["S_2XL"].ToString());
                    SM.ThreeXL__S_3XL = Convert.ToDouble(reader["S_3XL"].ToString());
                    SM.FourXL__S_4XL = Convert.ToDouble(reader["S_4XL"].ToString());
                    SM.FiveXL__S_5XL = Convert.ToDouble(reader["S_5XL"].ToString());
                    SM.SixXL__S_6XL = Convert.ToDouble(reader["S_6XL"].ToString());
                    SM.SevenXL__S_7XL = Convert.ToDouble(reader["S_7XL"].ToString());
                    SM.EightXL__S_8XL = Convert.ToDouble(reader["S_8XL"].ToString());
                    SM.NineXL__S_9XL = Convert.ToDouble(reader["S_9XL"].ToString());
                    SM.TenXL__S_10XL = Convert.ToDouble(reader["S_10XL"].ToString());

                    // Color precedence: S_Color is set first, and a joined ColorName overrides it.
                    // A row with S_Color "Red" whose S_ColorIds matches a color_master name
                    // "Crimson" ends up as "Crimson".
                    if (reader["S_Color"] != null && reader["S_Color"].ToString() != "")
                    { SM.Color__S_Color = reader["S_Color"].ToString(); }

                    // ColorIds__S_ColorIds is taken from the joined ColorId, so it is set only
                    // when a color_master match exists.
                    if (reader["ColorId"] != null && reader["ColorId"].ToString() != "")
                    { SM.ColorIds__S_ColorIds = reader["ColorId"].ToString(); }

                    if (reader["ColorName"] != null && reader["ColorName"].ToString() != "")
                    { SM.Color__S_Color = reader["ColorName"].ToString(); }

                    SM.AccName = reader["AccName"].ToString();


                    L1.Add(SM);
                }
                reader.Close();


                return L1;
            }
            catch (System.Exception ex)
            {
                // Closing the reader here keeps the shared connection usable for the next command.
                if (reader != null) reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// A narrower variant filtering on item, voucher type, color id and date range only. It
        /// sets the color only from color_master, with no S_Color fallback. It sorts on the full
        /// S_Date timestamp with no bill number tiebreak.
        /// </summary>
        public List<StockMaster> ReadAllStockLdgrNew_ZENVATEC(Int64 AccId, string StrDate, string EndDate, string VchType,
            Int64 ColorId)
        {
            MySqlDataReader reader = null;
            try
            {
                // Same INI flag as the other list methods: "T" sorts voucher type descending
                // within each S_Date.
                string OrderBy = ClassLibrary1.INIAccess.INIRead(objCmp.CompanyINI, "ItemLedgerReport", "ItemLedgerOrderFlag", "F");

                cn = objCmp.ConnectForReader(0);
                List<StockMaster> L1 = new List<StockMaster>();
                StockMaster SM;

                string Qry = " select * from (";

                Qry = Qry + "select S.*,  AM.Am_AccName AccName from stock_master S,account_master AM where AM.AM_AccId = S.S_AccId  ";

                if (AccId > 0)
                {
                    Qry = Qry + "  and S.S_ItemId=" + AccId + "";
                }
                if (VchType != "")
                {
                    Qry = Qry + " and S.S_VoucherType = @VchType";
                }
                if (ColorId > 0)
                {
                    // ColorId is an Int64 written into the text as a quoted literal and compared
                    // with S_ColorIds. It is applied only when greater than 0.
                    Qry = Qry + " and S.S_ColorIds  = '" + ColorId + "'";
                }
               

                if (StrDate != "" && EndDate != "")
                {
                    Qry = Qry + " and  date(S.S_Date) BETWEEN     (@StrDate) AND  (@EndDate) ";
                }


                Qry += " ) A left join ";
                Qry += " (select cm_id ColorId,CM_ColorName ColorName from color_master ) B on A.S_ColorIds = B.ColorId ";

                if (OrderBy == "T")
                {
                    // Sorting on A.S_Date itself keeps the time of day, so rows are in timestamp
                    // order before voucher type.
                    Qry += " order by A.S_Date,A.S_VoucherType Desc";
                }
                else
                {
                    Qry += " order by A.S_Date ";
                }


                // Only the three placeholders this query can contain are bound.
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@VchType", VchType);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    SM = new StockMaster(objCmp, oGlobal);

                    SM.Id__S_Id = Convert.ToInt64(reader["S_Id"].ToString());
                    SM.SrNo__S_SrNo = Convert.ToInt32(reader["S_SrNo"].ToString());
                    SM.MacId__S_MacId = Convert.ToInt32(reader["S_MacId"].ToString());
                    SM.RecId__S_RecId = Convert.ToInt32(reader["S_RecId"].ToString());

                    if (reader["S_Date"] != null && reader["S_Date"].ToString() != "")
                    { SM.Date__S_Date = Convert.ToDateTime(reader["S_Date"].ToString()); }

                    SM.VoucherType__S_VoucherType = reader["S_VoucherType"].ToString();
                    SM.AccId__S_AccId = Convert.ToInt32(reader["S_AccId"].ToString());
                    SM.Qty__S_Qty = Convert.ToDouble(reader["S_Qty"].ToString());
                    SM.QtySign__S_QtySign = Convert.ToChar(reader["S_QtySign"].ToString());

                    SM.BillNo__S_BillNo = reader["S_BillNo"].ToString();
                    SM.Extra1__S_Extra1 = reader["S_Extra1"].ToString();
                    SM.Extra2__S_Extra2 = reader["S_Extra2"].ToString();
                    SM.Extra3__S_Extra3 = reader["S_Extra3"].ToString();
                    SM.Size__S_Size = reader["S_Size"].ToString();
                    SM.Remarks__S_Remarks = reader["S_Remarks"].ToString();
                    SM.Category__S_Category = reader["S_Category"].ToString();
                    SM.RollNo__S_RollNo = reader["S_RollNo"].ToString();
                    SM.Godown__S_Godown = reader["S_Godown"].ToString();

                    SM.XS__S_XS = Convert.ToDouble(reader["S_XS"].ToString());
                    SM.S__S_S = Convert.ToDouble(reader["S_S"].ToString());
                    SM.M__S_M = Convert.ToDouble(reader["S_M"].ToString());
                    SM.L__S_L = Convert.ToDouble(reader["S_L"].ToString());
                    SM.XL__S_XL = Convert.ToDouble(reader["S_XL"].ToString());
                    SM.TwoXL__S_2XL = Convert.ToDouble(reader["S_2XL"].ToString());
                    SM.ThreeXL__S_3XL = Convert.ToDouble(reader["S_3XL"].ToString());
                    SM.FourXL__S_4XL = Convert.ToDouble(reader["S_4XL"].ToString());
                    SM.FiveXL__S_5XL = Convert.ToDouble(reader["S_5XL"].ToString());
                    SM.SixXL__S_6XL = Convert.ToDouble(reader["S_6XL"].ToString());
                    SM.SevenXL__S_7XL = Convert.ToDouble(reader["S_7XL"].ToString());
                    SM.EightXL__S_8XL = Convert.ToDouble(reader["S_8XL"].ToString());
                    SM.NineXL__S_9XL = Convert.ToDouble(reader["S_9XL"].ToString());
                    SM.TenXL__S_10XL = Convert.ToDouble(reader["S_10XL"].ToString());

                    // Both color fields come only from the joined color_master row. Unmatched rows
                    // keep StockMaster's initial values.
                    if (reader["ColorId"] != null && reader["ColorId"].ToString() != "")
                    { SM.ColorIds__S_ColorIds = reader["ColorId"].ToString(); }

                    if (reader["ColorName"] != null && reader["ColorName"].ToString() != "")
                    { SM.Color__S_Color = reader["ColorName"].ToString(); }

                    SM.AccName = reader["AccName"].ToString();


                    L1.Add(SM);
                }
                reader.Close();


                return L1;
            }
            catch (System.Exception ex)
            {
                // Closes the reader on failure, then shows and logs the message and returns null.
                if (reader != null) reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// The simplest variant, filtering only by item, voucher type and date range. Mapping
        /// matches the color-id variant, with color fields taken only from color_master.
        /// </summary>
        public List<StockMaster> ReadAllStockLdgrNew_RES(Int64 AccId, string StrDate, string EndDate, string VchType)
        {
            MySqlDataReader reader = null;
            try
            {
                // "T" in the INI flag adds voucher type descending after the full S_Date.
                string OrderBy = ClassLibrary1.INIAccess.INIRead(objCmp.CompanyINI, "ItemLedgerReport", "ItemLedgerOrderFlag", "F");



                cn = objCmp.ConnectForReader(0);
                List<StockMaster> L1 = new List<StockMaster>();
                StockMaster SM;

                string Qry = " select * from (";

                Qry = Qry + "select S.*,  AM.Am_AccName AccName from stock_master S,account_master AM where AM.AM_AccId = S.S_AccId  ";

                if (AccId > 0)
                {
                    Qry = Qry + "  and S.S_ItemId=" + AccId + "";
                }
                if (VchType != "")
                {
                    Qry = Qry + " and S.S_VoucherType = @VchType";
                }

                // Both dates must be non-empty for the range to apply. With one or both missing,
                // every date is returned.
                if (StrDate != "" && EndDate != "")
                {
                    Qry = Qry + " and  date(S.S_Date) BETWEEN     (@StrDate) AND  (@EndDate) ";
                }
                Qry += " ) A left join ";
                Qry += " (select cm_id ColorId,CM_ColorName ColorName from color_master ) B on A.S_ColorIds = B.ColorId ";

                if (OrderBy == "T")
                {
                    Qry += " order by A.S_Date,A.S_VoucherType Desc";
                }
                else
                {
                    Qry += " order by A.S_Date ";
                }


                // StrDate and EndDate are bound even when the range was left out of the text.
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@VchType", VchType);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    SM = new StockMaster(objCmp, oGlobal);

                    SM.Id__S_Id = Convert.ToInt64(reader["S_Id"].ToString());
                    SM.SrNo__S_SrNo = Convert.ToInt32(reader["S_SrNo"].ToString());
                    SM.MacId__S_MacId = Convert.ToInt32(reader["S_MacId"].ToString());
                    SM.RecId__S_RecId = Convert.ToInt32(reader["S_RecId"].ToString());

                    if (reader["S_Date"] != null && reader["S_Date"].ToString() != "")
                    { SM.Date__S_Date = Convert.ToDateTime(reader["S_Date"].ToString()); }

                    SM.VoucherType__S_VoucherType = reader["S_VoucherType"].ToString();
                    SM.AccId__S_AccId = Convert.ToInt32(reader["S_AccId"].ToString());
                    SM.Qty__S_Qty = Convert.ToDouble(reader["S_Qty"].ToString());
                    SM.QtySign__S_QtySign = Convert.ToChar(reader["S_QtySign"].ToString());

                    SM.BillNo__S_BillNo = reader["S_BillNo"].ToString();
                    SM.Extra1__S_Extra1 = reader["S_Extra1"].ToString();
                    SM.Extra2__S_Extra2 = reader["S_Extra2"].ToString();
                    SM.Extra3__S_Extra3 = reader["S_Extra3"].ToString();
                    SM.Size__S_Size = reader["S_Size"].ToString();
                    SM.Remarks__S_Remarks = reader["S_Remarks"].ToString();
                    SM.Category__S_Category = reader["S_Category"].ToString();
                    SM.RollNo__S_RollNo = reader["S_RollNo"].ToString();
                    SM.Godown__S_Godown = reader["S_Godown"].ToString();

                    SM.XS__S_XS = Convert.ToDouble(reader["S_XS"].ToString());
                    SM.S__S_S = Convert.ToDouble(reader["S_S"].ToString());
                    SM.M__S_M = Convert.ToDouble(reader["S_M"].ToString());
                    SM.L__S_L = Convert.ToDouble(reader["S_L"].ToString());
                    SM.XL__S_XL = Convert.ToDouble(reader["S_XL"].ToString());
                    SM.TwoXL__S_2XL = Convert.ToDouble(reader["S_2XL"].ToString());
                    SM.ThreeXL__S_3XL = Convert.ToDouble(reader["S_3XL"].ToString());
                    SM.FourXL__S_4XL = Convert.ToDouble(reader["S_4XL"].ToString());
                    SM.FiveXL__S_5XL = Convert.ToDouble(reader["S_5XL"].ToString());
                    SM.SixXL__S_6XL = Convert.ToDouble(reader["S_6XL"].ToString());
                    SM.SevenXL__S_7XL = Convert.ToDouble(reader["S_7XL"].ToString());
                    SM.EightXL__S_8XL = Convert.ToDouble(reader["S_8XL"].ToString());
                    SM.NineXL__S_9XL = Convert.ToDouble(reader["S_9XL"].ToString());
                    SM.TenXL__S_10XL = Convert.ToDouble(reader["S_10XL"].ToString());

                    if (reader["ColorId"] != null && reader["ColorId"].ToString() != "")
                    { SM.ColorIds__S_ColorIds = reader["ColorId"].ToString(); }

                    // Color__S_Color is set only when color_master has a name for the row's
                    // S_ColorIds.
                    if (reader["ColorName"] != null && reader["ColorName"].ToString() != "")
                    { SM.Color__S_Color = reader["ColorName"].ToString(); }

                    SM.AccName = reader["AccName"].ToString();


                    L1.Add(SM);
                }
                reader.Close();


                return L1;
            }
            catch (System.Exception ex)
            {
                // Same failure handling as the other list methods: close the reader, show and log
                // the message, return null.
                if (reader != null) reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                            MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                            " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion

    }
}
