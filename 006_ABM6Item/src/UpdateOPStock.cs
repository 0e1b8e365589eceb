/*
 * Rebuilds an item's per-year stock balance rows in items_balance from its opening quantity and
 * the signed quantities in stock_master. Each method deletes the item's balance rows, then walks
 * the financial years, summing stock movements dated from April 1 of the first year to March 31 of
 * the second, and saves one ItemBalance row per year through the AmiDataDL save call. The two
 * UpdateopeningClosing_Stock overloads take their years from the Year1, Year2… entries of the
 * company INI file and start from the item's IM_Year; the second one sends every connection and
 * save to a named database. UpdateopeningClosing_Stock_Transaction starts instead from the
 * company's current year and the opening already stored for it, rebuilding only that year and
 * later ones. The INI flag ItemBalanceOpening decides whether a year's closing carries forward as
 * the next year's opening; all methods return 1 on success and 0 on a failed save or any
 * exception.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using Weldano;
using LorraTor;

namespace ABM6_Item
{
   /// <summary>
   /// Holds only static methods and no fields, so each call reads the INI settings and the database
   /// afresh.
   /// </summary>
   public class UpdateOPStock
    {
        /// <summary>
        /// Recomputes every balance row of item AccId on the default connections. Any exception,
        /// for instance from parsing a malformed year string, is logged and turned into a return
        /// value of 0; a save returning 0 or less also stops the run with 0.
        /// </summary>
        public static int UpdateopeningClosing_Stock(long AccId, LorraTor.Company objCmp, LorraTor.ABM6_Global oGlobal, LorraTor.AmiDataDL ObjAmiDL)
        {
            try
            {
                oGlobal.objLog.WriteLog(" *********** Start Function *********** ");
                // Year holds how many YearN keys to scan; this first read is replaced by one of
                // the two reads below.
                int n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));

                string x___AccYear2 = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");
                // Year2 only picks the fallback for Year: with no Year2 key the count defaults to
                // 1, otherwise to 2; a Year entry that is present is used either way.
                if (x___AccYear2.ToLower() == "null")
                {
                    n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));

                }

                AmiData AmiObject = new AmiData();
                double _Opening = 0;
                string signOpening = "";
                string _sign = "";
                // Running quantity carried from year to year; it starts at the item's opening
                // quantity.
                double ___StockQty = 0;
                string _AsOnDate = "";
                // Will hold the item's start year as the four-digit code built below; it stays 0
                // when no item row is found, so every configured year then passes the filter in
                // the loop.
                int AccYear = 0;
                int n__Count = 1;
                // Reads the item's start year and opening quantity; if several rows matched, the
                // last one read wins.
                string _SqlString = "select * from items where  IM_ItemId = " + AccId + " ";
                MySqlConnection con__ = objCmp.ConnectForReader(1);
                MySqlCommand cmd__ = new MySqlCommand(_SqlString, con__);
                MySqlDataReader dr__ = cmd__.ExecuteReader();
                while (dr__.Read())
                {
                    _AsOnDate = dr__["IM_Year"].ToString();
                    int ind = _AsOnDate.IndexOf('-');
                    string _year1 = _AsOnDate.Substring(0, ind).ToString();
                    string _year2 = _AsOnDate.Substring(ind + 1).ToString();
                    // Builds a comparable year code from the last two digits of each year: IM_Year
                    // "2019-2020" splits into "2019" and "2020", giving "19" + "20" = 1920. A
                    // value with no '-' makes Substring throw, which the catch turns into 0.
                    string _Minyear = _year1.ToString().Substring(2) + _year2.ToString().Substring(2);
                    AccYear = int.Parse(_Minyear.ToString());
                        // New balances start with positive signs for both opening and closing.
                        _sign = "+";
                        signOpening = "+";
                        // An empty IM_Opening counts as zero; the running quantity then stays 0 as
                        // well.
                        if (dr__["IM_Opening"] != null && dr__["IM_Opening"].ToString() != "")
                        {
                            _Opening = Convert.ToDouble(dr__["IM_Opening"].ToString());
                            ___StockQty = _Opening;
                        }
                        else
                        {
                            _Opening = 0;
                        }
                 


                }

                oGlobal.objLog.WriteLog(" *********** Delete From Item_balance Where IM_AccId = " + AccId + " *********** ");
                con__ = objCmp.ConnectForReader(2);
                // Removes every existing balance row for the item before rebuilding, so a rerun
                // does not add duplicate years.
                cmd__ = new MySqlCommand("delete from items_balance where IB_AccId = " + AccId + "", con__);
                cmd__.ExecuteNonQuery();
                oGlobal.objLog.WriteLog(" *********** Delete SuccessFully : " + AccId + " *********** ");

                // Scans the INI keys Year1 … YearN in order; a missing key reads as "null" and is
                // skipped.
                for (int i = 1; i <= n___AccYear; i++)
                {
                    string ____accYear1 = "";
                    string ____accYear2 = "";
                    string ____AccYear = "";
                    int ____AccYear1 = 0;
                    string ____accYearMin = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + i, "null");
                    if (____accYearMin.ToLower() != "null")
                    {
                        int ind = ____accYearMin.IndexOf('-');
                        ____accYear1 = ____accYearMin.Substring(0, ind).ToString();
                        ____accYear2 = ____accYearMin.Substring(ind + 1).ToString();
                        // Same two-digit code as for the item year, e.g. "2021-2022" gives 2122,
                        // so each year can be compared with the item's start code.
                        ____AccYear = ____accYear1.ToString().Substring(2) + ____accYear2.ToString().Substring(2);
                        ____AccYear1 = int.Parse(____AccYear.ToString());
                        // Years before the item's start year get no row.
                        if (____AccYear1 >= AccYear)
                        {
                            // With ItemBalanceOpening at its default "F", only the item's own
                            // start year keeps the item opening; every later year starts from zero
                            // opening and zero running stock, so its closing is just that year's
                            // net movement. Any other value carries the previous year's closing
                            // quantity and sign into this year's opening.
                            if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "ItemBalanceOpening", "F") == "F")
                            {
                                if (AccYear == ____AccYear1)
                                {

                                }
                                else
                                {
                                    _Opening = 0;
                                    ___StockQty = 0;
                                }

                            }
                            else
                            {
                                // On the first qualifying year this is still the item opening from
                                // the items table, so the start year comes out the same under both
                                // settings.
                                _Opening = ___StockQty;
                                _sign = signOpening;
                            }


                            n__Count = n__Count + 1;

                            string _Year1 = "", _Year2 = "";
                            // The stock query covers April 1 of the first year through March 31 of
                            // the second, e.g. 2021-04-01 to 2022-03-31.
                            _Year1 = ____accYear1 + "-04-01";
                            _Year2 = ____accYear2 + "-03-31";
                            string sqlStock = "";
                            // Sums quantities per sign, giving at most one row per distinct
                            // S_QtySign value; the dates are bound as parameters.
                            sqlStock = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId;
                            sqlStock += " and  date(S_Date) BETWEEN   (@Year1) AND  ( @Year2) ";
                            sqlStock += "  group by S_QtySign ";
                            double calStock = 0;
                            double ____CalStock = 0;
                            con__ = objCmp.ConnectForReader(2);
                            cmd__ = new MySqlCommand(sqlStock, con__);
                            cmd__.Parameters.AddWithValue("@Year1", _Year1);
                            cmd__.Parameters.AddWithValue("@Year2", _Year2);
                            dr__ = cmd__.ExecuteReader();
                            if (dr__.HasRows)
                            {
                                while (dr__.Read())
                                {
                                    string ___A = "";
                                    ___A = dr__["S_QtySign"].ToString();
                                    // The '-' group counts as stock out; any other sign counts as
                                    // stock in, and if more than one such group comes back, the
                                    // last one read is kept.
                                    if (___A == "-")
                                    {
                                        calStock = Convert.ToDouble(dr__["OpngQty"].ToString());
                                    }
                                    else
                                    {
                                        ____CalStock = Convert.ToDouble(dr__["OpngQty"].ToString());
                                    }

                                }
                            }
                            dr__.Close();

                            // Closing = carried stock + inward − outward. Example: carried 10, '+'
                            // total 50, '-' total 20 gives 40 and closing sign "+"; a year with no
                            // movements leaves it unchanged.
                            ___StockQty = ___StockQty + ____CalStock - calStock;

                            // Zero counts as positive.
                            if (___StockQty >= 0)
                            {
                                signOpening = "+";
                            }
                            else
                            {
                                signOpening = "-";
                            }
                            // Only the opening is rounded to two decimals; the closing is stored
                            // as computed.
                            _Opening = Math.Round(_Opening, 2);

                            oGlobal.objLog.WriteLog(" *********** Insert Account Start. Id is " + AccId + " *********** ");

                            ItemBalance __Item = new ItemBalance();

                            // The row id is the year code, e.g. 2122 for 2021-2022.
                            __Item.Id__IB_Id = ____AccYear1;
                            __Item.Year1__IB_Year1 = ____accYear1;
                            __Item.Year2__IB_Year2 = ____accYear2;
                            // IB_Year keeps the raw INI string; this is the column the transaction
                            // method filters by CurrentYear.
                            __Item.Year__IB_Year = ____accYearMin;
                            __Item.Opening__IB_Opening = _Opening;
                            __Item.OpeningSign__IB_OpeningSign = _sign;
                            __Item.Closing__IB_Closing = ___StockQty;
                            __Item.ClosingSign__IB_ClosingSign = signOpening;
                            __Item.AccId__IB_AccId = AccId;
                            __Item.SaveFlag = "New";

                            // The ItemBalance is saved through its AmiData type with SaveFlag
                            // "New".
                            AmiObject = (AmiData)__Item;
                            AmiObject.SaveFlag = "New";
                            // A result of 0 or less ends the method with 0, skipping the remaining
                            // years.
                            int Done__ = ObjAmiDL.Save(AmiObject);
                            if (Done__ > 0)
                            {
                                oGlobal.objLog.WriteLog(" *********** Insert Account Success. Id is " + AccId + " *********** ");
                            }
                            else
                            {
                                oGlobal.objLog.WriteLog(" *********** Not Success. Id is " + AccId + " *********** ");
                                return 0;
                            }
                        }
                    }
                }
                oGlobal.objLog.WriteLog(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                return 1;
            }
            catch (Exception ex__)
            {
                oGlobal.objLog.WriteExceptionLog("################# *********** Err : " + ex__.Message + ", Id Is " + AccId + " *********** #################");
                return 0;
            }



        }
        /// <summary>
        /// Same rebuild as the overload above, but every connection is opened with
        /// ConnectForNewConnection(DBName) and each row is saved with Save(AmiObject, DBName), so
        /// the work targets the named database; the settings still come from oGlobal.CompanyIni.
        /// </summary>
        public static int UpdateopeningClosing_Stock(long AccId, LorraTor.Company objCmp, LorraTor.ABM6_Global oGlobal, string DBName, LorraTor.AmiDataDL ObjAmiDL)
        {
            try
            {
                oGlobal.objLog.WriteLog(" *********** Start Function *********** ");
                int n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));

                string x___AccYear2 = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");
                if (x___AccYear2.ToLower() == "null")
                {
                    n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));

                }

                AmiData AmiObject = new AmiData();
                double _Opening = 0;
                string signOpening = "";
                string _sign = "";
                double ___StockQty = 0;
                string _AsOnDate = "";
                int AccYear = 0;
                int n__Count = 1;
                // The item's start year and opening come from the items table of DBName.
                string _SqlString = "select * from items where  IM_ItemId = " + AccId + " ";
                MySqlConnection con__ = objCmp.ConnectForNewConnection(DBName);
                MySqlCommand cmd__ = new MySqlCommand(_SqlString, con__);
                MySqlDataReader dr__ = cmd__.ExecuteReader();
                while (dr__.Read())
                {
                    _AsOnDate = dr__["IM_Year"].ToString();
                    int ind = _AsOnDate.IndexOf('-');
                    string _year1 = _AsOnDate.Substring(0, ind).ToString();
                    string _year2 = _AsOnDate.Substring(ind + 1).ToString();
                    // As above, "2019-2020" becomes 1920.
                    string _Minyear = _year1.ToString().Substring(2) + _year2.ToString().Substring(2);
                    AccYear = int.Parse(_Minyear.ToString());
                    _sign = "+";
                    signOpening = "+";
                    if (dr__["IM_Opening"] != null && dr__["IM_Opening"].ToString() != "")
                    {
                        _Opening = Convert.ToDouble(dr__["IM_Opening"].ToString());
                        ___StockQty = _Opening;
                    }
                    else
                    {
                        _Opening = 0;
                    }



                }

                // The item reader is closed before the delete runs on a new connection.
                dr__.Close();
                oGlobal.objLog.WriteLog(" *********** Delete From Item_balance Where IM_AccId = " + AccId + " *********** ");
                con__ = objCmp.ConnectForNewConnection(DBName);
                // Clears all of the item's balance rows in DBName before the years are rebuilt.
                cmd__ = new MySqlCommand("delete from items_balance where IB_AccId = " + AccId + "", con__);
                cmd__.ExecuteNonQuery();
                oGlobal.objLog.WriteLog(" *********** Delete SuccessFully : " + AccId + " *********** ");

                for (int i = 1; i <= n___AccYear; i++)
                {
                    string ____accYear1 = "";
                    string ____accYear2 = "";
                    string ____AccYear = "";
                    int ____AccYear1 = 0;
                    string ____accYearMin = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + i, "null");
                    if (____accYearMin.ToLower() != "null")
                    {
                        int ind = ____accYearMin.IndexOf('-');
                        ____accYear1 = ____accYearMin.Substring(0, ind).ToString();
                        ____accYear2 = ____accYearMin.Substring(ind + 1).ToString();
                        ____AccYear = ____accYear1.ToString().Substring(2) + ____accYear2.ToString().Substring(2);
                        ____AccYear1 = int.Parse(____AccYear.ToString());
                        // Years earlier than the item's start code are skipped here too.
                        if (____AccYear1 >= AccYear)
                        {
                            // Same carry rule: "F" zeroes opening and running stock for every year
                            // after the start year; otherwise last year's closing and sign become
                            // this year's opening.
                            if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "ItemBalanceOpening", "F") == "F")
                            {
                                if (AccYear == ____AccYear1)
                                {

                                }
                                else
                                {
                                    _Opening = 0;
                                    ___StockQty = 0;
                                }

                            }
                            else
                            {
                                _Opening = ___StockQty;
                                _sign = signOpening;
                            }


                            n__Count = n__Count + 1;

                            string _Year1 = "", _Year2 = "";
                            // Date range April 1 of the first year to March 31 of the second.
                            _Year1 = ____accYear1 + "-04-01";
                            _Year2 = ____accYear2 + "-03-31";
                            string sqlStock = "";
                            sqlStock = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId;
                            sqlStock += " and  date(S_Date) BETWEEN   (@Year1) AND  ( @Year2) ";
                            sqlStock += "  group by S_QtySign ";
                            double calStock = 0;
                            double ____CalStock = 0;
                            con__ = objCmp.ConnectForNewConnection(DBName);
                            cmd__ = new MySqlCommand(sqlStock, con__);
                            cmd__.Parameters.AddWithValue("@Year1", _Year1);
                            cmd__.Parameters.AddWithValue("@Year2", _Year2);
                            dr__ = cmd__.ExecuteReader();
                            if (dr__.HasRows)
                            {
                                while (dr__.Read())
                                {
                                    string ___A = "";
                                    ___A = dr__["S_QtySign"].ToString();
                                    if (___A == "-")
                                    {
                                        calStock = Convert.ToDouble(dr__["OpngQty"].ToString());
                                    }
                                    else
                                    {
                                        ____CalStock = Convert.ToDouble(dr__["OpngQty"].ToString());
                                    }

                                }
                            }
                            dr__.Close();

                            // Running stock plus this year's inward total minus its outward total.
                            ___StockQty = ___StockQty + ____CalStock - calStock;

                            if (___StockQty >= 0)
                            {
                                signOpening = "+";
                            }
                            else
                            {
                                signOpening = "-";
                            }
                            _Opening = Math.Round(_Opening, 2);

                            oGlobal.objLog.WriteLog(" *********** Insert Account Start. Id is " + AccId + " *********** ");

                            ItemBalance __Item = new ItemBalance();

                            // Row id is the two-digit year code, as in the overload above.
                            __Item.Id__IB_Id = ____AccYear1;
                            __Item.Year1__IB_Year1 = ____accYear1;
                            __Item.Year2__IB_Year2 = ____accYear2;
                            __Item.Year__IB_Year = ____accYearMin;
                            __Item.Opening__IB_Opening = _Opening;
                            __Item.OpeningSign__IB_OpeningSign = _sign;
                            __Item.Closing__IB_Closing = ___StockQty;
                            __Item.ClosingSign__IB_ClosingSign = signOpening;
                            __Item.AccId__IB_AccId = AccId;
                            __Item.SaveFlag = "New";

                            AmiObject = (AmiData)__Item;
                            AmiObject.SaveFlag = "New";
                            // Saved into DBName; a non-positive result ends the method with 0.
                            int Done__ = ObjAmiDL.Save(AmiObject, DBName);
                            if (Done__ > 0)
                            {
                                oGlobal.objLog.WriteLog(" *********** Insert Account Success. Id is " + AccId + " *********** ");
                            }
                            else
                            {
                                oGlobal.objLog.WriteLog(" *********** Not Success. Id is " + AccId + " *********** ");
                                return 0;
                            }
                        }
                    }
                }
                oGlobal.objLog.WriteLog(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                return 1;
            }
            catch (Exception ex__)
            {
                oGlobal.objLog.WriteExceptionLog("################# *********** Err : " + ex__.Message + ", Id Is " + AccId + " *********** #################");
                return 0;
            }



        }
        /// <summary>
        /// Rebuilds the item's balances from the company's current year onward, seeding the first
        /// year's opening from the items_balance row already stored for CurrentYear rather than
        /// from the items table. Rows for earlier years are not deleted.
        /// </summary>
        public static int UpdateopeningClosing_Stock_Transaction(long AccId, LorraTor.Company objCmp, LorraTor.ABM6_Global oGlobal, LorraTor.AmiDataDL AmiDL)
        {
            try
            {
                AmiData AmiObject = new AmiData();
                string _sign = "";
                double _Opening = 0;
                // Row ids start at objCmp.MyYear and rise by one per year built.
                int AccYear = objCmp.MyYear;
                // Must run before the delete below, which removes this very row; with no matching
                // row the opening stays 0 and its sign empty.
                string _SqlString = "select IB_Opening,IB_OpeningSign" + "  from items_balance IB,items IM where IM.IM_ItemId = IB.IB_AccId and IB.IB_AccId = " + AccId + " and IB_Year = @CurrentYear";
                MySqlConnection con__ = objCmp.ConnectForReader(1);
                MySqlCommand cmd__ = new MySqlCommand(_SqlString, con__);
                cmd__.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                MySqlDataReader dr__ = cmd__.ExecuteReader();
                while (dr__.Read())
                {
                    _Opening = double.Parse(dr__["IB_Opening"].ToString());
                    _sign = dr__["IB_OpeningSign"].ToString();
                }

                // Same Year/Year2 logic as the other methods picks N; the YearN entry then gives
                // the loop's last start year.
                string x___AccYear2 = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year2", "null");
                int n___AccYear = 0;
                if (x___AccYear2.ToLower() == "null")
                {
                    n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "1"));
                }
                else
                {
                    n___AccYear = Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year", "2"));

                }

                string x__AccYear = objCmp.CurrentYear;

                // Takes the first four characters as the start year, e.g. CurrentYear "2021-2022"
                // gives 2021.
                string x__AccYear1 = x__AccYear.ToString().Substring(0, 4).ToString();
                int ___AccYear2 = int.Parse(x__AccYear1);

                // The last configured year, e.g. Year3 = "2023-2024", gives the end year 2023; if
                // that key is missing, the "null" fallback fails int.Parse and the method returns
                // 0 through the catch.
                string x__AccYear12 = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "Year" + n___AccYear, "null");
                string x__AccYear132 = x__AccYear12.ToString().Substring(0, 4).ToString();
                int ___AccYear132 = int.Parse(x__AccYear132);


                oGlobal.objLog.WriteLog_Balance(" *********** Delete From items_balance Where IB_AccId = " + AccId + " *********** ");
                con__ = objCmp.ConnectForReader(2);
                // Deletes only rows whose IB_Year1 is the current start year or later.
                cmd__ = new MySqlCommand("delete from items_balance where IB_AccId = " + AccId + " and IB_Year1 >= " + ___AccYear2 + "", con__);
                cmd__.ExecuteNonQuery();
                oGlobal.objLog.WriteLog_Balance(" *********** Delete items_balance : " + AccId + " *********** ");


                // Walks start years directly, one row per year inclusive: 2021 to 2023 builds
                // 2021-2022, 2022-2023 and 2023-2024.
                for (int i = ___AccYear2; i <= ___AccYear132; i++)
                {

                    double ___StockQty = 0;

                    string AccYearSign = "D";
                    string ___Strcmp = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpTYPE", "I");
                    // Covers April 1 of year i through March 31 of year i + 1.
                    string ____accYear1 = i.ToString() + "-04-01";
                    string ____accYear2 = (i + 1).ToString() + "-03-31";

                    string ___AccYear = "";

                    // IB_Year is rebuilt in the "YYYY-YYYY" form, e.g. "2022-2023".
                    string ____accYearMin = i.ToString() + "-" + (i + 1).ToString();

                    ___AccYear = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId;
                    ___AccYear += " and  date(S_Date) BETWEEN   (@Year1) AND  ( @Year2) ";
                    ___AccYear += "  group by S_QtySign ";
                    double calStock = 0;
                    double ____CalStock = 0;

                    con__ = objCmp.ConnectForReader(2); cmd__ = new MySqlCommand(___AccYear, con__);
                    cmd__.Parameters.AddWithValue("@Year1", ____accYear1);
                    cmd__.Parameters.AddWithValue("@Year2", ____accYear2);
                    dr__ = cmd__.ExecuteReader();
                    if (dr__.HasRows)
                    {
                        while (dr__.Read())
                        {
                            string _A = "";
                            _A = dr__["S_QtySign"].ToString();
                            if (_A == "-")
                            {
                                calStock = Convert.ToDouble(dr__["OpngQty"].ToString());
                            }
                            else
                            {
                                ____CalStock = Convert.ToDouble(dr__["OpngQty"].ToString());
                            }

                        }
                    }
                    dr__.Close();

                    // Closing for this year only: opening + inward − outward; e.g. opening 15, in
                    // 30, out 5 gives 40 with sign "+".
                    ___StockQty = _Opening + ____CalStock - calStock;

                    if (___StockQty >= 0)
                    {
                        AccYearSign = "+";
                    }
                    else
                    {
                        AccYearSign = "-";
                    }
                    // Only the opening is rounded to two decimals before saving.
                    _Opening = Math.Round(_Opening, 2);

                    oGlobal.objLog.WriteLog(" *********** Insert Account Start. Id is " + AccId + " *********** ");

                    ItemBalance __Item = new ItemBalance();

                    // Uses the running id from MyYear, not a year code.
                    __Item.Id__IB_Id = AccYear;
                    __Item.Year1__IB_Year1 = i.ToString();
                    __Item.Year2__IB_Year2 = (i + 1).ToString();
                    __Item.Year__IB_Year = ____accYearMin;
                    __Item.Opening__IB_Opening = _Opening;
                    __Item.OpeningSign__IB_OpeningSign = _sign;
                    __Item.Closing__IB_Closing = ___StockQty;
                    __Item.ClosingSign__IB_ClosingSign = AccYearSign;
                    __Item.AccId__IB_AccId = AccId;
                    __Item.SaveFlag = "New";

                    AmiObject = (AmiData)__Item;
                    AmiObject.SaveFlag = "New";
                    int Done__ = AmiDL.Save(AmiObject);
                    // The carry rule runs after the save and prepares the next year: with "F" the
                    // next year opens at zero and keeps the sign read from the stored row;
                    // otherwise this year's closing and sign become the next opening.
                    if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "ItemBalanceOpening", "F") == "F")
                    {
                        _Opening = 0;
                        ___StockQty = 0;
                    }
                    else
                    {
                        _Opening = ___StockQty;
                        _sign = AccYearSign;

                    }

                    // The save result is checked only after the carry step; a non-positive result
                    // returns 0.
                    if (Done__ > 0)
                    {
                        oGlobal.objLog.WriteLog(" *********** Insert Account Success. Id is " + AccId + " *********** ");
                    }
                    else
                    {
                        oGlobal.objLog.WriteLog(" *********** Not Success. Id is " + AccId + " *********** ");
                        return 0;
                    }
                    // Keeps ids consecutive across the years built.
                    AccYear = AccYear + 1;
                }
                oGlobal.objLog.WriteLog_Balance(" *********** End Function and Done Record Of  " + AccId + " *********** ");
                return 1;
            }
            catch (Exception ex__)
            {
                // Errors and the start and end markers go to the _Balance log calls here, while
                // per-row messages use the plain WriteLog.
                oGlobal.objLog.WriteExceptionLog_Balance("################# *********** Err : " + ex__.Message + ", Id Is " + AccId + " *********** #################");
                return 0;
            }



        }

    }
}
