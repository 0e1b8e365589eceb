/*
 * Re-points the norvotor data at the torvavo master lists by matching names. Account ids in
 * voucher, reference and cheque tables, and item ids in invoice and purchase lines, are replaced
 * with the id of the torvavo account or item that has the same name. Each remapping region first
 * reads its rows into a DataTable. Then, for each row, it looks the name up in torvavo and updates
 * that row, keyed by the old id and the row's own key columns. ChangeData_Master replaces the
 * default database's account_master, account_detail and items with torvavo copies and zeroes
 * balances; the remapping joins read names through those same tables, so they only see the old ids
 * before it runs. All three methods share the partial class's cn, objCmp, LogMessage and oGlobal,
 * and report failures by dialog and log instead of throwing.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using LorraTor;
using ClassLibrary1;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

    /// <summary>
    /// Remaps account ids in the norvotor vouchers, reference, reference_transaction and cheque
    /// tables to the torvavo ids whose AM_AccName matches. Each region reads its rows first, then
    /// issues one update per row. Any exception stops the remaining regions, and rows already
    /// updated stay updated.
    /// </summary>
    public void ChangeData_vouchers_NORVOTOR()
    {
        try
        {
            #region Vouchers - AccId


            string strSql = " "; 

            // The outer select * over derived table A returns the join's columns unchanged. The
            // inner join keeps only vouchers whose V_AccId exists in account_master, so vouchers
            // with an unknown account are never read or remapped.
            strSql += " select * from ( " + Environment.NewLine;
            strSql += " select V_AccId,AM_AccName,V_Id,V_EntryType from vouchers IM,account_master AM where AM.AM_AccId = IM.V_AccId  ) A " + Environment.NewLine;

            // The tables are unqualified, so they resolve against the default database of this
            // connection, while the updates name norvotor explicitly. The two agree only when that
            // default is norvotor.
            cn=objCmp.ConnectForReader(1);


            MySqlDataAdapter adpt = new MySqlDataAdapter(strSql, cn);
            DataTable dt1 = new DataTable();
            // Fill loads every joined row before the loop starts, so updates made inside the loop
            // cannot change which rows are visited.
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                // Values go through ToString and Convert.ToInt64, so a null V_Id would become an
                // empty string and throw FormatException, ending the method through the catch.
                long cu_Old = Convert.ToInt64(dt1.Rows[i]["V_AccId"].ToString());
                long inv_Id = Convert.ToInt64(dt1.Rows[i]["V_Id"].ToString());
                string VType = dt1.Rows[i]["V_EntryType"].ToString();
                long cu_new = 0;
                string name = dt1.Rows[i]["AM_AccName"].ToString();

                // One lookup runs per voucher row. The name is bound as a parameter, so quotes or
                // other SQL characters in an account name stay part of the value.
                string Sql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                // If several torvavo accounts share the name, the last row returned wins. If none
                // match, cu_new stays 0 and the voucher is still updated to account id 0.
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    cu_new = Convert.ToInt64(dt2.Rows[j]["AM_AccId"].ToString());
                }

                // Example: a row with V_AccId 15 and V_Id 300, whose name matches torvavo id 42,
                // gives "set V_AccId = 42 where V_AccId = 15 and V_Id = 300 and V_EntryType =
                // @type". Because the old id is part of the key, a row whose account already
                // changed no longer matches.
                string Sql2 = " update norvotor.vouchers set V_AccId = " + cu_new + " where  V_AccId = " + cu_Old + "  and V_Id = " + inv_Id + " and V_EntryType = @type;" + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.Parameters.AddWithValue("@type", VType);
                cmd2.ExecuteNonQuery();

            }


            #endregion


            #region Reference - AccId

           

            strSql = " ";

            strSql += " select * from ( " + Environment.NewLine;
            // Same pattern as vouchers: R_Type plays the part of V_EntryType in the update key,
            // and references whose account is missing from account_master drop out of the join.
            strSql += " select R_AccId,AM_AccName,R_Id,R_Type from reference IM,account_master AM where AM.AM_AccId = IM.R_AccId ) A " + Environment.NewLine;

            // A connection is obtained again for this region, and all its lookups and updates run
            // on that cn.
            cn = objCmp.ConnectForReader(1);
          
            
            adpt = new MySqlDataAdapter(strSql, cn);
            dt1 = new DataTable();
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                long cu_Old = Convert.ToInt64(dt1.Rows[i]["R_AccId"].ToString());
                long inv_Id = Convert.ToInt64(dt1.Rows[i]["R_Id"].ToString());
                string VType = dt1.Rows[i]["R_Type"].ToString();
                long cu_new = 0;
                string name = dt1.Rows[i]["AM_AccName"].ToString();

                string Sql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    cu_new = Convert.ToInt64(dt2.Rows[j]["AM_AccId"].ToString());
                }

                // Example: R_AccId 8 on reference 51, with a torvavo match of 19, gives "set
                // R_AccId = 19 where R_AccId = 8 and R_Id = 51 and R_Type = @type".
                string Sql2 = " update norvotor.reference set R_AccId = " + cu_new + " where R_AccId = " + cu_Old + "   and R_Id = " + inv_Id + " and R_Type = @type;" + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.Parameters.AddWithValue("@type", VType);
                cmd2.ExecuteNonQuery();

            }

            #endregion

            #region Reference_Transaction - AccId

            

            strSql = " ";

            strSql += " select * from ( " + Environment.NewLine;
            // reference_transaction uses the same R_ column names as reference, so the loop below
            // differs from the previous one only in the table it updates.
            strSql += " select R_AccId,AM_AccName,R_Id,R_Type from reference_transaction IM,account_master AM where AM.AM_AccId = IM.R_AccId  ) A " + Environment.NewLine;

            cn = objCmp.ConnectForReader(1);
           

            adpt = new MySqlDataAdapter(strSql, cn);
            dt1 = new DataTable();
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                long cu_Old = Convert.ToInt64(dt1.Rows[i]["R_AccId"].ToString());
                long inv_Id = Convert.ToInt64(dt1.Rows[i]["R_Id"].ToString());
                string VType = dt1.Rows[i]["R_Type"].ToString();
                long cu_new = 0;
                string name = dt1.Rows[i]["AM_AccName"].ToString();

                string Sql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    cu_new = Convert.ToInt64(dt2.Rows[j]["AM_AccId"].ToString());
                }

                string Sql2 = " update norvotor.reference_transaction set R_AccId = " + cu_new + " where  R_AccId = " + cu_Old + " and R_Id = " + inv_Id + " and R_Type = @type; ;" + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.Parameters.AddWithValue("@type", VType);
                cmd2.ExecuteNonQuery();

            }

            #endregion



            #region z_cheque_master - AccId

            

            strSql = " ";

            strSql += " select * from ( " + Environment.NewLine;
            // The cheque's CM_BankId is joined to account_master, so the name looked up is that of
            // the bank account. With no type column, the update key is CM_BankId plus CM_Id.
            strSql += " select CM_BankId,AM_AccName,CM_Id from z_cheque_master IM,account_master AM where AM.AM_AccId = CM_BankId  ) A " + Environment.NewLine;

            cn = objCmp.ConnectForReader(1);
            

            adpt = new MySqlDataAdapter(strSql, cn);
            dt1 = new DataTable();
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                long cu_Old = Convert.ToInt64(dt1.Rows[i]["CM_BankId"].ToString());
                long inv_Id = Convert.ToInt64(dt1.Rows[i]["CM_Id"].ToString());

                long cu_new = 0;
                string name = dt1.Rows[i]["AM_AccName"].ToString();

                string Sql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    cu_new = Convert.ToInt64(dt2.Rows[j]["AM_AccId"].ToString());
                }

                // Example: CM_BankId 4 on cheque 12, with a torvavo match of 27, gives "set
                // CM_BankId = 27 where CM_BankId = 4 and CM_Id = 12".
                string Sql2 = " update norvotor.z_cheque_master set CM_BankId = " + cu_new + " where  CM_BankId = " + cu_Old + " and CM_Id = " + inv_Id + "  ;" + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.ExecuteNonQuery();

            }

            #endregion



            #region z_cheque_details PaytoId - AccId

          

            strSql = " ";

            // Unlike the other regions, this one reads without a join: the name comes from
            // CD_PaytoName stored on the cheque line itself. The table is named as norvotor
            // explicitly, and only rows with a positive CD_PaytoId are read.
            strSql += " SELECT CD_PaytoName,CD_PaytoId,CD_BookNo,CD_ChequeNo FROM `norvotor`.`z_cheque_details` where  CD_PaytoId > 0;  " + Environment.NewLine;

            cn = objCmp.ConnectForReader(1);
            

            adpt = new MySqlDataAdapter(strSql, cn);
            dt1 = new DataTable();
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                long cu_Old = Convert.ToInt64(dt1.Rows[i]["CD_PaytoId"].ToString());
                // Cheque and book numbers are kept as strings and bound as parameters, so they are
                // compared exactly as the reader returned them.
                string ChequeNo  = dt1.Rows[i]["CD_ChequeNo"].ToString();
                string BookNO  = dt1.Rows[i]["CD_BookNo"].ToString();

                long cu_new = 0;
                string name = dt1.Rows[i]["CD_PaytoName"].ToString();

                string Sql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    cu_new = Convert.ToInt64(dt2.Rows[j]["AM_AccId"].ToString());
                }

                // Example: payee 6 on book B1, cheque 1005, with a torvavo match of 31, gives "set
                // CD_PaytoId = 31 where CD_PaytoId = 6 and CD_ChequeNo = '1005' and CD_BookNo =
                // 'B1'".
                string Sql2 = " update norvotor.z_cheque_details set CD_PaytoId = " + cu_new + " where  CD_PaytoId = " + cu_Old + " and CD_ChequeNo = @chequeNo and CD_BookNo = @bookNo; ;" + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.Parameters.AddWithValue("@chequeNo", ChequeNo);
                cmd2.Parameters.AddWithValue("@bookNo", BookNO);
                cmd2.ExecuteNonQuery();

            }

            #endregion

        }
        catch (Exception ex)
        {
          
            // Builds a message like "Err ~ InvoiceDL ~  ChangeData_vouchers_NORVOTOR()  :
            // <message> Source : <source>". GetType() gives the runtime class name.
            LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            // The exception is not rethrown, so the method returns normally and a caller cannot
            // tell from the call alone that it failed.
            oGlobal.objLog.WriteExceptionLog(LogMessage);

        }

    }

    /// <summary>
    /// Remaps item ids in invoice and purchase lines to the torvavo item with the same IM_ItemName.
    /// The matching stock_master rows are moved in the same batch. These tables are unqualified, so
    /// the connection's default database decides which rows change.
    /// </summary>
    public void ChangeData_InvoicePurchaseItems_NORVOTOR()
    {
        try
        {

            #region InvoiceItems

            string strSql = " ";

            strSql += " select * from ( " + Environment.NewLine;
            // Invoice lines are joined to Items on IT_ItemId, so lines whose item id is missing
            // there are not read.
            strSql += " select IT_ItemId,IM_ItemName ,IT_Id from invoice_transaction IM,Items AM where AM.IM_ItemId = IM.IT_ItemId ) A " + Environment.NewLine;

            cn = objCmp.ConnectForReader(1);
           

            MySqlDataAdapter adpt = new MySqlDataAdapter(strSql, cn);
            DataTable dt1 = new DataTable();
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                long Id_Old = Convert.ToInt64(dt1.Rows[i]["IT_ItemId"].ToString());
                long inv_Id = Convert.ToInt64(dt1.Rows[i]["IT_Id"].ToString());
                long Id_new = 0;
                string name = dt1.Rows[i]["IM_ItemName"].ToString();

                // Items are matched by IM_ItemName in torvavo.items. As with accounts, the last
                // matching row wins, and no match leaves Id_new at 0.
                string Sql1 = " select IM_ItemId from torvavo.items where IM_ItemName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    Id_new = Convert.ToInt64(dt2.Rows[j]["IM_ItemId"].ToString());
                }



                string Sql2 = " update invoice_transaction set IT_ItemId = " + Id_new + " where  IT_ItemId = " + Id_Old + " and IT_Id = " + inv_Id + " ;" + Environment.NewLine;

                Sql2 = Sql2 + " update stock_master set S_ItemId = " + Id_new + " where  S_ItemId = " + Id_Old + "   and S_Id = " + inv_Id + "  and S_VoucherType in  (\'I\',\'SR\') " + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.ExecuteNonQuery();


            }



            #endregion

            #region Purchase

            strSql = " ";

            strSql += " select * from ( " + Environment.NewLine;
            // Grouping by IM.IT_ItemId returns one row per distinct item id, with IT_Id taken from
            // that group.
            strSql += " select IT_ItemId,IM_ItemName,IT_Id from purchase_transaction IM,Items AM where AM.IM_ItemId = IM.IT_ItemId group by IM.IT_ItemId ) A " + Environment.NewLine;

            // No new connection is fetched here; the purchase region reuses the cn from the
            // invoice region.
            adpt = new MySqlDataAdapter(strSql, cn);
            dt1 = new DataTable();
            adpt.Fill(dt1);

            for (int i = 0; i < dt1.Rows.Count; i++)
            {

                long Id_Old = Convert.ToInt64(dt1.Rows[i]["IT_ItemId"].ToString());
                long inv_Id = Convert.ToInt64(dt1.Rows[i]["IT_Id"].ToString());
                long Id_new = 0;
                string name = dt1.Rows[i]["IM_ItemName"].ToString();

                string Sql1 = " select IM_ItemId from torvavo.items where IM_ItemName = @name ";

                MySqlDataAdapter adpt1 = new MySqlDataAdapter(Sql1, cn);
                adpt1.SelectCommand.Parameters.AddWithValue("@name", name);
                DataTable dt2 = new DataTable();
                adpt1.Fill(dt2);
                for (int j = 0; j < dt2.Rows.Count; j++)
                {
                    Id_new = Convert.ToInt64(dt2.Rows[j]["IM_ItemId"].ToString());
                }

                string Sql2 = " update purchase_transaction set IT_ItemId = " + Id_new + " where  IT_ItemId = " + Id_Old + " and IT_Id = " + inv_Id + " ;" + Environment.NewLine;

                // Purchase stock rows are told apart from invoice stock rows by voucher types P
                // and PR, so both regions can share S_Id values without touching each other's
                // rows.
                Sql2 = Sql2 + " update stock_master set S_ItemId = " + Id_new + " where  S_ItemId = " + Id_Old + "   and S_Id = " + inv_Id + " and S_VoucherType in  (\'P\',\'PR\')  " + Environment.NewLine;

                MySqlCommand cmd2 = new MySqlCommand(Sql2, cn);
                cmd2.ExecuteNonQuery();


            }

            #endregion

        }
        catch (Exception ex)
        {

            LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);

        }
    }

    /// <summary>
    /// Rebuilds account_master, account_detail and items in the connection's default database as
    /// copies of the torvavo tables. It then clears balances to start the year.
    /// </summary>
    public void ChangeData_Master()
    {
        try
        {

            cn = objCmp.ConnectForReader(1);

            string strSql = "";



            // Each master table is dropped and recreated from torvavo with CREATE TABLE ...
            // SELECT, which copies columns and rows but creates no indexes or keys on the new
            // table.
            strSql += "  DROP TABLE IF EXISTS account_master;  " + Environment.NewLine;
            strSql += "  CREATE TABLE account_master   " + Environment.NewLine;
            strSql += "  SELECT *  " + Environment.NewLine;
            strSql += "  FROM   TORVAVO.account_master ;  " + Environment.NewLine;

            strSql += "   DROP TABLE IF EXISTS account_detail;  " + Environment.NewLine;
            strSql += "  CREATE TABLE account_detail   " + Environment.NewLine;
            strSql += "  SELECT *  " + Environment.NewLine;
            strSql += "  FROM   TORVAVO.account_detail ; " + Environment.NewLine;

            strSql += "   DROP TABLE IF EXISTS items;  " + Environment.NewLine;
            strSql += "  CREATE TABLE items   " + Environment.NewLine;
            strSql += "  SELECT *  " + Environment.NewLine;
            strSql += "  FROM   TORVAVO.items ; " + Environment.NewLine;


            // The balance statements follow the copies in the same script, so the account_master
            // and items updates act on the freshly copied rows.
            strSql += " delete from account_balance; " + Environment.NewLine;
            // Every copied account gets zero opening and closing, and every row gets the same
            // fixed year value.
            strSql += " update account_master Set AM_Opening  = 0,AM_Closing = 0,AM_Year = \'2017-2018\'; " + Environment.NewLine;
            strSql += " update account_balance Set AB_Opening  = 0,AB_Closing = 0; " + Environment.NewLine;
            strSql += " delete from items_balance; " + Environment.NewLine;
            strSql += " update iteMs Set IM_Opening  = 0,IM_Year = \'2017-2018\'; " + Environment.NewLine;
            strSql += " update items_balance Set IB_Opening  = 0; " + Environment.NewLine;

            MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
            // The whole script runs as one multi-statement command. If a statement fails, those
            // before it have already run, and the DROP and CREATE steps are not undone.
            cmd1.ExecuteNonQuery();

        }
        catch (Exception ex)
        {

            // Same reporting as the other methods: the failure is shown in a dialog and logged,
            // and the exception goes no further.
            LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);

        }
    }


    }
}
