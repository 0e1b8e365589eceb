/*
 * Runs MySQL queries for tyre records, barcode lookups against stock, stock deletion with item
 * balance recomputation, barcode label staging in rpt_items, roll clearing and unclearing,
 * sale-rate updates, category lookups and an item's closing stock. Each method gets its connection
 * from objCmp.ConnectForReader and stores it in the shared cn field, so each call replaces the
 * connection held by the one before. Every method except Clear_Roll and UnClear_Roll catches all
 * exceptions, builds LogMessage from the class and method name, writes it through oGlobal.objLog
 * and returns a neutral value such as false, 0, null or an empty string. The barcode lookups only
 * log, while the other catching methods also show the message in a MessageBox. Methods taking a
 * DataTable by ref add rows to the caller's table rather than replacing it.
 */
using System;
using System.Data;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Reports whether another tyre already uses TyreName by counting rows with that name whose
        /// T_Id differs from Id. For example, if "X" exists only at T_Id 5, passing Id 5 returns
        /// false and passing Id 0 returns true. On any error it returns false, the same answer as
        /// "not a duplicate".
        /// </summary>
        public bool IsDuplicate_TyreMaster(string TyreName, long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader();

                MySqlCommand cmd = new MySqlCommand("select count(*) ctr from tyre_master where T_TyreName  = @TyreName and T_Id !=" + Id + " ", cn);
                cmd.Parameters.AddWithValue("@TyreName", TyreName);

                // count(*) comes back as a numeric object, so it is turned into text and parsed
                // into an int.
                int Ctr = int.Parse(cmd.ExecuteScalar().ToString());

                if (Ctr > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }


        /// <summary>
        /// The joins are written as WHERE conditions, so a tyre with no matching account_master or
        /// vehicle row is left out of the result. Each filter is added only when its argument is
        /// set: Id, AccId and vehicleId above zero, and StrName non-empty.
        /// </summary>
        public void ReadAll_TyreMaster(ref DataTable dt, long Id,long AccId ,long vehicleId, string StrName)
        {
            try
            {
                String Query = @" select T.*,AM.AM_AccName AccName, V.V_No vehicleNo from  tyre_master T , account_master AM, vehicle V ";

                Query += @"  where T_AccId  = AM.AM_AccId and T.T_vehicleId = V.V_Id " + Environment.NewLine;

                if (Id > 0)
                {
                    Query += " and  T_Id = " + Id;
                }
                // StrName is bound with a trailing "%", so "Ab" matches every tyre name that
                // starts with "Ab".
                if (StrName.Length > 0)
                {
                    Query += " and  T_TyreName like @StrName";
                }

                if (AccId > 0)
                {
                    Query += " and  T_AccId = " + AccId;
                }

                if (vehicleId > 0)
                {
                    Query += " and  T_vehicleId = " + vehicleId;
                }

                Query = Query + " order by T_SrNo;";

                cn = objCmp.ConnectForReader();

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                // The parameter is added in every case, but the query text refers to it only when
                // StrName is non-empty.
                da.SelectCommand.Parameters.AddWithValue("@StrName", StrName + "%");

                da.Fill(dt);

                cn.Close();

            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Returns 1 once the DELETE runs, even when no row had that T_Id, and 0 only when an
        /// exception is caught.
        /// </summary>
        public int Delete_TyreMaster(long Id)
        {

            try
            {

                cn = objCmp.ConnectForReader();

                String Query = " delete from tyre_master where T_Id ='" + Id + "' ; ";


                MySqlCommand cmd = new MySqlCommand(Query, cn);

                cmd.ExecuteNonQuery();

                return 1;

            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;


            }


        }

        /// <summary>
        /// Builds the next T_SrNo as the current maximum plus one, so a maximum of 41 gives 42.
        /// </summary>
        public int GetSrNo_TyreMaster()
        {
            try
            {
                cn = objCmp.ConnectForReader();
                int VoucherNo = 0;

                MySqlCommand cmdselect = new MySqlCommand("select max(T_SrNo) from tyre_master ", cn);

                MySqlDataReader dt = cmdselect.ExecuteReader();

                if (dt.HasRows)
                {
                    dt.Read();

                    // MAX over an empty table still returns one row, holding NULL, so the first
                    // serial number is 1.
                    if (dt.GetValue(0) is DBNull)
                    {
                        VoucherNo = 1;
                    }
                    else
                    {
                        // A maximum outside the int range makes int.Parse throw, and the method
                        // then returns 0.
                        VoucherNo = int.Parse(dt.GetValue(0).ToString());
                        VoucherNo++;
                    }
                }

                dt.Close();
                dt.Close();
                return VoucherNo;
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }

        }


        /// <summary>
        /// Finds stock_reference rows whose SR_Serialno equals BarCode exactly and whose SR_Clear
        /// is not 'T', joined to Items for the item name and group. No match gives an empty table,
        /// and an error gives null.
        /// </summary>
        public DataTable Read_Detail_Fom_Stock_usingBarcode_ZENVATEC(String BarCode)
        {
            try
            {
                String Query = " select SR.*,IM_ItemName,IM_GrpNo from stock_reference SR,Items I where SR.SR_ItemId = I.IM_ItemId  and SR_Clear != 'T'";

                Query = Query + " and  SR_Serialno = @BarCode  ";
                
                cn = objCmp.ConnectForReader();

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);

                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Runs the same query text as Read_Detail_Fom_Stock_usingBarcode_ZENVATEC: exact serial
        /// match, SR_Clear not 'T', empty table when nothing matches, null on error.
        /// </summary>
        public DataTable Read_Detail_Fom_Stock_usingBarcode(String BarCode)
        {
            try
            {
                String Query = " select SR.*,IM_ItemName,IM_GrpNo from stock_reference SR,Items I where SR.SR_ItemId = I.IM_ItemId  and SR_Clear != 'T'";

                Query = Query + " and  SR_Serialno = @BarCode  ";

                cn = objCmp.ConnectForReader();

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.SelectCommand.Parameters.AddWithValue("@BarCode", BarCode);

                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Splits the barcode from its end: the last three characters are the size, the three
        /// before them are the colour, and everything earlier is the item name. For "SHIRT012040"
        /// this gives Name "SHIRT", Color "12" and Size "4". A barcode shorter than six characters
        /// makes Substring throw, so the method returns null.
        /// </summary>
        public DataTable Read_Detail_Fom_Stock_usingBarcode_DNX(String BarCode)
        {
            try
            {
                int Cntr;
                Cntr = BarCode.Length;

                string Name = BarCode.Substring(0, Cntr - 6);
                string Color = BarCode.Substring(Cntr - 6, 3);
                string Size = BarCode.Substring(Cntr - 3);
                // Replace removes every zero, not only leading ones, so "100" becomes "1" and
                // "000" becomes an empty string before either value is compared.
                Size = Size.Replace("0", "");
                Color = Color.Replace("0", "");

                String Query = "";

                Query += " select S.*,IM_ItemName,IM_GrpNo,CM_ColorName ,Sum(S.S_Qty) Qty " + Environment.NewLine;
                Query += "  from stock_master S,Items I,color_master C " + Environment.NewLine;
                Query += "  where S.S_ItemId = I.IM_ItemId and C.CM_Id = S.S_ColorIds " + Environment.NewLine;
                Query += " and  S_Color = @Color and I.IM_Itemname = @Name and S.S_Size = @Size ";
                // Grouping gives one row per S_Godown, with Qty holding the sum of S_Qty for the
                // matching item, colour and size in that godown.
                Query += " group by S_Godown desc";
                cn = objCmp.ConnectForReader();

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.SelectCommand.Parameters.AddWithValue("@Color", Color);
                da.SelectCommand.Parameters.AddWithValue("@Name", Name);
                da.SelectCommand.Parameters.AddWithValue("@Size", Size);

                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Deletes the stock_master rows for one S_Id and voucher type, then recalculates the
        /// balances of every item they touched.
        /// </summary>
        public void Delete_Fromstock_master(long Id, String Flag)
        {

            try
            {

                cn = objCmp.ConnectForReader();

                // The affected item ids are read before the DELETE, because after it runs the rows
                // that hold them are gone. Grouping by S_ItemId yields each item once.
                String Query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dt1 = new DataTable();
                da.Fill(dt1);
                cn = objCmp.ConnectForReader();

                Query = "delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();

                // Each item is passed to UpdateUpdateopeningClosing_Stock only after the delete,
                // so the recalculation works on the reduced stock. An exception part way leaves
                // the rest of the items unrecalculated.
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dt1.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Clears this machine's rpt_items rows, then writes NoOfCopy label rows for each
        /// stock_master row the filter selects.
        /// </summary>
        public void Print_Barcode_StockSummary_DNX(String strQuery, int NoOfCopy)
        {
            try
            {

                // Only rows tagged with oGlobal.MacId are removed, so staging on other machines is
                // left in place.
                String Query = " delete from rpt_items where IM_MacId = " + oGlobal.MacId;

                cn = objCmp.ConnectForReader();

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.ExecuteNonQuery();

                Query = "";

                Query = Query + " select S.*,I.IM_ItemName ItemName,CM.CM_ColorName ColorName " + Environment.NewLine;
                Query = Query + "   from stock_master  S,Items I,color_master CM " + Environment.NewLine;
                Query = Query + "   where S.S_ItemId = I.IM_ItemId and CM.CM_Id = S.S_ColorIds " + Environment.NewLine;
                // strQuery is appended straight after the join conditions, so it must be empty or
                // start with a connector such as " and ".
                Query = Query + strQuery;
                Query = Query + "  order by S.S_Date,S.S_BillNo,I.IM_ItemName " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);

                DataTable dt = new DataTable();

                da.Fill(dt);

                // id stays 1 for the whole run, so every saved rpt_items row gets item id 1.
                int id = 1;

                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // One Rptitems object is filled per stock row and reused for each of its
                    // copies.
                    ABM6_Item.Defination.Rptitems RptObj = new ABM6_Item.Defination.Rptitems(objCmp, oGlobal);

                    RptObj.MacId__IM_MacId = oGlobal.MacId;
                    RptObj.Name__IM_ItemName = dt.Rows[i]["ItemName"].ToString();
                    RptObj.Extra1__IM_Extra1 = dt.Rows[i]["S_Size"].ToString();
                    RptObj.Extra2__IM_Extra2 = dt.Rows[i]["S_Color"].ToString();
                    RptObj.Extra3__IM_Extra3 = dt.Rows[i]["ColorName"].ToString();
                    // An empty or non-numeric S_Rate makes double.Parse throw. Rows saved before
                    // that point stay in rpt_items.
                    RptObj.SaleRate1__IM_SRate1 = double.Parse(dt.Rows[i]["S_Rate"].ToString());

                    // NoOfCopy of 3 saves three identical rows for this stock line, and a value of
                    // 0 or less saves none.
                    for (int j = 0; j < NoOfCopy; j++)
                    {

                        AmiData amiobj = new AmiData();
                        // SaveFlag is set back to "New" before each save, so each copy is saved as
                        // a new row.
                        RptObj.SaveFlag = "New";
                        RptObj.Id__IM_ItemId = id;

                        amiobj = RptObj;

                        int ReturnValue = ObjAmiDL.Save(amiobj);

                    }
                }
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        public void Clear_Roll(String RollNo, long ItemId)
        {
            cn = objCmp.ConnectForReader();
            String Query = "";

            DataTable dt = new DataTable();

            Query = " select S_RollNo,S_ItemId,S_Id,S_Year from stock_master where S_VoucherType = 'P'   and S_QtySign = '+'  and S_Cleared != 'T' ";

            if (RollNo != "")
            {
                Query += " and S_RollNo = @RollNo";
            }

            if (ItemId > 0)
            {
                Query += " and S_ItemId = " + ItemId;
            }

            MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
            if (RollNo != "")
            {
                da.SelectCommand.Parameters.AddWithValue("@RollNo", RollNo);
            }

            da.Fill(dt);

            int ctr = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {


                // The RollNo and ItemId arguments are overwritten with each selected row's values,
                // and the sale query and updates below use those.
                RollNo = dt.Rows[i]["S_RollNo"].ToString();
                ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                string S_Year = dt.Rows[i]["S_Year"].ToString();
                string S_Id = dt.Rows[i]["S_Id"].ToString();

                // SUM with no GROUP BY returns exactly one row. When no sales exist, Qty is NULL
                // and S_Id comes back empty.
                string Sqlsale = " select sum(S_Qty) Qty,S_Id from stock_master  where S_VoucherType in ('I','PR') ";

                Sqlsale = Sqlsale + "  and S_QtySign = '-'  and S_RollNo = @RollNo and S_ItemId = " + ItemId + " ";

                DataTable dtSale = new DataTable();

                MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(Sqlsale, cn);
                mySqlDataAdapter.SelectCommand.Parameters.AddWithValue("@RollNo", RollNo);

                mySqlDataAdapter.Fill(dtSale);

                for (int j = 0; j < dtSale.Rows.Count; j++)
                {

                    double Qty = 0;
                    string S_SRefNo = "";

                    // A NULL sum turns into an empty string through ToString, so Qty stays 0 and
                    // the roll stays 'F'.
                    if (dtSale.Rows[j]["Qty"] != null && dtSale.Rows[j]["Qty"].ToString() != "")
                    {
                        Qty = Convert.ToDouble(dtSale.Rows[j]["Qty"].ToString());
                    }

                    if (dtSale.Rows[j]["S_Id"] != null && dtSale.Rows[j]["S_Id"].ToString() != "")
                    {
                        S_SRefNo = dtSale.Rows[j]["S_Id"].ToString();
                    }

                    string ClearFlag = "F";
                    // Only a positive sold quantity sets 'T' and counts toward the message shown
                    // at the end.
                    if (Qty > 0)
                    {
                        ClearFlag = "T";
                        ctr++;
                    }
                    String Sql = "";

                    // The update touches every 'F' purchase row for this roll and item, not only
                    // row i, and stores the sold quantity in S_RcvdStock.
                    Sql = "  UPDATE stock_master  SET S_Cleared = '" + ClearFlag + "',S_RcvdStock = @Qty  where S_VoucherType in ('P') ";
                    Sql = Sql + "  and S_QtySign = '+'  and  S_RollNo = @RollNo and S_ItemId = " + ItemId + "    and S_Cleared = 'F' ;" + Environment.NewLine;

                    if (S_SRefNo != "")
                    {
                        // When the sale query returned an S_Id, the invoice_transaction line with
                        // that IT_Id, roll and item gets IT_RefId set to the purchase row's S_Id.
                        Sql = Sql + "  UPDATE invoice_transaction  SET IT_RefId = @RefId where IT_Id = @SRefNo ";
                        Sql = Sql + " and  IT_Desc3 = @RollNo and IT_ItemId = " + ItemId + " ;" + Environment.NewLine;
                    }
                    // This connection is also stored in cn, so the next row's sale query runs on
                    // it.
                    cn = objCmp.ConnectForReader(1);

                    MySqlCommand cmdUpdate = new MySqlCommand(Sql, cn);
                    cmdUpdate.Parameters.AddWithValue("@Qty", Qty);
                    cmdUpdate.Parameters.AddWithValue("@RollNo", RollNo);
                    if (S_SRefNo != "")
                    {
                        cmdUpdate.Parameters.AddWithValue("@RefId", S_Id);
                        cmdUpdate.Parameters.AddWithValue("@SRefNo", S_SRefNo);
                    }
                    cmdUpdate.ExecuteNonQuery();


                }

            }
            if (ctr > 0)
            {
                MessageBox.Show("Clear Record is" + ctr.ToString());
            }
        }
        public void UnClear_Roll(String RollNo, long ItemId)
        {
            cn = objCmp.ConnectForReader(1);
            String Query = "";

            DataTable dt = new DataTable();

            Query += "   select S_RollNo,S_Year,S_ItemId,S_Cleared from stock_master   where   S_VoucherType = 'P'   and S_QtySign = '+' and S_Cleared = 'T'   ";

            if (RollNo != "")
            {
                Query += " and S_RollNo = @RollNo";
            }

            if (ItemId > 0)
            {
                Query += " and S_ItemId = " + ItemId;
            }

            MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
            if (RollNo != "")
            {
                da.SelectCommand.Parameters.AddWithValue("@RollNo", RollNo);
            }

            da.Fill(dt);
            int ctr = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                RollNo = dt.Rows[i]["S_RollNo"].ToString();
                ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                string S_Year = dt.Rows[i]["S_Year"].ToString();
                string Sqlsale = " select count(*) from stock_master  where S_VoucherType in ('I','PR') ";

                Sqlsale = Sqlsale + " and S_QtySign = '-'  and S_RollNo = @RollNo and S_ItemId = " + ItemId;

                MySqlCommand cmdsale = new MySqlCommand(Sqlsale, cn);
                cmdsale.Parameters.AddWithValue("@RollNo", RollNo);

                // A roll with two outgoing rows gives 2 here and stays cleared.
                int saleqty = int.Parse(cmdsale.ExecuteScalar().ToString());

                if (saleqty == 0)
                {
                    String Sql = "";
                    // The reset also sets S_RcvdStock to 0, and the S_Year condition limits it to
                    // the selected row's year.
                    Sql = "  UPDATE stock_master  SET S_Cleared = 'F',S_RcvdStock =0  where S_VoucherType in ('P') ";
                    Sql = Sql + " and S_QtySign = '+'   and  S_RollNo = @RollNo and S_ItemId = " + ItemId + " and S_Year = @Year " + Environment.NewLine;
                    MySqlCommand cmdupdate = new MySqlCommand(Sql, cn);
                    cmdupdate.Parameters.AddWithValue("@RollNo", RollNo);
                    cmdupdate.Parameters.AddWithValue("@Year", S_Year);
                    cmdupdate.ExecuteNonQuery();
                    ctr++;
                }

            }
            if (ctr > 0)
            {
                MessageBox.Show("Unclear Record is " + ctr.ToString());
            }

        }

        /// <summary>
        /// Sets only IM_SRate1, one UPDATE per item in list order and outside any transaction.
        /// Items written before an exception keep their new rate, and an empty list changes
        /// nothing.
        /// </summary>
        public void update_Item(List<Item> lstItem)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    MySqlCommand cmd = new MySqlCommand("update items set IM_SRate1 =  @SRate1 where IM_ItemId='" + lstItem[i].Id__IM_ItemId + "'", cn);
                    cmd.Parameters.AddWithValue("@SRate1", lstItem[i].SaleRate1__IM_SRate1);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           }

        /// <summary>
        /// Returns one row per distinct SR_Serialno, with Display joining serial and size, so
        /// serial "A1" with size "M" shows as "A1-M".
        /// </summary>
        public void ReadAll_BarcodeFromItem(ref DataTable dt)
        {
            try
            {
                // With grouping by serial alone, SR_ItemId and SR_Size come from one of the
                // group's rows.
                String Query = " SELECT SR_Serialno,SR_ItemId,SR_Size,concat(SR_Serialno,'-',SR_Size) Display FROM  stock_reference  group by SR_Serialno"
                                + "   order by SR_Serialno "; ;

                cn = objCmp.ConnectForReader();

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);

                da.Fill(dt);

                cn.Close();

            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Adds category_master rows with the given CM_Flag to dt, narrowed to CM_GrpId only when
        /// GrpId is above zero.
        /// </summary>
        public void ReadAll_Category(String Flag, int GrpId, ref DataTable dt)
        {
            try
            {
                String Query = " SELECT *  from category_master where CM_Flag = @Flag ";

                if (GrpId > 0)
                {
                    Query += " and  CM_GrpId = '" + GrpId + "' ";
                }

                cn = objCmp.ConnectForReader();

                MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);

                da.Fill(dt);

                cn.Close();

            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Returns CM_Name for CM_Id = Id. It gives an empty string when no row matches or on
        /// error, and the last row read when several match.
        /// </summary>
        public String ReadAll_CategoryForSetting(long Id)
        {
            try
            {
                String Query = " SELECT *  from category_master where CM_Id = '" + Id + "' ";

                cn = objCmp.ConnectForReader();

                String CategName = "";

                MySqlCommand cmd = new MySqlCommand(Query, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    CategName = dr["CM_Name"].ToString();
                }
                dr.Close();

                return CategName;

            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Reads the items_balance row for objCmp.CurrentYear whose IB_AccId equals ItemId and
        /// returns its IB_Closing. It returns 0 when no row exists or when an exception is caught.
        /// </summary>
        public double GetItemStockByItemId(Int64 ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                double Stock = 0;

                string SqlBal = " select * from items_balance where   IB_Year = @Year and  IB_AccId = " + ItemId + " ";

                MySqlCommand cmd = new MySqlCommand(SqlBal, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    dr.Read();

                    if (dr["IB_Closing"].ToString() != "" && dr["IB_Closing"] != null)
                    {
                        Stock = Convert.ToDouble(dr["IB_Closing"]);
                    }
                    else
                    {
                        Stock = 0;

                    }
                }
                dr.Close();
                return Stock;
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


    }
}
