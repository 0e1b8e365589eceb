/*
 * Copies master data from the norvotor database into torvavo and then repoints invoice and
 * purchase references at the torvavo accounts. The two transfer methods stage rows whose names
 * have no active match in torvavo into Temp tables. They then renumber those rows under a 799
 * prefix, with record numbers continuing from torvavo's highest MacId 99 record, and append them
 * to torvavo. The ChangeData methods look up each referenced account's name in
 * torvavo.account_master and rewrite the customer, agent and stock account ids in norvotor. They
 * can only resolve names that already exist in torvavo, which running the account transfer first
 * provides for names that were missing.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Data;
    using MySql.Data.MySqlClient;
    using LorraTor;
    using System.Windows.Forms;
    using ABM6_Account;
    using ClassLibrary1;

    public partial class InvoiceDL
    {
        #region "Data Transfer"
        /// <summary>
        /// Creates the data account master & account detail in Temp Tables
        /// </summary>
        public void InserttempData_Account()
        {
            try
            {
                string strSQL = "";
                // Each call takes a fresh connection from ConnectForReader(0) and stores it in the
                // shared field cn, which all later SQL in this method except the record number
                // read reuses.
                cn = objCmp.ConnectForReader(0);
                // The script drops and rebuilds both Temp tables, so rows left from an earlier run
                // never mix in; the unqualified table names are created in the database the
                // connection defaults to.
                strSQL = strSQL + " DROP TABLE IF EXISTS Tempaccount_master; " + Environment.NewLine;
                strSQL = strSQL + " CREATE TABLE Tempaccount_master  " + Environment.NewLine;
                strSQL = strSQL + " SELECT * " + Environment.NewLine;
                strSQL = strSQL + " FROM   norvotor.account_master " + Environment.NewLine;
                // The left join keeps only active norvotor accounts that have no active torvavo
                // account of the same name, and isnull(AccName) picks out those unmatched rows;
                // matching is by AM_AccName alone, never by id.
                strSQL = strSQL + "    WHERE AM_Accid in  ( " + Environment.NewLine;
                strSQL = strSQL + "  select AM_AccId from  " + Environment.NewLine;
                strSQL = strSQL + " (select AM_AccName,AM_AccId,AM_GrpNo from  norvotor.account_master where AM_Flag = 'A' ) A  " + Environment.NewLine;
                strSQL = strSQL + " left join " + Environment.NewLine;
                strSQL = strSQL + " (select AM_AccName AccName,AM_AccId AccId from  torvavo.account_master where AM_Flag = 'A') B " + Environment.NewLine;
                strSQL = strSQL + " on A.AM_AccName = B.AccName " + Environment.NewLine;
                strSQL = strSQL + " where  isnull(AccName)); " + Environment.NewLine;


                strSQL = strSQL + " DROP TABLE IF EXISTS Tempaccount_detail; " + Environment.NewLine;
                strSQL = strSQL + " CREATE TABLE Tempaccount_detail  " + Environment.NewLine;
                strSQL = strSQL + " SELECT * " + Environment.NewLine;
                strSQL = strSQL + " FROM   norvotor.account_detail " + Environment.NewLine;
                // Details use the same name test on account_master, so only the detail rows of the
                // staged accounts are copied.
                strSQL = strSQL + "    WHERE AD_Accid in  ( " + Environment.NewLine;
                strSQL = strSQL + "  select AM_AccId from  " + Environment.NewLine;
                strSQL = strSQL + " (select AM_AccName,AM_AccId,AM_GrpNo from  norvotor.account_master where AM_Flag = 'A' ) A  " + Environment.NewLine;
                strSQL = strSQL + " left join " + Environment.NewLine;
                strSQL = strSQL + " (select AM_AccName AccName,AM_AccId AccId from  torvavo.account_master where AM_Flag = 'A') B " + Environment.NewLine;
                strSQL = strSQL + " on A.AM_AccName = B.AccName " + Environment.NewLine;
                strSQL = strSQL + " where  isnull(AccName)); " + Environment.NewLine;

                // The drop, create, drop and create statements all run as one batch in a single
                // call.
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.ExecuteNonQuery();

                // cnNew is used only to read the current highest record number in the target
                // database.
                MySqlConnection cnNew = objCmp.ConnectForNewConnection("TORVAVO");


                int NewId = 0;
                // The next free record number is the highest AM_RecId with MacId 99 in the target
                // database, plus one. An empty result gives DBNull, and numbering then starts at
                // 1.
                cmd = new MySqlCommand(@"select max(AM_RecId) from account_master  where  AM_MacId=99 ", cnNew);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    NewId = 1;
                }
                else
                {
                    // int.Parse reads the stored record number only, without the base prefix.
                    NewId = int.Parse(dr.GetValue(0).ToString());
                    NewId++;
                }
                dr.Close();

                string strSql1 = " select * from Tempaccount_master";
                MySqlDataAdapter objDa1 = new MySqlDataAdapter(strSql1, cn);
                DataTable dt1 = new DataTable();
                objDa1.Fill(dt1);


                // Each staged account takes the next record number in row order, so ten rows
                // starting at NewId 5 get records 5 to 14.
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // The old id is kept so the row can be found again once its AM_AccId is
                    // overwritten.
                    long accid = Convert.ToInt64(dt1.Rows[i]["AM_AccId"].ToString());
                    Account objDL = new Account();
                    objDL.recordId__AM_RecId = NewId;
                    objDL.MacId__AM_MacId = 99;
                    var baseMacid = 7;
                    // Concatenating the 7 with MacId 99 gives the string "799", so baseMacid
                    // becomes 799.
                    baseMacid = int.Parse(baseMacid + objDL.MacId__AM_MacId.ToString());
                    // MasterIdDigits sets how many digits are reserved for the record number, with
                    // "5" passed as the fallback; it is read again for every row.
                    int digit = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                    long no = Convert.ToInt64(Math.Pow(10, digit));
                    // With 5 digits, no is 100000, so NewId 12 gives 799 * 100000 + 12 = 79900012.
                    objDL.Id__AM_AccId = baseMacid * no + NewId;

                    // Master and detail rows are rewritten in one batch keyed by the old id, so
                    // each detail row keeps pointing at its renumbered master.
                    strSql1 = " Update  Tempaccount_master set AM_AccId = " + objDL.Id__AM_AccId + ",AM_MacId = " + objDL.MacId__AM_MacId + ",AM_recId = " + objDL.recordId__AM_RecId + Environment.NewLine;
                    strSql1 = strSql1 + " where AM_AccId =" + accid + ";" + Environment.NewLine;
                    strSql1 = strSql1 + " Update  Tempaccount_detail set AD_AccId = " + objDL.Id__AM_AccId + Environment.NewLine;
                    strSql1 = strSql1 + " where AD_AccId =" + accid + ";" + Environment.NewLine;


                    cmd = new MySqlCommand(strSql1, cn);
                    cmd.ExecuteNonQuery();
                    NewId++;
                }

                // The Temp tables are appended to torvavo only after every row is renumbered;
                // insert with select * and no column list needs the Temp and target tables to have
                // the same column count and order.
                strSQL = "";
                strSQL = strSQL + " insert into torvavo.account_master  " + Environment.NewLine;
                strSQL = strSQL + " select * from Tempaccount_master;  " + Environment.NewLine;
                strSQL = strSQL + " insert into torvavo.account_detail  " + Environment.NewLine;
                strSQL = strSQL + " select * from Tempaccount_detail;  " + Environment.NewLine;
                cmd = new MySqlCommand(strSQL, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box and logged, and then the method returns
                // normally. Statements that already ran stay applied, since no transaction wraps
                // them.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Creates data items master tables in temp level
        /// </summary>
        public void InserttempData_Items()
        {
            try
            {
                string strSQL = "";
                // Staging works as for accounts: active items with flag 'I' whose IM_ItemName has
                // no active namesake in torvavo.items are copied into Tempitems.
                cn = objCmp.ConnectForReader(0);
                strSQL = strSQL + " DROP TABLE IF EXISTS Tempitems; " + Environment.NewLine;
                strSQL = strSQL + " CREATE TABLE Tempitems  " + Environment.NewLine;
                strSQL = strSQL + " SELECT * " + Environment.NewLine;
                strSQL = strSQL + " FROM   norvotor.items " + Environment.NewLine;
                strSQL = strSQL + "    WHERE IM_ItemId in  ( " + Environment.NewLine;
                strSQL = strSQL + "  select IM_ItemId from  " + Environment.NewLine;
                strSQL = strSQL + " (select IM_ItemName,IM_ItemId from  norvotor.items where IM_Flag = 'I' ) A  " + Environment.NewLine;
                strSQL = strSQL + " left join " + Environment.NewLine;
                strSQL = strSQL + " (select IM_ItemName ItemName,IM_ItemId ItemId from  torvavo.items where IM_Flag = 'I') B " + Environment.NewLine;
                strSQL = strSQL + " on A.IM_ItemName = B.ItemName " + Environment.NewLine;
                strSQL = strSQL + " where  isnull(ItemName)); " + Environment.NewLine;


                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.ExecuteNonQuery();

                MySqlConnection cnNew = objCmp.ConnectForNewConnection("TORVAVO");


                int NewId = 0;
                // This uses the same numbering as accounts, but the highest record number is read from items.
                cmd = new MySqlCommand(@"select max(IM_RecId) from items  where  IM_MacId =99 ", cnNew);
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    NewId = 1;
                }
                else
                {
                    NewId = int.Parse(dr.GetValue(0).ToString());
                    NewId++;
                }
                dr.Close();


                string strSql1 = " select * from Tempitems";
                MySqlDataAdapter objDa1 = new MySqlDataAdapter(strSql1, cn);
                DataTable dt1 = new DataTable();
                objDa1.Fill(dt1);

                // Items use the Account object only to hold the computed numbers, and the id
                // formula is the same, so NewId 3 with 5 digits gives 79900003.
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // accid holds the old item id for the where clause below.
                    long accid = Convert.ToInt64(dt1.Rows[i]["IM_ItemId"].ToString());
                    Account objDL = new Account();
                    objDL.recordId__AM_RecId = NewId;
                    objDL.MacId__AM_MacId = 99;
                    var baseMacid = 7;
                    baseMacid = int.Parse(baseMacid + objDL.MacId__AM_MacId.ToString());
                    int digit = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                    long no = Convert.ToInt64(Math.Pow(10, digit));
                    objDL.Id__AM_AccId = baseMacid * no + NewId;


                    // Only Tempitems is renumbered here; no detail table is touched for items.
                    strSql1 = " Update  Tempitems set IM_ItemId  = " + objDL.Id__AM_AccId + ",IM_MacId = " + objDL.MacId__AM_MacId + ",IM_recId = " + objDL.recordId__AM_RecId + Environment.NewLine;
                    strSql1 = strSql1 + " where IM_ItemId =" + accid + ";" + Environment.NewLine;

                    cmd = new MySqlCommand(strSql1, cn);
                    cmd.ExecuteNonQuery();
                    NewId++;
                }

                // Tempitems is appended to torvavo.items with select *, so both tables need
                // matching column layouts.
                strSQL = "";
                strSQL = strSQL + " insert into torvavo.items  " + Environment.NewLine;
                strSQL = strSQL + " select * from Tempitems;  " + Environment.NewLine;
                cmd = new MySqlCommand(strSQL, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // As in the account transfer, an error is shown and logged, and earlier statements
                // are not undone.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only created Temp tables for exiting records
        /// </summary>
        public void Create_TempTable()
        {

            // Each Temp table is rebuilt as a full copy of its torvavo table, with no name filter.
            string strSQL = "";
            strSQL = strSQL + " DROP TABLE IF EXISTS Tempaccount_master; " + Environment.NewLine;
            strSQL = strSQL + " CREATE TABLE Tempaccount_master  " + Environment.NewLine;
            strSQL = strSQL + " SELECT * " + Environment.NewLine;
            strSQL = strSQL + " FROM   torvavo.account_master; " + Environment.NewLine;

            strSQL = strSQL + " DROP TABLE IF EXISTS Tempaccount_detail; " + Environment.NewLine;
            strSQL = strSQL + " CREATE TABLE Tempaccount_detail  " + Environment.NewLine;
            strSQL = strSQL + " SELECT * " + Environment.NewLine;
            strSQL = strSQL + " FROM   torvavo.account_detail; " + Environment.NewLine;

            strSQL = strSQL + " DROP TABLE IF EXISTS Tempitems; " + Environment.NewLine;
            strSQL = strSQL + " CREATE TABLE Tempitems  " + Environment.NewLine;
            strSQL = strSQL + " SELECT * " + Environment.NewLine;
            strSQL = strSQL + " FROM   torvavo.items; " + Environment.NewLine;

            // The script runs on the connection objCmp opens for "norvotor", so the Temp tables
            // are created in that connection's default database. This method has no try/catch, so
            // any error reaches the caller.
            MySqlConnection cnn = objCmp.ConnectForNewConnection("norvotor");
            MySqlCommand cmd = new MySqlCommand(strSQL, cnn);
            cmd.ExecuteNonQuery();

        }
        /// <summary>
        /// Changes IM_CustId,IM_Agent Id in invoice of particular company
        /// </summary>
        public void ChangeData_InvoiceMaster_NORVOTOR()
        {
            try
            {
                string strSql = " ";

                // The outer select * from (...) A only wraps the join and returns the same rows.
                strSql = strSql + " select * from ( " + Environment.NewLine;
                // Each invoice's customer id is joined to its account name in the current
                // database, so it can be looked up by name in torvavo.
                strSql = strSql + " select IM_CustId,AM_AccName,IM_Id from invoice_master IM,account_master AM where AM.AM_AccId = IM.IM_CustId" +
                    " order by IM_InvNo ) A " + Environment.NewLine;
                // The unqualified invoice_master and account_master are read from the database of
                // the ConnectForReader(1) connection, while the updates below name norvotor
                // explicitly.
                cn = objCmp.ConnectForReader(1);
                MySqlDataAdapter objDa = new MySqlDataAdapter(strSql, cn);
                DataTable dt = new DataTable();
                objDa.Fill(dt);

                // For each invoice row there is one name lookup and one update batch.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long accid = Convert.ToInt64(dt.Rows[i]["IM_CustId"].ToString());
                    long vmid = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    long accid1 = 0;
                    string accName = dt.Rows[i]["AM_AccName"].ToString();
                    // The name is passed as a parameter, so names containing quotes need no
                    // escaping.
                    string strSql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @AccName ";
                    MySqlDataAdapter objDa1 = new MySqlDataAdapter(strSql1, cn);
                    objDa1.SelectCommand.Parameters.AddWithValue("@AccName", accName);
                    DataTable dt1 = new DataTable();
                    objDa1.Fill(dt1);
                    // If several torvavo accounts share the name, the last row read wins. If none
                    // does, accid1 stays 0 and the updates write 0.
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        accid1 = Convert.ToInt64(dt1.Rows[j]["AM_AccId"].ToString());
                    }


                    // Both updates also match the invoice id, so only this invoice and its stock
                    // rows whose S_Id equals IM_Id change, even when many invoices share the
                    // customer.
                    strSql = " update norvotor.invoice_master set IM_CustId = " + accid1 + " where IM_CustId = " + accid + " and IM_Id = " + vmid + " ;" + Environment.NewLine;
                    strSql = strSql + " update norvotor.stock_master set S_AccId = " + accid1 + " where  S_AccId = " + accid + "   and S_Id  = " + vmid + "  ; " + Environment.NewLine;

                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    cmd1.ExecuteNonQuery();
                }

                strSql = " ";

                strSql = strSql + " select * from ( " + Environment.NewLine;
                // The agent pass repeats the lookup for IM_AgentId, and IM_AgentId > 0 skips
                // invoices that have no agent.
                strSql = strSql + " select IM_AgentId,AM_AccName ,IM_Id from invoice_master IM,account_master AM where AM.AM_AccId = IM.IM_AgentId and IM_AgentId > 0  ) A " + Environment.NewLine;
                objDa = new MySqlDataAdapter(strSql, cn);
                dt = new DataTable();
                objDa.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long accid = Convert.ToInt64(dt.Rows[i]["IM_AgentId"].ToString());
                    long vmid = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    long accid1 = 0;
                    string accName = dt.Rows[i]["AM_AccName"].ToString();
                    string strSql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @AccName ";
                    MySqlDataAdapter objDa1 = new MySqlDataAdapter(strSql1, cn);
                    objDa1.SelectCommand.Parameters.AddWithValue("@AccName", accName);
                    DataTable dt1 = new DataTable();
                    objDa1.Fill(dt1);
                    // Same rule as for customers: the last match wins, and no match leaves 0.
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        accid1 = Convert.ToInt64(dt1.Rows[j]["AM_AccId"].ToString());
                    }

                    strSql = " update norvotor.invoice_master set IM_AgentId = " + accid1 + " where IM_AgentId = " + accid + "  and IM_Id = " + vmid + " ;" + Environment.NewLine;
                    // Stock rows are matched on S_AccId equal to the old agent id, so stock rows
                    // booked to the agent for this invoice are repointed too.
                    strSql = strSql + " update norvotor.stock_master set S_AccId = " + accid1 + " where  S_AccId = " + accid + "  and S_Id = " + vmid + " ; " + Environment.NewLine;

                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and updates already run for earlier rows stay in
                // place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Changes IM_CustId,IM_Agent Id in Purchase of particular company
        /// </summary>
        public void ChangeData_PurchaseMaster_NORVOTOR()
        {
            // This method runs the same two passes as the invoice method, against purchase_master.
            // The customer select here has no order by, so rows come in whatever order the server
            // returns.
            try
            {
                string strSql = " ";

                strSql = strSql + " select * from ( " + Environment.NewLine;
                strSql = strSql + " select IM_CustId,AM_AccName ,IM_Id from purchase_master IM,account_master AM where AM.AM_AccId = IM.IM_CustId ) A " + Environment.NewLine;
                cn = objCmp.ConnectForReader(1);
                MySqlDataAdapter objDa = new MySqlDataAdapter(strSql, cn);
                DataTable dt = new DataTable();
                objDa.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long accid = Convert.ToInt64(dt.Rows[i]["IM_CustId"].ToString());
                    long vmid = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    long accid1 = 0;
                    string accName = dt.Rows[i]["AM_AccName"].ToString();
                    string strSql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @AccName ";
                    MySqlDataAdapter objDa1 = new MySqlDataAdapter(strSql1, cn);
                    objDa1.SelectCommand.Parameters.AddWithValue("@AccName", accName);
                    DataTable dt1 = new DataTable();
                    objDa1.Fill(dt1);
                    // If several accounts share the name, the last one read is used, and a name
                    // missing from torvavo leaves accid1 at 0.
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        accid1 = Convert.ToInt64(dt1.Rows[j]["AM_AccId"].ToString());
                    }


                    // Updates are keyed by both the old account id and IM_Id, and stock rows are
                    // matched by S_Id equal to the purchase's IM_Id.
                    strSql = " update norvotor.purchase_master set IM_CustId = " + accid1 + " where IM_CustId = " + accid + "   and IM_Id = " + vmid + ";" + Environment.NewLine;
                    strSql = strSql + " update norvotor.stock_master set S_AccId = " + accid1 + " where  S_AccId = " + accid + "  and S_Id = " + vmid + "  ; " + Environment.NewLine;

                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    cmd1.ExecuteNonQuery();
                }

                strSql = " ";

                strSql = strSql + " select * from ( " + Environment.NewLine;
                // IM_AgentId > 0 leaves out purchases without an agent.
                strSql = strSql + " select IM_AgentId,AM_AccName ,IM_Id from purchase_master IM,account_master AM where AM.AM_AccId = IM.IM_AgentId  and  IM_AgentId > 0 ) A " + Environment.NewLine;
                objDa = new MySqlDataAdapter(strSql, cn);
                dt = new DataTable();
                objDa.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long accid = Convert.ToInt64(dt.Rows[i]["IM_AgentId"].ToString());
                    long vmid = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    long accid1 = 0;
                    string accName = dt.Rows[i]["AM_AccName"].ToString();
                    string strSql1 = " select AM_AccId from torvavo.account_master where AM_AccName = @AccName ";
                    MySqlDataAdapter objDa1 = new MySqlDataAdapter(strSql1, cn);
                    objDa1.SelectCommand.Parameters.AddWithValue("@AccName", accName);
                    DataTable dt1 = new DataTable();
                    objDa1.Fill(dt1);
                    // Same rule: the last match wins and no match writes 0.
                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        accid1 = Convert.ToInt64(dt1.Rows[j]["AM_AccId"].ToString());
                    }

                    strSql = " update norvotor.purchase_master set IM_AgentId = " + accid1 + " where IM_AgentId = " + accid + "   and IM_Id = " + vmid + ";" + Environment.NewLine;
                    // The stock update is limited to this purchase's S_Id and to rows still
                    // holding the old agent id.
                    strSql = strSql + " update norvotor.stock_master set S_AccId = " + accid1 + " where  S_AccId = " + accid + "   and S_Id = " + vmid + "; " + Environment.NewLine;

                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The failure is shown and logged, the method returns normally, and earlier
                // updates are kept.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        #endregion Data Transfer

    }
}
