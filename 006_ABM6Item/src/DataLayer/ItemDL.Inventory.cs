/*
 * Builds and runs MySQL queries that report item stock movement for an inventory view. Each query
 * starts from the items table, joined to the item's group row (another items row matched on
 * IM_GrpNo). It then left-joins stock_master sums grouped by S_ItemId, filtered by the company's
 * current year, an optional comma-separated account list, roll number, category and a date window.
 * ToInList turns the account list into a quoted SQL IN list for every query that filters on
 * accounts. ReadAllItemNew_Inventory maps the rows into Item objects,
 * ReadAllItemNew_Inventory_240217 returns the SQL text and can fill a DataTable with opening and
 * period quantities, and Get_GroupName_ItemName resolves an item's name and its group. The three
 * query methods catch any exception, show and log it, and return null or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Reflection;

using LorraTor;

using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;


namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {

        #region MemberFunctions

        /// <summary>
        /// Splits on commas, trims spaces and then single quotes from each piece, escapes it with
        /// MySqlHelper.EscapeString and wraps it in single quotes again, so "12, '15'" becomes
        /// '12','15'. Empty pieces between commas are kept as '' entries, and a single id gives a
        /// one-element list.
        /// </summary>
        private static string ToInList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(v => v.Trim().Trim('\''))
                .Select(v => "'" + MySqlHelper.EscapeString(v) + "'"));
        }

        /// <summary>
        /// Returns one Item per non-deleted item row whose IM_Flag equals Flag, with InQty and
        /// OutQty holding the summed '+' and '-' stock_master quantities in the dtF..dtT window.
        /// The shared cn field is replaced with the connection from objCmp.ConnectForReader(0).
        /// Name must not be null because its Length is read before the query runs.
        /// </summary>
        public List<Item> ReadAllItemNew_Inventory(string Name, string Flag, long GrpNo, string CompanyId, string RollNo, DateTime dtF, DateTime dtT, string Category)
        {

            // Declared outside the try so that the catch block can close a reader left open by a
            // failure partway through the read loop.
            MySqlDataReader dr = null;
            try
            {

                #region Local Variables

                cn = objCmp.ConnectForReader(0);
                List<Item> objL = new List<Item>();
                string S;
	          	int L ;

                string Std;
                string Edd;

                #endregion

                #region Code
                
				S =  Environment.NewLine ;
 				L= 0  ;
 				L = S.Length;
 				L = L-1;

                // Dates are cut to yyyy-MM-dd so they compare with date(S_Date) in the BETWEEN
                // clauses. Both ends are inclusive, so passing the same day as dtF and dtT matches
                // movement on that one day.
                Std = dtF.ToString("yyyy-MM-dd");
                Edd = dtT.ToString("yyyy-MM-dd");

                // For flag "P" the group rows come from items flagged 'I'. Both branches open the
                // outer "select * from (" that the later ") A" and joins close.
                if (Flag == "P")
                {

                    // The comma joins are turned into inner joins by the where clause, so an item
                    // whose group row or unit_master row is missing is dropped from the result
                    // entirely.
                    S = "select * from (" + Environment.NewLine +
                            "select A.*, B.GroupName,UM.UM_UnitCode UnitName from " +
                            "(Select * from items where IM_Flag ='" + MySqlHelper.EscapeString(Flag ?? "") + "'  AND IM_DeleteFlag != 'T' ) A, " +
                            "(select IM_ItemId, IM_ItemName GroupName from items where IM_Flag ='I'  AND IM_DeleteFlag != 'T' ) B, " +
                            "unit_master UM where A.IM_GrpNo = B.IM_ItemId  and A.IM_UnitId = UM.UM_Id " + Environment.NewLine;

                }
                else
                {

                    S = "select * from (" + Environment.NewLine;
                    S = S + "select A.*, B.GroupName,UM.UM_UnitCode UnitName from " + Environment.NewLine;

				    // Flag is escaped because it is placed inside quotes. In this branch the group
				    // rows for B are the items flagged 'G'. The rest of the text matches the 'P'
				    // branch, only split over more lines.
				    S = S +   "(  Select * from items where IM_Flag ='" +  MySqlHelper.EscapeString(Flag ?? "") + "'  AND IM_DeleteFlag != 'T' ) A, "  + Environment.NewLine;

                    S = S + "  (select IM_ItemId, IM_ItemName GroupName from items where IM_Flag ='G' " + Environment.NewLine;
                    S = S + "  AND IM_DeleteFlag != 'T' ) B, unit_master UM  " + Environment.NewLine;
                    S = S + "  where A.IM_GrpNo = B.IM_ItemId  and A.IM_UnitId = UM.UM_Id " + Environment.NewLine;
                
                }
                
                // A GrpNo of 0 means no group filter. The value is a long, so it is appended
                // without quotes.
                if (GrpNo != 0)
                {
                    S = S + " and A.IM_GrpNo=" + GrpNo + Environment.NewLine;
                }

                // This is an exact name match, not a LIKE search. An empty Name skips the filter
                // and lists every item in scope.
                if (Name.Length > 0)
                {
                    S = S + " and A.IM_ItemName = '" + MySqlHelper.EscapeString(Name) + "'" + Environment.NewLine;                
                }

				// Closes the item subquery and aliases it A. The B and C aliases used below belong
				// to this outer level, so they do not clash with the inner A and B.
				S =S + " order by A.IM_ItemName ) A" + Environment.NewLine;

                // B sums inward quantities per item. Its where clause fixes S_QtySign to '+', so
                // the ungrouped S_QtYSign column has a single value within each group.
                S = S + " left join (select Sum(S_Qty) InWord,S_QtYSign,S_ItemId from stock_master " + Environment.NewLine;
                S = S + " where  S_QtySign = '+'   " + Environment.NewLine;
                // The year is matched against objCmp.CurrentYear as a quoted string, so only
                // movement booked under the company's current year is summed.
                S = S + " AND   S_Year = '" + objCmp.CurrentYear + "'   " + Environment.NewLine;

                // CompanyId may hold several comma-separated account ids, and ToInList quotes each
                // of them. An empty string means that all accounts are counted.
                if (CompanyId != "")
                {
                    S = S + " and S_SalesAccId in (" + ToInList(CompanyId) + ") " + Environment.NewLine;
                }
                // The RollNo and Category filters apply inside each stock subquery, not to the
                // items. An item with no matching movement therefore still appears, with null
                // totals.
                if (RollNo != "")
                {
                    S = S + "  AND S_RollNo= '" + MySqlHelper.EscapeString(RollNo ?? "") + "' " + Environment.NewLine;
                }
                if (Category != "")
                {
                    S = S + "  AND S_Category= '" + MySqlHelper.EscapeString(Category ?? "") + "' " + Environment.NewLine;
                }


                S = S + " and  date(S_Date) BETWEEN   ('" + Std + "') AND  ( '" + Edd + "') " + Environment.NewLine;

                // Grouping per item gives the left join at most one row per item, so the item list
                // is not multiplied by the stock rows.
                S = S + "  Group By S_ItemId) B on A.Im_ItemId = B.S_ItemId  " + Environment.NewLine;

                // C mirrors B for '-' quantities but leaves out rows whose S_entryNo is 'SR', so
                // those outward entries are not counted in OutQty.
                S = S + " left join (select Sum(S_Qty) OutWord,S_QtYSign,S_ItemId from stock_master " + Environment.NewLine;
                S = S + " where S_QtySign = '-' and S_entryNo != 'SR' " + Environment.NewLine;
                S = S + " AND   S_Year = '" + objCmp.CurrentYear + "'   " + Environment.NewLine;

                // The same filters are repeated here so that the inward and outward totals cover
                // the same accounts, roll, category and dates.
                if (CompanyId != "")
                {
                    S = S + " and S_SalesAccId in( " + ToInList(CompanyId) + ") " + Environment.NewLine;
                }
                if (RollNo != "")
                {
                    S = S + "  AND S_RollNo= '" + MySqlHelper.EscapeString(RollNo ?? "") + "' " + Environment.NewLine;
                }
                if (Category != "")
                {
                    S = S + "  AND S_Category= '" + MySqlHelper.EscapeString(Category ?? "") + "' " + Environment.NewLine;
                }


                S = S + " and  date(S_Date) BETWEEN   ('" + Std + "') AND  ( '" + Edd + "') " + Environment.NewLine;

                S = S + "  Group By S_ItemId) C on A.Im_ItemId = C.S_ItemId " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(S, cn);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Item oItem = new Item();

                    // IM_ItemId, IM_UnitId and IM_GrpNo are converted without an emptiness check.
                    // A null in any of them throws, and the whole call then returns null.
                    oItem.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);

                    oItem.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oItem.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oItem.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    oItem.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    oItem.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    oItem.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    // Optional columns are copied only when their text is non-empty. A DBNull
                    // gives an empty ToString, so the Item keeps its default value for that
                    // property.
                    if (dr["IM_ItemDesc"].ToString() != "" && dr["IM_ItemDesc"] != null)
                    {
                        oItem.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    }
                    oItem.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    oItem.GroupName = dr["GroupName"].ToString();
                    oItem.UnitName = dr["UnitName"].ToString();

                    // Opening is the only optional numeric column that is set to 0 explicitly when
                    // it is empty. The other optional numbers simply keep their defaults.
                    if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                    {
                        oItem.Opening__IM_Opening = Convert.ToDouble(dr["IM_Opening"]);
                    }
                    else
                    {
                        oItem.Opening__IM_Opening = 0;
                    }

                    if (dr["IM_ReOrderLevel"].ToString() != "" && dr["IM_ReOrderLevel"] != null)
                    {
                        oItem.ReOrderLevel__IM_ReOrderLevel = Convert.ToInt32(dr["IM_ReOrderLevel"]);
                    }

                    oItem.UnitId__IM_UnitId = Convert.ToInt32(dr["IM_UnitId"]);

                    if (dr["IM_SRate1"].ToString() != "" && dr["IM_SRate1"] != null)
                    {
                        oItem.SaleRate1__IM_SRate1 = Convert.ToDouble(dr["IM_SRate1"].ToString());
                    }

                    if (dr["IM_PRate1"].ToString() != "" && dr["IM_PRate1"] != null)
                    {
                        oItem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dr["IM_PRate1"].ToString());
                    }

                    if (dr["IM_PRate2"].ToString() != "" && dr["IM_PRate2"] != null)
                    {
                        oItem.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dr["IM_PRate2"].ToString());
                    }

                    if (dr["IM_PRate3"].ToString() != "" && dr["IM_PRate3"] != null)
                    {
                        oItem.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dr["IM_PRate3"].ToString());
                    }

                    if (dr["IM_PRate4"].ToString() != "" && dr["IM_PRate4"] != null)
                    {
                        oItem.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dr["IM_PRate4"].ToString());
                    }

                    if (dr["IM_Packing"].ToString() != "" && dr["IM_Packing"] != null)
                    {
                        oItem.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    }

                    // Both date columns are parsed from their ToString text, so the parse follows
                    // the current culture's date format.
                    if (dr["IM_ExpDate"].ToString() != "" && dr["IM_ExpDate"] != null)
                    {
                        oItem.ExpDate__IM_ExpDate = Convert.ToDateTime(dr["IM_ExpDate"].ToString());
                    }

                    if (dr["IM_MfgDate"].ToString() != "" && dr["IM_MfgDate"] != null)
                    {
                        oItem.MFGdate__IM_MfgDate = Convert.ToDateTime(dr["IM_MfgDate"].ToString());
                    }

                    if (dr["IM_BrandId"].ToString() != "" && dr["IM_BrandId"] != null)
                    {
                        oItem.BrandId__IM_BrandId = Convert.ToInt64(dr["IM_BrandId"].ToString());
                    }
                    oItem.Composition__IM_Composition = dr["IM_Composition"].ToString();
                    oItem.ItemNumber__IM_ItemNumber = dr["IM_ItemNumber"].ToString();

                    if (dr["IM_ItemNo"].ToString() != "" && dr["IM_ItemNo"] != null)
                    {
                        oItem.ItemNo__IM_ItemNo = Convert.ToInt32(dr["IM_ItemNo"].ToString());
                    }

                    if (dr["IM_Vat"].ToString() != "" && dr["IM_Vat"] != null)
                    {
                        oItem.Vat__IM_Vat = Convert.ToDouble(dr["IM_Vat"].ToString());
                    }

                    if (dr["IM_AddTax"].ToString() != "" && dr["IM_AddTax"] != null)
                    {
                        oItem.AddTax__IM_AddTax = Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }

                    // InWord and OutWord are null for items that have no matching movement in the
                    // left-joined sums. InQty and OutQty then keep their Item defaults.
                    if (dr["InWord"].ToString() != "" && dr["InWord"] != null)
                    {
                        oItem.InQty = Convert.ToDouble(dr["InWord"]);
                    }

                    if (dr["OutWord"].ToString() != "" && dr["OutWord"] != null)
                    {
                        oItem.OutQty = Convert.ToDouble(dr["OutWord"]);
                    }

                    objL.Add(oItem);

                }
                dr.Close();

                return objL;

                #endregion

            }
            catch (Exception Err)
            {
                // Closes a reader that was left open by the failure. It then builds a message with
                // the class name, method name, error text and source, shows it in a MessageBox,
                // writes it to the exception log and returns null.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (Err.Message) + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds a per-item stock summary query. It gives opening movement from April 1 of the
        /// current year's start year up to the day before dtF, and period movement from dtF to dtT,
        /// plus the items_balance opening and closing for the current year. With QueryFlag false it
        /// also runs the query into dt, and with QueryFlag true it only returns the SQL. The text
        /// is returned in both cases, and an empty string is returned after an error.
        /// </summary>
        public string ReadAllItemNew_Inventory_240217(string Name, string Flag, long GrpNo, string CompanyId, string RollNo, DateTime dtF, DateTime dtT, string Category, ref DataTable dt, bool QueryFlag)
        {

            try
            {

                #region Local Variables

                string Std = dtF.ToString("yyyy-MM-dd");
                string Edd = dtT.ToString("yyyy-MM-dd");

                // The first four characters of CurrentYear are taken as the start year, so a
                // CurrentYear beginning YYYY gives an opening window that starts on YYYY-04-01.
                string YearFlag = objCmp.CurrentYear.Substring(0, 4);
                string OpenigDate = YearFlag + "-04-01";
                // The opening window ends the day before dtF so that movement on dtF counts only
                // in the period columns, not in both. When dtF is the opening date itself, Std1
                // falls before OpenigDate, BETWEEN matches nothing, and the opening sums become 0.
                DateTime iDate = dtF.AddDays(-1);
                string Std1 = iDate.ToString("yyyy-MM-dd");

                string Str;

                #endregion

                #region MyRegion

                Str = "";
                // ifnull turns missing movement into 0 for all four sums. IB_Opening and
                // IB_Closing stay null when the item has no items_balance row for the year.
                Str = Str + " select A.*,ifnull(B.opOutQty,0) opOutQty,ifnull(C.opInQty,0) opInQty ,ifnull(D.OutQty,0) OutQty,ifnull(E.InQty,0) InQty, " + Environment.NewLine;
                Str = Str + " IB.IB_Opening,IB.IB_Closing from " + Environment.NewLine;
                // Unlike the first reader, this item subquery has no IM_Flag or IM_DeleteFlag
                // filter and no unit join. Every item that has a matching group row is listed.
                Str = Str + " ( select I.IM_ItemId,I.IM_GrpNo,I.IM_Opening,I.IM_ItemName,I.IM_ItemCode,I.IM_PRate1,G.IM_ItemName GrpName " + Environment.NewLine;
                Str = Str + " from Items I ,Items G  " + Environment.NewLine;
                Str = Str + " where I.IM_GrpNo = G.IM_ItemId " + Environment.NewLine;

                if (GrpNo != 0)
                {
                    Str = Str + " and I.IM_GrpNo=" + GrpNo + Environment.NewLine;
                }

                if (Name.Length > 0)
                {
                    Str = Str + " and I.IM_ItemName = '" + MySqlHelper.EscapeString(Name) + "'" + Environment.NewLine;
                }

                Str = Str + " order by I.IM_ItemName ) A  " + Environment.NewLine;

                Str = Str + " left join  " + Environment.NewLine;
                // items_balance is joined on IB_AccId against the item id and limited to the
                // current year through IB_Year.
                Str = Str + " (select * from items_balance where IB_Year = '" + objCmp.CurrentYear + "') IB on  A.IM_ItemId = IB.IB_AccId  " + Environment.NewLine;

                Str = Str + " left join  " + Environment.NewLine; /////// Opening Out

                // B and C cover the opening window, and D and E repeat the same filters over
                // dtF..dtT. None of the four outward or inward sums here excludes any S_entryNo.
                Str = Str + " (select sum(S_Qty) opOutQty,S_ItemID  from stock_master " + Environment.NewLine;
                Str = Str + "  where   S_QtySign  = '-'    and   S_Year = '" + objCmp.CurrentYear + "'   " + Environment.NewLine;

                if (CompanyId != "")
                {
                    Str = Str + " and S_SalesAccId in (" + ToInList(CompanyId) + ") " + Environment.NewLine;
                }
                if (RollNo != "")
                {
                    Str = Str + "  AND S_RollNo= '" + MySqlHelper.EscapeString(RollNo ?? "") + "' " + Environment.NewLine;
                }
                if (Category != "")
                {
                    Str = Str + "  AND S_Category= '" + MySqlHelper.EscapeString(Category ?? "") + "' " + Environment.NewLine;
                }

                Str = Str + " and  date(S_Date) BETWEEN   ('" + OpenigDate + "') AND  ( '" + Std1 + "') " + Environment.NewLine;

                Str = Str + "  Group By S_ItemId ) B on A.Im_ItemId = B.S_ItemId  " + Environment.NewLine;

                Str = Str + " left join  " + Environment.NewLine;  /////// Opening In

                Str = Str + " (select sum(S_Qty) opInQty,S_ItemID  from stock_master " + Environment.NewLine;
                Str = Str + "  where   S_QtySign  = '+'    and   S_Year = '" + objCmp.CurrentYear + "'   " + Environment.NewLine;

                if (CompanyId != "")
                {
                    Str = Str + " and S_SalesAccId in (" + ToInList(CompanyId) + ") " + Environment.NewLine;
                }
                if (RollNo != "")
                {
                    Str = Str + "  AND S_RollNo= '" + MySqlHelper.EscapeString(RollNo ?? "") + "' " + Environment.NewLine;
                }
                if (Category != "")
                {
                    Str = Str + "  AND S_Category= '" + MySqlHelper.EscapeString(Category ?? "") + "' " + Environment.NewLine;
                }

                Str = Str + " and  date(S_Date) BETWEEN   ('" + OpenigDate + "') AND  ( '" + Std1 + "') " + Environment.NewLine;

                Str = Str + "  Group By S_ItemId ) C on A.IM_ItemId = C.S_ItemID  " + Environment.NewLine;

                Str = Str + " left join  " + Environment.NewLine;  /////// Period Out

                Str = Str + " (select sum(S_Qty) OutQty,S_ItemID  from stock_master " + Environment.NewLine;
                Str = Str + "  where   S_QtySign  = '-'    and   S_Year = '" + objCmp.CurrentYear + "'   " + Environment.NewLine;

                if (CompanyId != "")
                {
                    Str = Str + " and S_SalesAccId in (" + ToInList(CompanyId) + ") " + Environment.NewLine;
                }
                if (RollNo != "")
                {
                    Str = Str + "  AND S_RollNo= '" + MySqlHelper.EscapeString(RollNo ?? "") + "' " + Environment.NewLine;
                }
                if (Category != "")
                {
                    Str = Str + "  AND S_Category= '" + MySqlHelper.EscapeString(Category ?? "") + "' " + Environment.NewLine;
                }

                // Std and Edd bound the period sums in D and E, while OpenigDate and Std1 bound
                // the opening sums, so the two windows meet without overlapping.
                Str = Str + " and  date(S_Date) BETWEEN   ('" + Std + "') AND  ( '" + Edd + "') " + Environment.NewLine;

                Str = Str + "  Group By S_ItemId ) D on A.IM_ItemId = D.S_ItemID   " + Environment.NewLine;

                Str = Str + " left join  " + Environment.NewLine;  /////// Period In

                Str = Str + " (select sum(S_Qty) InQty,S_ItemID  from stock_master " + Environment.NewLine;
                Str = Str + "  where   S_QtySign  = '+'    and   S_Year = '" + objCmp.CurrentYear + "'   " + Environment.NewLine;

                if (CompanyId != "")
                {
                    Str = Str + " and S_SalesAccId in (" + ToInList(CompanyId) + ") " + Environment.NewLine;
                }
                if (RollNo != "")
                {
                    Str = Str + "  AND S_RollNo= '" + MySqlHelper.EscapeString(RollNo ?? "") + "' " + Environment.NewLine;
                }
                if (Category != "")
                {
                    Str = Str + "  AND S_Category= '" + MySqlHelper.EscapeString(Category ?? "") + "' " + Environment.NewLine;
                }

                Str = Str + " and  date(S_Date) BETWEEN   ('" + Std + "') AND  ( '" + Edd + "') " + Environment.NewLine;

                Str = Str + "  Group By S_ItemId ) E on A.IM_ItemId = E.S_ItemID  " + Environment.NewLine;

                #endregion

                // cn is replaced and the query is run only when QueryFlag is false. With QueryFlag
                // true, no connection is touched and dt is left as it was.
                if (!QueryFlag)
                {
                    cn = objCmp.ConnectForReader(0);
                    MySqlDataAdapter adpt = new MySqlDataAdapter(Str, cn);

                    // Fill adds rows to the caller's DataTable, so dt must already refer to a
                    // table, and any rows already in it are kept.
                    adpt.Fill(dt);
                }

                return Str;
            }
            catch (Exception Err)
            {
                // Shows and logs the error in the same format as the first reader. The empty
                // return value tells the caller that no query text was produced.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (Err.Message) + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Returns the name of item ID and writes its group number and the group row's own
        /// IM_ItemName into GrpNo and GrpName. The two reads use connection slots 1 and 2 in turn.
        /// If ID has no row, the returned name is empty and GrpNo keeps the caller's value, so the
        /// second lookup uses whatever GrpNo came in. GrpName is written only when that group row
        /// exists.
        /// </summary>
        public string Get_GroupName_ItemName(long ID, ref long GrpNo, ref string GrpName)
        {

            MySqlDataReader dr = null;
            try
            {

                #region Local Variables

                string iName = "";

                #endregion

                #region Code

                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("select IM_ItemName,IM_GrpNo from items where IM_ItemId='" + ID + "'", cn);
                dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    // Only the first returned row is read, so if several rows shared the same
                    // IM_ItemId the rest would be ignored.
                    dr.Read();
                    iName = dr["IM_ItemName"].ToString();
                    // Int64.Parse throws on an empty IM_GrpNo, which sends the call to the catch
                    // block and makes it return null.
                    GrpNo = Int64.Parse (dr["IM_GrpNo"].ToString ());
                }
                dr.Close();

                cn = objCmp.ConnectForReader(2);


                // The group's name is stored as the IM_ItemName of the items row whose IM_ItemId
                // equals the group number.
                MySqlCommand cmd1 = new MySqlCommand("select IM_ItemName from items where IM_ItemId='" + GrpNo + "'", cn);
                MySqlDataReader dr1 = cmd1.ExecuteReader();
                if (dr1.HasRows)
                {
                    dr1.Read();
                    GrpName = dr1["IM_ItemName"].ToString();
                }
                dr1.Close();

                #endregion

                return iName;
            }
            catch (Exception Err)
            {
                // Closes the first reader if it is still open, then shows and logs the error and
                // returns null, leaving GrpNo and GrpName with whatever values had been written
                // before the failure.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + (Err.Message) + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

    }
}
