/*
 * Loads one item, picked by id and flag, into an Item object, with two queries of different width.
 * ReadItemNew joins the item row to its group row (a second copy of items matched on IM_GrpNo) and
 * to its HSN master row, left-joins the item's balance row for the company's current year, and
 * copies most item columns, putting defaults in many of the empty ones; it also fills the unit and
 * brand names through GetUnitName and GetItemName. ReadItemNew_history uses the same joins plus
 * unit_master, reads fewer fields, and takes closing stock from the balance row and the GST
 * percentage from the HSN row. Both methods open their reader on the shared connection field cn.
 * Both return an empty Item when no row matches. On any exception they show the message, write it
 * to the exception log and return null.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using Weldano;
using SyncModels;

namespace ABM6_Item.DataLayer
{
    public partial class ItemDL : baseItem
    {
        /// <summary>
        /// Returns a new Item filled from the single matching row. If the inner joins to the group
        /// row or the HSN row find no match, the query returns nothing and the caller gets an Item
        /// with default values, not null.
        /// </summary>
        public Item ReadItemNew(long ItemId, string Flag)
        {
            // Declared outside the try so the catch block can close a reader that is still open.
            MySqlDataReader dt = null;
            try
            {
                // Stores the connection in the shared field cn, which the command below runs on.
                cn = objCmp.ConnectForReader(1);
                Item objItem = new Item();
                string strQry = "select * from ( ";
                strQry += "select  IM.*,I.IM_ItemName GroupName,HM.HM_HSNCode HSNCode  from items IM, items I , g_hsn_master HM ";
                strQry += "  where  IM.IM_GrpNo =I.IM_ItemId  and IM.IM_HSNId = HM.HM_Id ";
                strQry = strQry + "  and  IM.IM_ItemId=@ItemId and  IM.IM_Flag=@Flag";
                // The year test sits in the ON clause of the left join, so the item row is still
                // returned when it has no balance row for the current year; the B columns are then
                // NULL.
                strQry = strQry + " ) A left join (select * from items_balance  ) B on  A.IM_ItemId = B.IB_AccId and B.IB_Year = @Year ";


                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                // The year comes from objCmp.CurrentYear, not from the caller, so the balance row
                // always belongs to the company's current year.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                dt = cmd.ExecuteReader();
                // Only the first row is read. With no row, every field of objItem keeps the
                // default that the Item constructor gives it.
                if (dt.HasRows == true)
                {
                    dt.Read();
                    // These conversions have no empty check. A NULL in any of these columns gives
                    // an empty string, Convert.ToInt32 throws a FormatException, and the method
                    // ends in the catch with a null result.
                    objItem.Id__IM_ItemId = Convert.ToInt32(dt["IM_ItemId"].ToString());
                    objItem.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objItem.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objItem.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objItem.Code__IM_ItemCode = dt["IM_ItemCode"].ToString();
                    objItem.Name__IM_ItemName = dt["IM_ItemName"].ToString();
                    objItem.Year__IM_Year = dt["IM_Year"].ToString();
                    objItem.DisplayName__IM_ItemAlias = dt["IM_ItemAlias"].ToString();
                    objItem.ItemDesc__IM_ItemDesc = dt["IM_ItemDesc"].ToString();
                    objItem.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objItem.GroupNo__IM_GrpNo = Convert.ToInt32(dt["IM_GrpNo"].ToString());
                    objItem.SubGroupNo__IM_SubGrpNo = Convert.ToInt32(dt["IM_SubGrpNo"].ToString());
                    // GroupName is the IM_ItemName of the group row, which the query aliases, so
                    // it is the name of the item's parent group and not of the item.
                    objItem.GroupName = dt["GroupName"].ToString();

                    // A DBNull value turns into an empty string through ToString, so this test
                    // sends NULL columns to the else branch. Here that gives an opening of 0.
                    if (String.IsNullOrEmpty(dt["IM_Opening"].ToString()) == false && dt["IM_Opening"] != null)
                    {
                        objItem.Opening__IM_Opening = Convert.ToDouble(dt["IM_Opening"]);
                    }
                    else
                    {
                        objItem.Opening__IM_Opening = 0;
                    }

                    if (String.IsNullOrEmpty(dt["IM_PcsPerCarton"].ToString()) == false && dt["IM_PcsPerCarton"] != null)
                    {
                        objItem.PcsPerCarton__IM_PcsPerCarton = Convert.ToInt32(dt["IM_PcsPerCarton"]);
                    }
                    else
                    {
                        objItem.PcsPerCarton__IM_PcsPerCarton = 0;
                    }

                    if (String.IsNullOrEmpty(dt["IM_IsService"].ToString()) == false && dt["IM_IsService"] != null)
                    {
                        objItem.IsService__IM_IsService = Convert.ToBoolean(dt["IM_IsService"]);
                    }
                    else
                    {
                        objItem.IsService__IM_IsService = false;
                    }

                    // CutAverage is kept as text, so its fallback is the string "0" and not a
                    // number.
                    if (String.IsNullOrEmpty(dt["IM_CutAvg"].ToString()) == false && dt["IM_CutAvg"] != null)
                    {
                        objItem.CutAverage__IM_CutAvg = dt["IM_CutAvg"].ToString();
                    }
                    else
                    {
                        objItem.CutAverage__IM_CutAvg = "0";
                    }


                    // Closing and the reorder level are parsed without an empty check, so a NULL
                    // in either ends in the catch, the same way as the integer columns above. The
                    // closing here comes from the items table and not from items_balance.
                    objItem.Closing__IM_Closing = Convert.ToDouble(dt["IM_Closing"].ToString());
                    objItem.ReOrderLevel__IM_ReOrderLevel = Convert.ToDouble(dt["IM_ReOrderLevel"].ToString());
                    objItem.UnitId__IM_UnitId = Convert.ToInt32(dt["IM_UnitId"].ToString());
                    // The unit name comes from a separate GetUnitName call with the unit id just
                    // read, not from this query.
                    objItem.UnitName = GetUnitName(objItem.UnitId__IM_UnitId);
                    // A purchase or sale rate that is NULL or empty is skipped, so the property
                    // keeps whatever value the new Item already holds instead of being set to 0.
                    if (dt["IM_PRate1"] != null && dt["IM_PRate1"].ToString() != "")
                    {
                        objItem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dt["IM_PRate1"].ToString());
                    }
                    if (dt["IM_PRate2"] != null && dt["IM_PRate2"].ToString() != "")
                    {
                        objItem.PurchaseRate2__IM_PRate2 = Convert.ToDouble(dt["IM_PRate2"].ToString());
                    }
                    if (dt["IM_PRate3"] != null && dt["IM_PRate3"].ToString() != "")
                    {
                        objItem.PurchaseRate3__IM_PRate3 = Convert.ToDouble(dt["IM_PRate3"].ToString());
                    }
                    if (dt["IM_PRate4"] != null && dt["IM_PRate4"].ToString() != "")
                    {
                        objItem.PurchaseRate4__IM_PRate4 = Convert.ToDouble(dt["IM_PRate4"].ToString());
                    }
                    if (dt["IM_SRate1"] != null && dt["IM_SRate1"].ToString() != "")
                    {
                        objItem.SaleRate1__IM_SRate1 = Convert.ToDouble(dt["IM_SRate1"].ToString());
                    }
                    if (dt["IM_SRate2"] != null && dt["IM_SRate2"].ToString() != "")
                    {
                        objItem.SaleRate2__IM_SRate2 = Convert.ToDouble(dt["IM_SRate2"].ToString());
                    }

                    objItem.Packing__IM_Packing = dt["IM_Packing"].ToString();

                    // Expiry and manufacturing dates are set only when present. The text is parsed
                    // with Convert.ToDateTime, so the format has to be one the current culture
                    // accepts.
                    if (String.IsNullOrEmpty(dt["IM_ExpDate"].ToString()) == false && dt["IM_ExpDate"] != null)
                    {
                        objItem.ExpDate__IM_ExpDate = Convert.ToDateTime(dt["IM_ExpDate"].ToString());
                    }
                    if (String.IsNullOrEmpty(dt["IM_MfgDate"].ToString()) == false && dt["IM_MfgDate"] != null)
                    {
                        objItem.MFGdate__IM_MfgDate = Convert.ToDateTime(dt["IM_MfgDate"].ToString());
                    }
                    if (String.IsNullOrEmpty(dt["IM_BrandId"].ToString()) == false && dt["IM_BrandId"] != null)
                    {
                        objItem.BrandId__IM_BrandId = Convert.ToInt64(dt["IM_BrandId"].ToString());
                    }
                    // Unlike the other dates, a missing delivery date is not left alone: it is set
                    // to the current local time when the item is read.
                    if (String.IsNullOrEmpty(dt["IM_DeliveryDate"].ToString()) == false && dt["IM_DeliveryDate"] != null)
                    {
                        objItem.DeliveryDate__IM_DeliveryDate = Convert.ToDateTime(dt["IM_DeliveryDate"].ToString());
                    }
                    else
                    {
                        objItem.DeliveryDate__IM_DeliveryDate = DateTime.Now;
                    }

                    if (String.IsNullOrEmpty(dt["IM_Status"].ToString()) == false && dt["IM_Status"] != null)
                    {
                        objItem.Status__IM_Status = dt["IM_Status"].ToString();
                    }
                    if (String.IsNullOrEmpty(dt["IM_TFDisplay"].ToString()) == false && dt["IM_TFDisplay"] != null)
                    {
                        objItem.TFDisplay__IM_TFDisplay = dt["IM_TFDisplay"].ToString();
                    }



                    // ItemNumber is set here with no check and again further down with a fallback
                    // of "". The later block sets the final value.
                    objItem.Composition__IM_Composition = dt["IM_Composition"].ToString();
                    objItem.ItemNumber__IM_ItemNumber = dt["IM_ItemNumber"].ToString();


                    if (String.IsNullOrEmpty(dt["IM_ItemNo"].ToString()) == false && dt["IM_ItemNo"] != null)
                    {
                        objItem.ItemNo__IM_ItemNo = Convert.ToInt32(dt["IM_ItemNo"].ToString());
                    }

                    if (String.IsNullOrEmpty(dt["IM_Vat"].ToString()) == false && dt["IM_Vat"] != null)
                    {
                        objItem.Vat__IM_Vat = Convert.ToDouble(dt["IM_Vat"].ToString());
                    }

                    if (String.IsNullOrEmpty(dt["IM_AddTax"].ToString()) == false && dt["IM_AddTax"] != null)
                    {
                        objItem.AddTax__IM_AddTax = Convert.ToDouble(dt["IM_AddTax"].ToString());
                    }

                    if (String.IsNullOrEmpty(dt["IM_Extra1"].ToString()) == false && dt["IM_Extra1"] != null)
                    {
                        objItem.Extra1__IM_Extra1 = dt["IM_Extra1"].ToString();
                    }
                    else
                    {
                        objItem.Extra1__IM_Extra1 = "";
                    }

                    if (String.IsNullOrEmpty(dt["IM_Extra2"].ToString()) == false && dt["IM_Extra2"] != null)
                    {
                        objItem.Extra2__IM_Extra2 = dt["IM_Extra2"].ToString();
                    }
                    else
                    {
                        objItem.Extra2__IM_Extra2 = "";
                    }

                    if (String.IsNullOrEmpty(dt["IM_Extra3"].ToString()) == false && dt["IM_Extra3"] != null)
                    {
                        objItem.Extra3__IM_Extra3 = dt["IM_Extra3"].ToString();
                    }
                    else
                    {
                        objItem.Extra3__IM_Extra3 = "";
                    }

                    if (String.IsNullOrEmpty(dt["IM_Extra4"].ToString()) == false && dt["IM_Extra4"] != null)
                    {
                        objItem.Extra4__IM_Extra4 = dt["IM_Extra4"].ToString();
                    }
                    else
                    {
                        objItem.Extra4__IM_Extra4 = "";
                    }

                    if (String.IsNullOrEmpty(dt["IM_Extra5"].ToString()) == false && dt["IM_Extra5"] != null)
                    {
                        objItem.Extra5__IM_Extra5 = dt["IM_Extra5"].ToString();
                    }
                    else
                    {
                        objItem.Extra5__IM_Extra5 = "";
                    }

                    if (String.IsNullOrEmpty(dt["IM_Remark3"].ToString()) == false && dt["IM_Remark3"] != null)
                    {
                        objItem.Remark3__IM_Remark3 = dt["IM_Remark3"].ToString();
                    }
                    else
                    {
                        objItem.Remark3__IM_Remark3 = "";
                    }

                    if (String.IsNullOrEmpty(dt["IM_ItemNumber"].ToString()) == false && dt["IM_ItemNumber"] != null)
                    {
                        objItem.ItemNumber__IM_ItemNumber = dt["IM_ItemNumber"].ToString();
                    }
                    else
                    {
                        objItem.ItemNumber__IM_ItemNumber = "";
                    }

                    // HSNCode__IM_HSNCode is the code stored on the item row itself. The joined
                    // master code, aliased HSNCode, goes to the separate HSNCode property below.
                    if (String.IsNullOrEmpty(dt["IM_HSNCode"].ToString()) == false && dt["IM_HSNCode"] != null)
                    {
                        objItem.HSNCode__IM_HSNCode = dt["IM_HSNCode"].ToString();
                    }
                    else
                    {
                        objItem.HSNCode__IM_HSNCode = "";
                    }

                    // The HSN id is parsed without a check. The inner join on IM_HSNId means a
                    // matching row always has a non-null id that points to an HSN master row.
                    objItem.HSNId__IM_HSNId = Convert.ToInt64(dt["IM_HSNId"].ToString());

                    if (String.IsNullOrEmpty(dt["HSNCode"].ToString()) == false && dt["HSNCode"] != null)
                    {
                        objItem.HSNCode = dt["HSNCode"].ToString();
                    }
                    else
                    {
                        objItem.HSNCode = "";
                    }
                    objItem.Remark1__IM_Remark1 = dt["IM_Remark1"].ToString();
                    objItem.Remark2__IM_Remark2 = dt["IM_Remark2"].ToString();
                    // The brand name is looked up through GetItemName with the brand id. When
                    // IM_BrandId was empty, the id passed is whatever the new Item holds by
                    // default.
                    objItem.BrandName = GetItemName(objItem.BrandId__IM_BrandId);
                    objItem.ItemDesc1__IM_ItemDesc1 = dt["IM_ItemDesc1"].ToString();
                    objItem.ItemDesc2__IM_ItemDesc2 = dt["IM_ItemDesc2"].ToString();
                    objItem.ItemDesc3__IM_ItemDesc3 = dt["IM_ItemDesc3"].ToString();
                    if (String.IsNullOrEmpty(dt["IM_MRP"].ToString()) == false && dt["IM_MRP"] != null)
                    {
                        objItem.MRP__IM_MRP = Convert.ToDouble(dt["IM_MRP"].ToString());
                    }

                    if (String.IsNullOrEmpty(dt["IM_ItemDiscPer"].ToString()) == false && dt["IM_ItemDiscPer"] != null)
                    {
                        objItem.ItemDiscPer__IM_ItemDiscPer = Convert.ToDouble(dt["IM_ItemDiscPer"].ToString());
                    }
                    if (String.IsNullOrEmpty(dt["IM_ImagesName"].ToString()) == false && dt["IM_ImagesName"] != null)
                    {
                        objItem.ImagesName__IM_ImagesName = dt["IM_ImagesName"].ToString();
                    }
                    else
                    {
                        objItem.ImagesName__IM_ImagesName = "";
                    }

                }
                // The reader is closed before returning, which frees the connection for the next
                // command. A second reader on the same MySQL connection fails while this one is
                // open.
                dt.Close();
                return objItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                   System.Reflection.MethodBase.GetCurrentMethod().Name  + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The reader may be null if the exception came before ExecuteReader, and it may
                // already be closed, so both are checked before Close.
                if (dt != null && !dt.IsClosed) dt.Close();
                // The error is shown in a modal box before it is logged, so the log write waits
                // until the user dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return is how callers learn that the read failed. An empty Item means
                // only that no row matched.
                return null;
            }
        }
        /// <summary>
        /// A narrower read for history views. It returns the name, group, rates, packing, reorder
        /// level and unit name, the item's HSN code, the GST percentage, and the closing stock from
        /// the current year's balance row.
        /// </summary>
        public Item ReadItemNew_history(long ItemId, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                Item objItem = new Item();
                string strQry = "select * from ( ";
                strQry += "select  IM.*,I.IM_ItemName GroupName,HM.HM_HSNCode HSNCode,HM.HM_GSTPerc GSTPerc,UM.UM_Unit UnitName ";
                strQry += "  from items IM, items I , g_hsn_master HM,unit_master UM ";
                // The extra inner join on unit_master means an item whose IM_UnitId has no unit
                // row is not found, and an empty Item comes back.
                strQry += "  where  IM.IM_GrpNo =I.IM_ItemId  and IM.IM_HSNId = HM.HM_Id and UM.UM_Id = IM.IM_UnitId ";
                strQry = strQry + "  and  IM.IM_ItemId=@ItemId and  IM.IM_Flag=@Flag";
                // Here the year filter is inside the balance subquery and not in the ON clause.
                // The effect is the same: the item row is kept, with NULL balance columns, when
                // there is no balance for the year.
                strQry = strQry + " ) A left join (select * from items_balance  where IB_Year = @Year) B on  A.IM_ItemId = B.IB_AccId   ";


                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // This reader is local to the try block, so the catch below has no reference to
                // it.
                MySqlDataReader dt = cmd.ExecuteReader();
                if (dt.HasRows == true)
                {
                    dt.Read();
                    objItem.Name__IM_ItemName = dt["IM_ItemName"].ToString();
                    objItem.Year__IM_Year = dt["IM_Year"].ToString();
                    objItem.GroupName = dt["GroupName"].ToString();

                    // Closing comes from IB_Closing in items_balance, not from IM_Closing. With no
                    // balance row for the current year the column is NULL, and Closing keeps the
                    // default of the new Item.
                    if (String.IsNullOrEmpty(dt["IB_Closing"].ToString()) == false && dt["IB_Closing"] != null)
                    {
                        objItem.Closing__IM_Closing = Convert.ToDouble(dt["IB_Closing"].ToString());
                    }
                    if (String.IsNullOrEmpty(dt["IM_MRP"].ToString()) == false && dt["IM_MRP"] != null)
                    {
                        objItem.MRP__IM_MRP = Convert.ToDouble(dt["IM_MRP"].ToString());
                    }
                    if (String.IsNullOrEmpty(dt["IM_PRate1"].ToString()) == false && dt["IM_PRate1"] != null)
                    {
                        objItem.PurchaseRate1__IM_PRate1 = Convert.ToDouble(dt["IM_PRate1"].ToString());
                    }
                    if (String.IsNullOrEmpty(dt["IM_SRate1"].ToString()) == false && dt["IM_SRate1"] != null)
                    {
                        objItem.SaleRate1__IM_SRate1 = Convert.ToDouble(dt["IM_SRate1"].ToString());
                    }

                    objItem.Packing__IM_Packing = dt["IM_Packing"].ToString();
                    // Unlike ReadItemNew, the reorder level is checked before parsing, so a NULL
                    // value leaves the default in place instead of raising an exception.
                    if (String.IsNullOrEmpty(dt["IM_ReOrderLevel"].ToString()) == false && dt["IM_ReOrderLevel"] != null)
                    {
                        objItem.ReOrderLevel__IM_ReOrderLevel = Convert.ToDouble(dt["IM_ReOrderLevel"].ToString());
                    }

                    // Both branches copy the column text, so a NULL unit name becomes an empty
                    // string. The name comes from the joined unit_master row, not from
                    // GetUnitName.
                    if (String.IsNullOrEmpty(dt["UnitName"].ToString()) == false && dt["UnitName"] != null)
                    {
                        objItem.UnitName = dt["UnitName"].ToString();
                    }
                    else
                    {
                        objItem.UnitName = dt["UnitName"].ToString();
                    }


                    // In this method HSNCode__IM_HSNCode gets the master's code (the HSNCode
                    // alias), not the item's own IM_HSNCode column that ReadItemNew uses.
                    if (String.IsNullOrEmpty(dt["HSNCode"].ToString()) == false && dt["HSNCode"] != null)
                    {
                        objItem.HSNCode__IM_HSNCode = dt["HSNCode"].ToString();
                    }
                    else
                    {
                        objItem.HSNCode__IM_HSNCode = "";
                    }

                    // The GST percentage comes from the joined HSN master row, with a fallback of
                    // 0 when it is empty.
                    if (String.IsNullOrEmpty(dt["GSTPerc"].ToString()) == false && dt["GSTPerc"] != null)
                    {
                        objItem.GSTPerc = Convert.ToDouble(dt["GSTPerc"].ToString());
                    }
                    else
                    {
                        objItem.GSTPerc = 0;
                    }

                }
                // Closing the reader frees the shared connection for the next command that runs on
                // cn.
                dt.Close();
                return objItem;
            }
            catch (Exception ex)
            {
                // The message has the class name and the current method name, so the log entries
                // of the two methods can be told apart.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                   System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
