/*
 * Builds and runs MySQL queries over the order header and order transaction tables for order list
 * screens, marks orders as cleared, and copies item images from disk into a report table. The two
 * list readers build the same filtered aggregate SQL: an inner query joins each order to its
 * transaction rows, customer and agent accounts and customer detail, adds one condition per filled
 * filter field, and groups per order. A left join then attaches a summed received quantity from a
 * challan table to work out Pending. Every method puts a reader connection from objCmp into the
 * shared cn field. Exceptions are caught, shown in a message box and written to the exception log,
 * and are not rethrown, so callers never see a failure.
 */
using LorraTor;
using ABM6_Voucher.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region InvoiceData Retrieving Function
        /// <summary>
        /// Fills dt with one row per matching order, taking received quantities from
        /// purchasechallan_transaction. Pending is Pcs minus RcvdQty, so Pcs 50 with 30 received
        /// gives Pending 20. An order with no challan rows gets RcvdQty 0 through ifnull, so its
        /// Pending equals Pcs. Fill adds to whatever rows dt already holds, so callers wanting a
        /// fresh list must pass an empty table.
        /// </summary>
        public void ReadAll_OrderList_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            String strsql;
            DateTime date1;
            DateTime date2;
            try
            {
                // The connection goes into the class-level cn field, so any later call on the same
                // instance replaces it.
                cn = objCmp.ConnectForReader(0);
                List<MySqlParameter> paramList = new List<MySqlParameter>();
                strsql = Environment.NewLine;
                date1 = ObjInvoiceFilter.FromDate;
                date2 = ObjInvoiceFilter.ToDate;
                // Only the date part is formatted, as yyyy-MM-dd for MySQL, so any time of day on
                // FromDate or ToDate has no effect on the filter.
                string V_FromDate = date1.ToString("yyyy-MM-dd");
                string V_ToDate = date2.ToString("yyyy-MM-dd");
                // Comma joins with their conditions in the WHERE clause act as inner joins. An
                // order appears only if it has a customer account, an agent account, a customer
                // detail row and at least one transaction row.
                strsql = "select A.*,ifnull(B.RcvdQty,0) RcvdQty,(A.Pcs - (ifnull(B.RcvdQty,0))) Pending from ( select M.*, sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City " + Environment.NewLine;
                strsql = strsql + "  from order_master M,order_transaction IT, account_master A, account_master B,account_detail C " + Environment.NewLine;
                // The transaction table's IT_Id holds the owning order's id. ManualClear_Order
                // also relies on this link when it updates transaction rows by order id.
                strsql = strsql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = IT.IT_Id     " + Environment.NewLine;


                // Any nonzero EditId, including a negative one, narrows the list to that single
                // order. The customer, agent and user filters below apply only to values above
                // zero.
                if (ObjInvoiceFilter.EditId != 0)
                {
                    strsql = strsql + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }

                // A customer id of zero or less means no customer filter is added.
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strsql = strsql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strsql = strsql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }


                // The condition tests InvoiceNo, but the range bounds come from strStartNum and
                // strEndNum. A null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    paramList.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }


                // This is a prefix match: CustRefNo "AB" matches "AB12" and "ABX" but not "XAB".
                // Only a trailing % is added, so any % or _ inside the value still acts as a
                // wildcard.
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_CustRefNo like CONCAT(@CustRefNo, '%')" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                }

                // Order number uses the same prefix match as the customer reference.
                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_OrderNo like CONCAT(@OrderNo, '%')" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                }


                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strsql = strsql + " and M.IM_Transport = @Transport" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                // The literal text "null" selects orders whose DeliveryAt is a single space, which
                // stands for blank here. It does not match SQL NULL.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strsql = strsql + " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql = strsql + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        paramList.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strsql = strsql + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // City uses the same "null" convention as DeliveryAt, tested against the
                // customer's account_detail row.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strsql = strsql + " and C.AD_City   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql = strsql + " and C.AD_City = @City" + Environment.NewLine;
                        paramList.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strsql = strsql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
                }

                // Exactly one date clause is added. LastYearFlag "T" picks one of two
                // year-spanning forms. Any other non-null value, and null as well, gets the normal
                // From–To range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With a nonzero AmiMonthId, there is no lower bound: every order dated up
                        // to ToDate is included.
                        if (ObjInvoiceFilter.AmiMonthId != 0)
                        {
                            strsql = strsql + " And (M.IM_Date <= ('" + V_ToDate + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            // This keeps orders whose month number falls in the From–To month
                            // range in any year, up to ToDate. For example, months 4 and 6 keep
                            // months 4 to 6 of every earlier year. If the From month is higher
                            // than the To month, such as 11 and 2, BETWEEN matches no month.
                            strsql = strsql + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + V_ToDate + "')  ) " + Environment.NewLine;
                        }

                    }
                    else
                    {

                        // When the whole range lies inside the company period, orders are also
                        // limited to the current year code. A range reaching outside that period
                        // skips the year filter, so orders stored under other years can match.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strsql = strsql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + V_FromDate + "') and ('" + V_ToDate + "')" + Environment.NewLine;

                    }
                }
                else
                {
                    // Same range logic as the non-"T" branch above, used when no LastYearFlag is
                    // set.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strsql = strsql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + V_FromDate + "') and ('" + V_ToDate + "')" + Environment.NewLine;

                }

                // Unit filters transaction rows before grouping. Mtrs and Pcs then add up only
                // rows of that rate type, and orders with no such row drop out of the list.
                if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    strsql = strsql + " and IT.IT_RateType = @Unit";
                    paramList.Add(new MySqlParameter("@Unit", ObjInvoiceFilter.Unit));
                }

                // Grouping by the order id gives one row per order and closes the inner query,
                // which is aliased A.
                strsql = strsql + "   group by IT.IT_Id ) A " + Environment.NewLine;
                strsql = strsql + "   left join " + Environment.NewLine;
                // Received quantities are summed per order over the whole
                // purchasechallan_transaction table. None of the filters or dates above apply to
                // them.
                strsql = strsql + "   (select sum(IT_Pcs) RcvdQty,IT_OrderId from purchasechallan_transaction group by IT_OrderId) B " + Environment.NewLine;
                strsql = strsql + "   on A.IM_Id = B.IT_OrderId" + Environment.NewLine;


                // IM_Date and IM_InvNo come from M.* in the inner query.
                strsql = strsql + " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                // Each parameter was added in the same branch that added its placeholder, so
                // placeholders and parameters always match. A new parameterised filter needs both
                // added together.
                foreach (MySqlParameter prm in paramList)
                {
                    da.SelectCommand.Parameters.Add(prm);
                }
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)

            {
                // The message is built from the class name, method name, exception message and
                // source. It is shown in a blocking dialog, then written to the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Same query as ReadAll_OrderList_DataTable, except that received quantities come from
        /// challan_transaction. A filter change made in one method must be repeated in the other to
        /// keep the two lists consistent.
        /// </summary>
        public void ReadAll_SalesOrderList_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            String strsql;
            DateTime date1;
            DateTime date2;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<MySqlParameter> paramList = new List<MySqlParameter>();
                strsql = Environment.NewLine;
                date1 = ObjInvoiceFilter.FromDate;
                date2 = ObjInvoiceFilter.ToDate;
                string V_FromDate = date1.ToString("yyyy-MM-dd");
                string V_ToDate = date2.ToString("yyyy-MM-dd");
                strsql = "select A.*,ifnull(B.RcvdQty,0) RcvdQty,(A.Pcs - (ifnull(B.RcvdQty,0))) Pending from ( select M.*, sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City " + Environment.NewLine;
                strsql = strsql + "  from order_master M,order_transaction IT, account_master A, account_master B,account_detail C " + Environment.NewLine;
                strsql = strsql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = IT.IT_Id     " + Environment.NewLine;


                if (ObjInvoiceFilter.EditId != 0)
                {
                    strsql = strsql + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.CustId > 0)
                {
                    strsql = strsql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strsql = strsql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }


                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    paramList.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }


                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_CustRefNo like CONCAT(@CustRefNo, '%')" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                }

                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    strsql = strsql + " and M.IM_OrderNo like CONCAT(@OrderNo, '%')" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                }


                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strsql = strsql + " and M.IM_Transport = @Transport" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strsql = strsql + " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql = strsql + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        paramList.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strsql = strsql + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    paramList.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strsql = strsql + " and C.AD_City   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strsql = strsql + " and C.AD_City = @City" + Environment.NewLine;
                        paramList.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strsql = strsql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId != 0)
                        {
                            strsql = strsql + " And (M.IM_Date <= ('" + V_ToDate + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            strsql = strsql + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + V_ToDate + "')  ) " + Environment.NewLine;
                        }

                    }
                    else
                    {

                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strsql = strsql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + V_FromDate + "') and ('" + V_ToDate + "')" + Environment.NewLine;

                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strsql = strsql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strsql = strsql + "  and  date(M.IM_Date) BETWEEN  ('" + V_FromDate + "') and ('" + V_ToDate + "')" + Environment.NewLine;

                }

                if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    strsql = strsql + " and IT.IT_RateType = @Unit";
                    paramList.Add(new MySqlParameter("@Unit", ObjInvoiceFilter.Unit));
                }

                strsql = strsql + "   group by IT.IT_Id ) A " + Environment.NewLine;
                strsql = strsql + "   left join " + Environment.NewLine;
                // This challan table is the only difference from the purchase-side list query.
                strsql = strsql + "   (select sum(IT_Pcs) RcvdQty,IT_OrderId from challan_transaction group by IT_OrderId) B " + Environment.NewLine;
                strsql = strsql + "   on A.IM_Id = B.IT_OrderId" + Environment.NewLine;


                strsql = strsql + " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                foreach (MySqlParameter prm in paramList)
                {
                    da.SelectCommand.Parameters.Add(prm);
                }
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)

            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the cleared and manual-cleared flags on an order's transaction rows and on its
        /// header, using two statements in one command. Only transaction rows still at IT_Cleared
        /// 'F' are changed, so rows already cleared keep their values, while the header is always
        /// updated. A null strflag is stored as an empty string.
        /// </summary>
        public void ManualClear_Order(long OrderID, string strflag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The single @Flag parameter fills all four placeholders across both statements.
                String strSql = "Update order_transaction set IT_Cleared =@Flag,IT_ManualCleared = @Flag  where IT_Id = " + OrderID + "  and IT_Cleared = 'F'; ";
                strSql = strSql + "Update  order_master set IM_Cleared =@Flag,IM_ManualCLeared = @Flag where IM_Id = " + OrderID + " ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Flag", strflag ?? "");
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)

            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion InvoiceData Retrieving Function
        #region
        /// <summary>
        /// Takes a comma-separated list of order ids and refreshes rpt_item_images for every item
        /// on those orders. Each item's existing rows are deleted. A row is inserted only when a
        /// matching JPEG exists on disk.
        /// </summary>
        public void InsertData_FromOrder_ToRptItemImages(string StrIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // A null input becomes "", which splits into one empty id. Each id is trimmed of
                // spaces and single quotes, so "'12', '15'" works the same as "12,15".
                string[] ids = (StrIds ?? "").Split(',');
                string strIdParams = "";
                for (int j = 0; j < ids.Length; j++)
                {
                    // Builds one placeholder per id, so three ids give "@Id0,@Id1,@Id2".
                    strIdParams = strIdParams + (j > 0 ? "," : "") + "@Id" + j;
                }
                // An item on several transaction rows is returned several times. Each repeat
                // deletes and reinserts its image, so the table ends with one row per item.
                string strSql = " select IT_ItemId from  order_transaction where IT_Id in (" + strIdParams + ") order by IT_ItemId";

                MySqlDataAdapter Da = new MySqlDataAdapter(strSql, cn);
                for (int j = 0; j < ids.Length; j++)
                {
                    Da.SelectCommand.Parameters.AddWithValue("@Id" + j, ids[j].Trim().Trim('\''));
                }
                DataTable dt = new DataTable();
                Da.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // A value that is not numeric throws here and goes to the catch block, which
                    // stops the loop. Items handled before it keep their changes.
                    long ItemId = Convert.ToInt64(dt.Rows[i]["IT_ItemId"].ToString());
                    // A new connection is opened for every item and replaces cn.
                    cn = objCmp.ConnectForReader(0);
                    // Deletes every row for the item, whatever its MacId.
                    strSql = " delete from rpt_item_images  where IM_ItemId = " + ItemId + "  ; ";
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();

                    // ItemImagesPath and CmpCode are joined with no separator. For item 42 with
                    // the flag not "Y", the file is ItemImagesPath + CmpCode + "\Item\42.jpeg".
                    // With the flag "Y", the company code is left out.
                    string Path1 = oGlobal.ItemImagesPath + oGlobal.CmpCode;
                    if (oGlobal.SaveMessgeItemFlag == "Y")
                    {
                        Path1 = oGlobal.ItemImagesPath;
                    }
                    Path1 = Path1 + "\\Item\\";
                    Path1 = Path1 + ItemId + ".jpeg";

                    // If the file is missing, the item is only removed from rpt_item_images and
                    // gets no new row.
                    if (System.IO.File.Exists(Path1))
                    {
                        byte[] bImage = System.IO.File.ReadAllBytes(Path1);
                        if (bImage != null)
                        {
                            // VALUES has no column list, so the four values are matched to the
                            // table's columns in the order they are defined.
                            string strInsert = "INSERT INTO  rpt_item_images VALUES (@ItemId,@MacId,@ImagePath,@Image)";
                            MySqlCommand cmdInsert = new MySqlCommand(strInsert, cn);

                            cmdInsert.Parameters.Add("@ItemId", MySqlDbType.Decimal);
                            cmdInsert.Parameters.Add("@MacId", MySqlDbType.Decimal);
                            cmdInsert.Parameters.Add("@ImagePath", MySqlDbType.String);
                            cmdInsert.Parameters.Add("@Image", MySqlDbType.MediumBlob);
                            cmdInsert.Parameters["@ItemId"].Value = ItemId;
                            cmdInsert.Parameters["@Image"].Value = bImage;
                            cmdInsert.ExecuteNonQuery();
                        }
                    }

                }

            }
            catch (Exception ex)

            {
                // A failure at any step ends the whole run. Items processed before it keep their
                // deleted or inserted rows.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog( LogMessage);
            }
        }

        #endregion

    }
}
