/*
 * Reads, lists, checks and deletes rows of the MySQL items table and its related tables for
 * ItemDL. Each method stores the connection from objCmp.ConnectForReader in the shared cn field,
 * builds its SQL text, runs it and maps the result into ItemGroup or Item objects, a DataTable, a
 * count, or nothing. The list methods build their optional IN filters through AddInParameters,
 * which turns a comma-separated id string into numbered command parameters. Every public method
 * catches its own exceptions, shows the message in a MessageBox, writes it to oGlobal.objLog, and
 * returns a fallback value where it has a return type.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        #region Fetch

        /// <summary>
        /// Loads one row with flag G that is not marked deleted. When no row matches, the result is
        /// a new ItemGroup with its properties left at their defaults, not null. Null comes back
        /// only after a caught exception. That includes a FormatException when one of the integer
        /// columns is NULL, since DBNull becomes an empty string before Convert.ToInt32.
        /// </summary>
        public ItemGroup ReadGrpItem(long grpItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);

                MySqlCommand com = new MySqlCommand("select * from items where IM_ItemId=" + grpItemId + " and IM_Flag='G' AND IM_DeleteFlag != 'T' ", cn);
                MySqlDataReader dr = com.ExecuteReader();

                ItemGroup grpItm = new ItemGroup();
                if (dr.HasRows)
                {
                    // Only the first row is read; any further rows the query returns are ignored.
                    dr.Read();
                    grpItm.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    grpItm.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    grpItm.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    grpItm.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    grpItm.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    grpItm.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    grpItm.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    grpItm.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    grpItm.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());

                    long GroupNo = grpItm.Id__IM_ItemId;
                    string GrpName = GetItemName(GroupNo);
                    grpItm.GroupName = GrpName.ToString();
                    // This assignment comes last, so GroupName ends up holding the name that
                    // GetItemName finds for IM_GrpNo, the row's parent group number.
                    grpItm.GroupName = GetItemName(grpItm.GroupNo__IM_GrpNo);
                }
                // The reader is closed on both the found and the not-found path before the object
                // is returned.
                dr.Close();

                return grpItm;

            }
            catch (Exception ex)
            {
                // The message joins the runtime class name, this method's name, the exception text
                // and its source. It is shown to the user first and then written to the exception
                // log, and the method returns null as its failure value.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region Delete


        public int Delete_Torvavo(long ItemId, string flag)
        {
            try
            {
                ///item or group tableS
                cn = objCmp.ConnectForReader(0);
                MySqlCommand com;
                ///for group only
                if (flag == "G")
                {
                    // The IM_Flag condition limits the update to a group row with this id. A row
                    // of another kind that shares the id is left alone.
                    com = new MySqlCommand("Update  items set IM_DeleteFlag = 'T'  where IM_ItemId='" + ItemId + "'" + "and IM_Flag='" + flag + "'", cn);
                    com.ExecuteNonQuery();
                }
                ////for items only

                else if (flag == "I")
                {
                    com = new MySqlCommand("Update  items set IM_DeleteFlag = 'T'   where IM_ItemId='" + ItemId + "'" + " and IM_Flag='" + flag + "'", cn);
                    com.ExecuteNonQuery();

                    // Color, size and catalogue rows are deleted outright, not flagged. Resetting
                    // IM_DeleteFlag on the item later does not bring them back.
                    com = new MySqlCommand("delete from item_color where IM_ItemId='" + ItemId + "'", cn);
                    com.ExecuteNonQuery();

                    // From here on, each command gets the connection returned by a new
                    // ConnectForReader(0) call rather than the one used for the first two
                    // commands.
                    cn = objCmp.ConnectForReader(0);
                    com = new MySqlCommand("delete from item_size where IM_ItemId='" + ItemId + "'", cn);
                    com.ExecuteNonQuery();

                    cn = objCmp.ConnectForReader(0);
                    com = new MySqlCommand("delete from item_catalogue where IM_ItemId='" + ItemId + "'", cn);
                    com.ExecuteNonQuery();

                    cn = objCmp.ConnectForReader(0);
                    // The balance row is matched on IB_AccId against the item id and is only
                    // flagged. It stays in items_balance with IB_DeleteFlag set to T.
                    com = new MySqlCommand("Update  items_balance set IB_DeleteFlag = 'T'     where IB_AccId='" + ItemId + "' ", cn);
                    com.ExecuteNonQuery();
                }

                /////process item table to process.delete process if all item deleted
                else if (flag == "P")
                {
                    // Process rows get the same flag-only delete as groups, filtered by IM_Flag P.
                    com = new MySqlCommand("Update  items set IM_DeleteFlag = 'T' where IM_ItemId='" + ItemId + "'" + " and IM_Flag='" + flag + "'", cn);
                    com.ExecuteNonQuery();
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Removes rows instead of flagging them as Delete_Torvavo does. Flags G and SG share one
        /// branch, because the flag value itself goes into the IM_Flag condition. For I, it also
        /// clears item_color, item_size and items_balance rows, but item_catalogue is not touched.
        /// Any other flag runs nothing, and the return is 0 on every path.
        /// </summary>
        public int Delete(long ItemId, string flag)
        {
            try
            {
                ///item or group tableS
                cn = objCmp.ConnectForReader(0);
                MySqlCommand com;
                ///for group and sub group
                if (flag == "G" || flag == "SG")
                {
                    // The flag is written into the query as given, so for SG only a row stored
                    // with IM_Flag SG is removed.
                    com = new MySqlCommand("delete from items where IM_ItemId='" + ItemId + "'" + "and IM_Flag='" + flag + "'", cn);
                    com.ExecuteNonQuery();
                }
                ////for items only

                else if (flag == "I")
                {
                    com = new MySqlCommand("delete from items where IM_ItemId='" + ItemId + "'" + " and IM_Flag='" + flag + "'", cn);
                    com.ExecuteNonQuery();

                    com = new MySqlCommand("delete from item_color where IM_ItemId='" + ItemId + "'", cn);
                    com.ExecuteNonQuery();

                    com = new MySqlCommand("delete from item_size where IM_ItemId='" + ItemId + "'", cn);
                    com.ExecuteNonQuery();

                    // items_balance is cleared through a connection from a new ConnectForReader(0)
                    // call, matched on IB_AccId against the item id.
                    cn = objCmp.ConnectForReader(0);
                    com = new MySqlCommand("delete from items_balance where IB_AccId='" + ItemId + "' ", cn);
                    com.ExecuteNonQuery();
                }

                /////process item table to process.delete process if all item deleted
                else if (flag == "P")
                {
                    com = new MySqlCommand("delete from items where IM_ItemId='" + ItemId + "'" + " and IM_Flag='" + flag + "'", cn);
                    com.ExecuteNonQuery();
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Errors are shown and logged as in the other methods, and the caller still
                // receives 0.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Duplicate Entry

        /// <summary>
        /// Returns true when another row with the same flag already uses this name; the row with
        /// ItemId itself is left out, so an edit that keeps its own name is not a duplicate.
        /// Deleted rows are counted too, since the query does not filter on IM_DeleteFlag. On error
        /// it returns true, which reads as a duplicate.
        /// </summary>
        public bool IsDuplicate_ItemName(string ItemName, long ItemId, string ItemFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand com = new MySqlCommand("select count(*) from items where IM_ItemName=@ItemName and IM_ItemId!=" + ItemId

                    + " and IM_Flag=@ItemFlag"
                    , cn);
                com.Parameters.AddWithValue("@ItemName", ItemName);
                com.Parameters.AddWithValue("@ItemFlag", ItemFlag);

                // count(*) always yields exactly one row, so ExecuteScalar returns a value here
                // and the parse sees a whole number.
                int count = int.Parse(com.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Runs the same check as IsDuplicate_ItemName but on IM_ItemCode. It returns true when
        /// another row with this flag already has the code, leaving out the row ItemId itself.
        /// Deleted rows count too. On error it returns true, which a caller reads as a duplicate.
        /// </summary>
        public bool IsDuplicate_GroupCode(string GrpCode, long ItemId, string ItemFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand com = new MySqlCommand("select count(*) from items where IM_ItemCode=@GrpCode and IM_ItemId!=" + ItemId

                    + " and IM_Flag=@ItemFlag"
                    , cn);
                com.Parameters.AddWithValue("@GrpCode", GrpCode);
                com.Parameters.AddWithValue("@ItemFlag", ItemFlag);

                int count = int.Parse(com.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Runs the same name check as IsDuplicate_ItemName but takes an int id. On error it
        /// returns false, so a failed query reads as no duplicate.
        /// </summary>
        public bool IsDuplicate_Item(string ItemName, int ItemId, string ItemFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand com = new MySqlCommand("select count(*) from items where IM_ItemName=@ItemName and IM_ItemId!=" + ItemId

                    + " and IM_Flag=@ItemFlag"
                    , cn);
                com.Parameters.AddWithValue("@ItemName", ItemName);
                com.Parameters.AddWithValue("@ItemFlag", ItemFlag);

                int count = int.Parse(com.ExecuteScalar().ToString());
                if (count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        #region combo
        #region combo-itemGrp
        /// <summary>
        /// Lists rows of the given flag that are not marked deleted, sorted by name. It can filter
        /// on parent group numbers taken from the comma-separated GrpIds; an empty GrpIds means no
        /// group filter. For flag G, rows whose IM_GrpNo is 10001 are left out. Each ItemGroup gets
        /// only its id, name, group number and prefix. The result is an empty list when nothing
        /// matches and null after a caught error.
        /// </summary>
        public List<ItemGroup> comboItemGrp(string Flag, string GrpIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ItemGroup> lstItmGrp = new List<ItemGroup>();
                /// extract only active items
                string SQL = "";
                MySqlCommand com = new MySqlCommand("", cn);

                SQL = " select * from items where IM_Flag = @Flag  and   IM_DeleteFlag != 'T'  ";
                if (Flag == "G")
                {
                    SQL += "  and IM_GrpNo != 10001 ";
                }

                // GrpIds must not be null. The comparison with an empty string lets null through
                // to AddInParameters, where Split throws, and the catch then returns null.
                if (GrpIds != "")
                {
                    SQL = SQL + " and IM_GrpNo in (" + AddInParameters(com, "GrpId", GrpIds) + ") ";
                }
                SQL += " order by Im_ItemName ";

                // The parameters that AddInParameters attached earlier stay on the command when
                // CommandText is set afterwards; they are bound at ExecuteReader.
                com.CommandText = SQL;
                com.Parameters.AddWithValue("@Flag", Flag);

                MySqlDataReader dr = com.ExecuteReader();
                // Convert.ToInt32 on the string form throws for a NULL IM_GrpNo or an id beyond
                // the Int32 range. The catch then drops the partial list and returns null.
                while (dr.Read())
                {
                    ItemGroup itmgrp = new ItemGroup();
                    itmgrp.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    itmgrp.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    itmgrp.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    itmgrp.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    lstItmGrp.Add(itmgrp);
                }

                return lstItmGrp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <param name="Flag"> G</param>
        /// <param name="GrpIds">'0001,0002'</param>
        public List<ItemGroup> comboItemGrp(string Flag, string GrpIds, long Id)
        {
            try
            {
                // Works like the two-argument overload, plus Id. When Id is above 0 the list
                // narrows to that one item id; 0 or below adds no id filter.
                cn = objCmp.ConnectForReader(0);
                List<ItemGroup> lstItmGrp = new List<ItemGroup>();
                /// if no constraint then Id should be Zero
                /// and extract only active items
                string SQL = "";
                MySqlCommand com = new MySqlCommand("", cn);

                SQL = " select * from items where IM_Flag = @Flag  and   IM_DeleteFlag != 'T'  ";
                if (Flag == "G")
                {
                    SQL += "  and IM_GrpNo != 10001 ";
                }

                if (GrpIds != "")
                {
                    SQL = SQL + " and IM_GrpNo in (" + AddInParameters(com, "GrpId", GrpIds) + ") ";
                }
                if (Id>0)
                {
                    // Id is a long, so concatenating it gives only a number. For example, Id 25
                    // appends "and IM_ItemId in (25)".
                    SQL = SQL + " and IM_ItemId in (" + Id + ") ";
                }
                SQL += " order by Im_ItemName ";

                com.CommandText = SQL;
                com.Parameters.AddWithValue("@Flag", Flag);

                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    ItemGroup itmgrp = new ItemGroup();
                    itmgrp.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    itmgrp.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    itmgrp.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    itmgrp.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    lstItmGrp.Add(itmgrp);
                }

                return lstItmGrp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// DataTable form of the two-argument comboItemGrp. Fill adds all columns of the matching
        /// rows to the table the caller passes, on top of any rows it already holds, so a caller
        /// that wants only these rows clears it first. Nothing is returned. After an error, the
        /// table keeps whatever rows were loaded before it.
        /// </summary>
        public void comboItemGrp_dt(string Flag, string GrpIds, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);


                /// and extract only active items
                string SQL = "";

                SQL = " select * from items where IM_Flag = @Flag  and   IM_DeleteFlag != 'T'  ";
                if (Flag == "G")
                {
                    SQL += "  and IM_GrpNo != 10001 ";
                }

                // The command is created before the filters are built, because AddInParameters
                // attaches its parameters to it.
                MySqlCommand cmd = new MySqlCommand("", cn);
                if (GrpIds != "")
                {
                    SQL = SQL + " and IM_GrpNo in (" + AddInParameters(cmd, "GrpId", GrpIds) + ") ";
                }
                SQL += " order by Im_ItemName ";

                cmd.CommandText = SQL;
                MySqlDataAdapter com = new MySqlDataAdapter(cmd);
                // @Flag is added through the adapter's SelectCommand, which is the same cmd built
                // above, so it sits next to the group parameters.
                com.SelectCommand.Parameters.AddWithValue("@Flag", Flag);

                com.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion        

        #region combo-items
        /// <summary>
        ///  items created in item masters
        /// </summary>
        public List<ABM6_Item.Item> comboItemNew(string GrpNo, string flag)
        {
            try
            {
                // Lists items of the given flag that are not marked deleted, filling id, name,
                // code and alias. GrpNo is a comma-separated list of parent group numbers. An
                // empty string or exactly "0" lists every item of the flag. A value such as "0,5"
                // is not treated like "0" and is filtered to groups 0 and 5.
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Item.Item> lstItm = new List<ABM6_Item.Item>();
                string SQL = " select IM_ItemId,IM_ItemName,IM_ItemCode,IM_ItemAlias ";
                SQL = SQL + "  from items where IM_Flag=@flag AND IM_DeleteFlag != 'T' ";
                MySqlCommand com = new MySqlCommand("", cn);

                /// 0 should be short as grp no always positive else all items are enlisted
                if (GrpNo.Length > 0 && GrpNo != "0")
                {
                    SQL = SQL + "  and IM_GrpNo in (" + AddInParameters(com, "GrpNo", GrpNo) + ") ";
                }
                SQL = SQL + " order by IM_ItemName";
                com.CommandText = SQL;
                com.Parameters.AddWithValue("@flag", flag);


                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Item.Item itm = new ABM6_Item.Item();
                    // IM_ItemId is converted straight from the column value, not through its
                    // string form as in the group lists.
                    itm.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                    itm.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    itm.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    itm.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    lstItm.Add(itm);
                }

                return lstItm;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Extends the filtered group list with an exclusion list NotInIds and an inclusion list
        /// ItemIds, both on IM_ItemId; an empty string skips its filter. When both are given, a row
        /// must be in ItemIds and not in NotInIds.
        /// </summary>
        public List<ItemGroup> comboItemGrp(string Flag, string GrpIds, string NotInIds, string ItemIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ItemGroup> lstItm = new List<ItemGroup>();
                /// take only active items
                string SQL = "";
                MySqlCommand com = new MySqlCommand("", cn);

                SQL = " select * from items where IM_Flag = @Flag  and   IM_DeleteFlag != 'T'  ";
                if (Flag == "G")
                {
                    SQL += "  and IM_GrpNo != 10001 ";
                }
                if (GrpIds != "")
                {
                    // Each AddInParameters call here uses its own prefix, so the names GrpId0..,
                    // NotInId0.. and InItemId0.. do not collide on this command. Using one prefix
                    // twice on the same command would add the same parameter name twice.
                    SQL = SQL + " and IM_GrpNo in (" + AddInParameters(com, "GrpId", GrpIds) + ") ";
                }

                if (NotInIds != "")
                {
                    SQL = SQL + " and IM_ItemId not in (" + AddInParameters(com, "NotInId", NotInIds) + ") ";
                }
                if (ItemIds != "")
                {
                    SQL = SQL + " and IM_ItemId  in (" + AddInParameters(com, "InItemId", ItemIds) + ") ";
                }
                SQL = SQL + " order by Im_ItemName ";


                com.CommandText = SQL;
                com.Parameters.AddWithValue("@Flag", Flag);

                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    ItemGroup itmgrp = new ItemGroup();
                    itmgrp.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"].ToString());
                    itmgrp.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    itmgrp.GroupNo__IM_GrpNo = Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    itmgrp.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    lstItm.Add(itmgrp);
                }

                return lstItm;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists items of a flag with only id and name filled. A GrpNo above 0 limits the list to
        /// that one parent group; 0 or below returns every non-deleted item of the flag.
        /// </summary>
        public List<ABM6_Item.Item> comboItem(long GrpNo, string flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Item.Item> lstItm = new List<ABM6_Item.Item>();
                string SQL = "";
                MySqlCommand com;

                if (GrpNo > 0)
                {
                    SQL = "select * from items where IM_Flag=@flag and IM_GrpNo = " + GrpNo
                   + "     AND IM_DeleteFlag != 'T'  order by IM_ItemName";
                }
                else
                {
                    SQL = "select * from items where IM_Flag=@flag"
                   + "    AND IM_DeleteFlag != 'T'  order by IM_ItemName";
                }
                com = new MySqlCommand(SQL, cn);
                com.Parameters.AddWithValue("@flag", flag);

                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Item.Item itm = new ABM6_Item.Item();
                    itm.Id__IM_ItemId = Convert.ToInt32(dr["IM_ItemId"]);
                    itm.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    lstItm.Add(itm);
                }

                return lstItm;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion


        /// <summary>
        /// Reads every row of unit_master, with no filter or ordering in the query. Each Item it
        /// builds carries only the unit id from UM_Id and the unit code as UnitName.
        /// </summary>
        public List<ABM6_Item.Item> comboUnit()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Item.Item> lstItm = new List<ABM6_Item.Item>();
                MySqlCommand com = new MySqlCommand("select * from unit_master", cn);

                MySqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Item.Item itm = new Item();
                    itm.UnitId__IM_UnitId = Convert.ToInt32(dr["UM_Id"]);
                    itm.UnitName = dr["UM_UnitCode"].ToString();
                    lstItm.Add(itm);
                }

                return lstItm;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        private static string AddInParameters(MySqlCommand com, string prefix, string ids)
        {
            List<string> names = new List<string>();
            foreach (string part in ids.Split(','))
            {
                // Trimming spaces, then single quotes, then spaces again turns a part written as
                // '5'  with spaces around the quotes into plain 5.
                string value = part.Trim().Trim('\'').Trim();
                // The suffix counts from 0 by how many names this call has already added, so names
                // are unique within one call and prefix.
                string name = "@" + prefix + names.Count;
                long number;
                // An empty part, as in "1,,2", does not parse and is added as an empty string. A
                // leading-zero value such as "0001" is sent as the number 1.
                if (long.TryParse(value, out number))
                    com.Parameters.AddWithValue(name, number);
                else
                    com.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            // There is one name per part, in input order. Splitting an empty string still gives
            // one part, so the IN list has at least one entry for any non-null input.
            return string.Join(",", names);
        }
    }
}
