/*
 * Reads item rows from MySQL into Item objects and answers whether an item or a group may be
 * deleted. Each method gets a connection from objCmp, stores it in the shared cn field, builds its
 * query, and then either maps the first returned row onto a new Item or reads a count. The read
 * methods return an empty Item when no row matches and null when an exception is caught, after
 * showing the message in a MessageBox and writing it to the exception log. The delete checks
 * return true for "in use" and run their count queries in a fixed order, stopping at the first
 * query that settles the answer.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Web.Script.Serialization;
using LorraTor;
using MySql.Data.MySqlClient;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Reads one item with its group, unit and HSN details and its balance row for the current
        /// year. items is self-joined (I2 is the row whose IM_ItemId equals the item's IM_GrpNo),
        /// and unit_master and g_hsn_master are inner-joined. If the group, unit or HSN row is
        /// missing, the query returns nothing and the caller gets an empty Item.
        /// </summary>
        public Item ReadItem(Int64 ItemId)
        {
            // Declared outside the try so the catch block can close a reader that is still open.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader();
                Item obj = new Item();
                string Qry = "select * from  (  ";
                Qry = Qry + "select I1.*,I2.IM_ItemName GrpName,I2.IM_Extra5 Godown,I2.IM_ItemNumber Series,UM.UM_Unit Unit ,HM.HM_HSNCode HSNCode  from items I1,items I2,unit_master UM, g_hsn_master HM where I1.IM_UnitId = UM.UM_Id  and I1.IM_HSNId = HM.HM_Id and  I1.IM_GrpNo = I2.IM_ItemId and I1.IM_ItemId=" + ItemId + " and I1.IM_Flag='I'";
                // The year test is in the ON clause of the left join, so an item with no
                // items_balance row for objCmp.CurrentYear is still returned, with nulls in the B
                // columns.
                Qry = Qry + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                dr = cmd.ExecuteReader();
                // Only the first row is read, because ItemId is used as the key of a single item.
                if (dr.HasRows)
                {
                    dr.Read();
                    // A null column reads as DBNull, and its ToString() is the empty string, so
                    // Convert.ToInt32 throws a FormatException here. That sends control to the
                    // catch block, and the method returns null.
                    obj.Id__IM_ItemId = System.Convert.ToInt32(dr["IM_ItemId"].ToString());
                    obj.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    obj.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    obj.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    obj.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    obj.Extra5__IM_Extra5 = dr["IM_Extra5"].ToString();
                    obj.Remark2__IM_Remark2 = dr["IM_Remark2"].ToString();
                    obj.Remark1__IM_Remark1 = dr["IM_Remark1"].ToString();
                    obj.Packing__IM_Packing = dr["IM_Packing"].ToString();
                    obj.GroupNo__IM_GrpNo = System.Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    // ItemNumber and the Godown value below come from the group row I2 (through
                    // the aliases Series and Godown), not from the item's own columns.
                    obj.ItemNumber__IM_ItemNumber = dr["Series"].ToString();
                    // The indexer returns DBNull rather than null, so the empty-string test
                    // decides this case; a null Godown becomes "".
                    if (dr["Godown"].ToString() != "" && dr["Godown"] != null)
                    {
                        obj.Godown = dr["Godown"].ToString();

                    }
                    else
                    {
                        obj.Godown = "";
                    }
                    obj.GroupName = dr["GrpName"].ToString();
                    if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                    {
                        // A null opening value is stored as 0 instead of failing the conversion.
                        obj.Opening__IM_Opening = System.Convert.ToDouble(dr["IM_Opening"]);
                    }
                    else
                    {
                        obj.Opening__IM_Opening = 0;
                    }
                    // ReOrderLevel, UnitId and PRate1 are converted without a null test, so a null
                    // in any of them makes the whole read return null.
                    obj.ReOrderLevel__IM_ReOrderLevel = System.Convert.ToDouble(dr["IM_ReOrderLevel"].ToString());
                    obj.UnitId__IM_UnitId = System.Convert.ToInt32(dr["IM_UnitId"].ToString());
                    obj.UnitName = dr["Unit"].ToString();
                    obj.PurchaseRate1__IM_PRate1 = System.Convert.ToDouble(dr["IM_PRate1"].ToString());
                    // SRate1, Vat and AddTax are set only when they hold a value; otherwise they
                    // keep whatever a new Item holds.
                    if (dr["IM_SRate1"] != null && dr["IM_SRate1"].ToString() != "")
                    {
                        obj.SaleRate1__IM_SRate1 = System.Convert.ToDouble(dr["IM_SRate1"].ToString());
                    }
                    if (dr["IM_Vat"] != null && dr["IM_Vat"].ToString() != "")
                    {
                        obj.Vat__IM_Vat = System.Convert.ToDouble(dr["IM_Vat"].ToString());
                    }
                    if (dr["IM_AddTax"] != null && dr["IM_AddTax"].ToString() != "")
                    {
                        obj.AddTax__IM_AddTax = System.Convert.ToDouble(dr["IM_AddTax"].ToString());
                    }
                    // IM_HSNCode is the item row's own column. The HSNCode alias, read below,
                    // comes from g_hsn_master through IM_HSNId, and the two go into separate
                    // properties.
                    if (dr["IM_HSNCode"].ToString() != "" && dr["IM_HSNCode"] != null)
                    {
                        obj.HSNCode__IM_HSNCode = dr["IM_HSNCode"].ToString();
                    }
                    else
                    {
                        obj.HSNCode__IM_HSNCode = "";
                    }
                    obj.HSNId__IM_HSNId = System.Convert.ToInt64(dr["IM_HSNId"].ToString());
                    // Remark1 is assigned again from the same column, so the result is that
                    // column's text, or "" when it is null.
                    if (dr["IM_Remark1"].ToString() != "" && dr["IM_Remark1"] != null)
                    {
                        obj.Remark1__IM_Remark1 = dr["IM_Remark1"].ToString();
                    }
                    else
                    {
                        obj.Remark1__IM_Remark1 = "";
                    }
                    if (dr["HSNCode"].ToString() != "" && dr["HSNCode"] != null)
                    {
                        obj.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        obj.HSNCode = "";
                    }
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                // MySql.Data allows only one open reader per connection, so the reader is closed
                // here before the error is reported.
                if (dr != null && !dr.IsClosed) dr.Close();
                // This builds a line such as "Err ~ ItemDL ~  ReadItem()  :   <message> Source :
                // <source>". GetType() gives the runtime type of the object.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null on error, and an empty Item when nothing is found, lets callers
                // tell a failure apart from "not found".
                return null;
            }
        }
        /// <summary>
        /// Fetches only the group id, the group name and Remark1 for an item through the same
        /// self-join on IM_GrpNo. It returns an empty Item when the item or its group row is
        /// missing.
        /// </summary>
        public Item ReadItem_Grp_FillGV(Int64 ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                Item obj = new Item();
                string Qry = "select I1.IM_Remark1, I2.IM_ItemName GrpName, I2.IM_ItemId GrpId from items I1,items I2 where  I1.IM_GrpNo = I2.IM_ItemId and I1.IM_ItemId=" + ItemId + " and I1.IM_Flag='I'";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    obj.GroupNo__IM_GrpNo = System.Convert.ToInt32(dr["GrpId"].ToString());
                    obj.GroupName = dr["Grpname"].ToString();
                    // A null Remark1 leaves the property at its default value instead of setting
                    // "".
                    if (dr["IM_Remark1"].ToString() != "" && dr["IM_Remark1"] != null)
                    {
                        obj.Remark1__IM_Remark1 = dr["IM_Remark1"].ToString();
                    }
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads an item's code, names, unit and first sale rate. Because unit_master is
        /// inner-joined, an item whose unit id has no unit_master row comes back as an empty Item.
        /// A null IM_SRate1 makes the conversion throw, so the method returns null.
        /// </summary>
        public Item ReadItem_unit(Int64 ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                Item obj = new Item();
                string Qry = "select I1.*,UM.UM_Unit Unit   from items I1,unit_master UM where I1.IM_UnitId = UM.UM_Id and I1.IM_ItemId=" + ItemId + " and I1.IM_Flag='I'";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    obj.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    obj.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    obj.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    obj.UnitId__IM_UnitId = System.Convert.ToInt32(dr["IM_UnitId"].ToString());
                    obj.SaleRate1__IM_SRate1 = System.Convert.ToDouble(dr["IM_SRate1"].ToString());
                    obj.UnitName = dr["Unit"].ToString();
                }
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads an item whose IM_Flag equals the given flag, with its current-year balance row.
        /// Group and unit names are looked up through GetItemName and GetUnitName instead of joins
        /// in the query, so the item row comes back whether or not those rows exist.
        /// </summary>
        public Item ReadItem(Int64 ItemId, string flag)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                Item obj = new Item();
                string Qry = "select * from (   ";
                Qry = Qry + "select * from items where IM_ItemId=" + ItemId + " and IM_Flag=@Flag ";
                Qry = Qry + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = '" + objCmp.CurrentYear + "' ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                // A null flag is sent as "", so the query then matches only rows whose IM_Flag is
                // the empty string.
                cmd.Parameters.AddWithValue("@Flag", flag ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    obj.Id__IM_ItemId = System.Convert.ToInt32(dr["IM_ItemId"].ToString());
                    obj.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Code__IM_ItemCode = dr["IM_ItemCode"].ToString();
                    obj.Name__IM_ItemName = dr["IM_ItemName"].ToString();
                    obj.DisplayName__IM_ItemAlias = dr["IM_ItemAlias"].ToString();
                    obj.ItemDesc__IM_ItemDesc = dr["IM_ItemDesc"].ToString();
                    obj.GroupNo__IM_GrpNo = System.Convert.ToInt32(dr["IM_GrpNo"].ToString());
                    long GrpId = obj.Id__IM_ItemId;
                    obj.GroupName = GetItemName(GrpId).ToString();
                    // The group name is looked up from the group number read just above.
                    obj.GroupName = GetItemName(obj.GroupNo__IM_GrpNo);
                    if (dr["IM_Opening"].ToString() != "" && dr["IM_Opening"] != null)
                    {
                        obj.Opening__IM_Opening = System.Convert.ToDouble(dr["IM_Opening"]);
                    }
                    else
                    {
                        obj.Opening__IM_Opening = 0;
                    }
                    obj.ReOrderLevel__IM_ReOrderLevel = System.Convert.ToDouble(dr["IM_ReOrderLevel"].ToString());
                    obj.UnitId__IM_UnitId = System.Convert.ToInt32(dr["IM_UnitId"].ToString());
                    obj.UnitName = GetUnitName(obj.UnitId__IM_UnitId);
                    // BrandId is read only by this overload; IM_BrandId must not be null or the
                    // read returns null.
                    obj.BrandId__IM_BrandId = System.Convert.ToInt64(dr["IM_BrandId"].ToString());
                    obj.PurchaseRate1__IM_PRate1 = System.Convert.ToDouble(dr["IM_PRate1"].ToString());
                    obj.SaleRate1__IM_SRate1 = System.Convert.ToDouble(dr["IM_SRate1"].ToString());
                }
                dr.Close();
                // The connection is closed after the reader, so the shared cn field holds a closed
                // connection once this method returns.
                cn.Close();
                return obj;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns true when the group Id still has child items whose IM_DeleteFlag is not 'T', or
        /// when a jobwork_master row points to it through IM_HasteId. In SQL, rows with a null
        /// IM_DeleteFlag fail the != test and are not counted.
        /// </summary>
        public bool Validate_ChkUnderGrpDelete(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string Qry = "select count(*) from items where IM_GrpNo='" + Id + "' AND IM_DeleteFlag != 'T'";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                // COUNT(*) comes back from ExecuteScalar as a number; it is turned into text and
                // parsed with int.Parse.
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { return true; };
                Qry = "select count(*) from  jobwork_master where IM_HasteId = " + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { return true; };
                return false;
            }
            catch (Exception wr)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + wr.Message + " Source : " + wr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error this returns true, so the caller treats the group as in use.
                return true;
            }
        }

        /// <summary>
        /// Returns true when the item is referenced anywhere that blocks its deletion. The checks
        /// run in this order: child items by IM_GrpNo, catalogue links, stock, then the invoice,
        /// purchase, order, jobwork, challan and purchase challan transactions. The method returns
        /// at the first positive count.
        /// </summary>
        public bool Validate_InvoiceItemDelete(Int64 Id)
        {
            try
            {
                bool flag = false;
                cn = objCmp.ConnectForReader();
                string Qry = "select count(*) from items where IM_GrpNo='" + Id + "' ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                // Each step that finds rows returns true at once; otherwise flag is set to false
                // and the next query runs.
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                cn = objCmp.ConnectForReader();
                Qry = "select count(*) from item_catalogue where   IM_LinkItemId ='" + Id + "'";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };
             
                
                cn = objCmp.ConnectForReader();
                // A stock row counts if the item appears in either S_ItemId or S_ITemId2.
                Qry = "select count(*) from stock_master where S_ItemId=" + Id + " or S_ITemId2 =" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                cn = objCmp.ConnectForReader();
                Qry = "select count(*) from invoice_transaction where IT_ItemId=" + Id + " or IT_ItemId1 =" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  purchase_transaction where IT_ItemId=" + Id + " or IT_ItemId1 =" + Id + "";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  order_transaction where IT_ItemId=" + Id + " or IT_ItemId1 =" + Id + "";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                // For jobwork, the second column tested is IT_RMItemId, not IT_ItemId1 as in the
                // other transaction tables.
                Qry = "select count(*)from  jobwork_transaction where IT_ItemId=" + Id + " or IT_RMItemId =" + Id + "";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  challan_transaction where IT_ItemId=" + Id + " or IT_ItemId1 =" + Id + "";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  purchasechallan_transaction where IT_ItemId=" + Id + " or IT_ItemId1 =" + Id + "";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                // If the item's own row has IM_Year equal to objCmp.CurrentYear, the method
                // returns false here and skips the jobwork_master test. For an item from another
                // year, the jobwork_master count below decides the result: for example, one
                // IM_HasteId match gives true, and none gives false.
                Qry = "select count(*) from items where IM_Year='" + objCmp.CurrentYear + "' and  IM_ItemId ='" +Id + "'";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = false; } else { flag = true; };

                Qry = "select count(*) from  jobwork_master where IM_HasteId = " + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                // flag at this point is always the value the jobwork_master step set, which is
                // false.
                return flag;
            }
            catch (Exception wr)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + wr.Message + " Source : " + wr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error this returns true, as Validate_ChkUnderGrpDelete does, so a failed
                // check blocks the delete.
                return true;
            }
        }


        /// <summary>
        /// The same "in use" check, run against the database named DBName through
        /// ConnectForNewConnection. It has fewer steps: it skips the catalogue, stock and purchase
        /// challan tables, matches transactions on IT_ItemId only, and checks jobwork raw-material
        /// use as a separate query.
        /// </summary>
        public bool Validate_InvoiceItemDelete(Int64 Id,string DBName)
        {
            try
            {
                bool flag = false;
                cn = objCmp.ConnectForNewConnection(DBName);
                string Qry = "select count(*) from items where IM_GrpNo='" + Id + "' ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                cn = objCmp.ConnectForNewConnection(DBName);
                Qry = "select count(*) from invoice_transaction where IT_ItemId=" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  purchase_transaction where IT_ItemId=" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  order_transaction where IT_ItemId=" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  jobwork_transaction where IT_ItemId=" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                Qry = "select count(*)from  challan_transaction where IT_ItemId=" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                // Raw-material use in jobwork is counted separately from the finished-item check
                // above.
                Qry = "select count(*)from  jobwork_transaction where IT_RMItemId=" + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                // The year compared is objCmp.CurrentYear, even though the query runs on DBName. A
                // match returns false before the jobwork_master test, in the same way as the
                // single-argument overload.
                Qry = "select count(*) from items where IM_Year='" + objCmp.CurrentYear + "' and  IM_ItemId ='" + Id + "'";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = false; } else { flag = true; };

                Qry = "select count(*)from  jobwork_master where IM_HasteId = " + Id + " ";
                cmd = new MySqlCommand(Qry, cn);
                count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0) { flag = true; return flag = true; } else { flag = false; };

                return flag;
            }
            catch (Exception wr)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + wr.Message + " Source : " + wr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error this returns true, which blocks the delete.
                return true;
            }
        }


        /// <summary>
        /// Returns true when any item row has IM_GrpNo equal to GrpNo, whatever its delete flag. On
        /// error it returns false, the same value it returns when there are no child items.
        /// </summary>
        public bool Validate_ItemDelete(Int64 GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string Qry = "select count(*) from items where IM_GrpNo=" + GrpNo + " ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception wr)
            {
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + wr.Message + " Source : " + wr.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }
}
