/*
 * Reads purchase challan lines and received-metre totals from MySQL for invoice building. The two
 * list readers share one pattern: IdParameterList turns a comma-separated id string into
 * placeholders inside the IN clause, and AddIdParameters then binds the same number of values to
 * the command, so both must get the same string. Each row is copied field by field into a new
 * PChallanTransaction, and the list comes back in item-name and serial order. Every public method
 * catches any exception, shows it in a message box, writes it to the exception log, and returns
 * null or 0 instead of throwing.
 */
using System;
using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Reflection;

namespace ABM6_Challan.DataLayer
{
     public partial class PChallanDL
    {
        /// <summary>
        /// Returns the challan lines whose IT_Id is in the comma-separated Id list, each joined to
        /// its item name and an HSN master row. Returns an empty list when no ids match, and null
        /// after any failure, so callers must test for both.
        /// </summary>
        public List<PChallanTransaction> Read_Transaction_Data_ForInvoice(string Id)
        {
            // Declared before the try so the catch block can close the reader if the failure comes
            // after ExecuteReader.
            MySqlDataReader dt = null;
            try
            {
                // Stores the connection in the shared cn field, which the other readers in this
                // class also overwrite.
                cn = objCmp.ConnectForReader();
                string strSql;
                List<PChallanTransaction> lstPChallanTransaction = new List<PChallanTransaction>();

                // Comma joins are inner joins, so a line with no matching item or no matching HSN
                // master row is left out of the result.
                strSql = "Select IT.*,HM.*,I.IM_ItemName ItemName from purchasechallan_transaction IT, items I ,g_hsn_master HM  ";
                strSql = strSql + "  WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id in (" + IdParameterList(Id) + ")";
                // For a positive item id the line's own IT_HSNId picks the HSN master row,
                // otherwise the item's IM_HSNId is used; this single row supplies the HM_ columns
                // read below.
                strSql += " and if(IT.IT_ItemId > 0,IT_HSNId, I.IM_HSNId) =HM.HM_Id ";
                // Sorting by item name and then by serial number groups the lines of the same item
                // together in the order they were entered.
                strSql += "  order by I.IM_ItemName,IT.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Must run after the SQL text is built from the same Id, because it adds exactly
                // one @idN value for each placeholder that IdParameterList wrote.
                AddIdParameters(cmd, Id);
                // The reader holds the connection until it is closed, either after the loop or in
                // the catch block.
                dt = cmd.ExecuteReader();

                // Each row becomes one PChallanTransaction, so the list has one entry per matching
                // line.
                while (dt.Read())
                {
                    PChallanTransaction obj = new PChallanTransaction();

                    // Numeric columns go through ToString and Convert, so a NULL or non-numeric
                    // value in any of them throws, and the whole call returns null instead of
                    // skipping just that row.
                    obj.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    obj.ItemName = dt["ItemName"].ToString();
                    obj.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    obj.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    obj.StockQty__IT_StockQty= Convert.ToDouble(dt["IT_StockQty"].ToString());

                    obj.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    obj.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();

                    obj.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    obj.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    obj.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    obj.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();

                    obj.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    obj.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    obj.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();

                    obj.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    obj.Color__IT_Color = dt["IT_Color"].ToString();

                       // A NULL column arrives as DBNull, whose ToString() is empty, so the
                       // empty-string test is what leaves RefId at its default when the column is
                       // NULL.
                       if (!(dt["IT_RefId"] == null))
                    {
                        if (dt["IT_refId"].ToString() != "")
                        {
                            obj.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                        }
                       
                    }
                       if (!(dt["IT_ChallanId"] == null))
                       {
                           if (dt["IT_ChallanId"].ToString() != "")
                           {
                               obj.ChallanId__IT_ChallanId = Convert.ToInt64(dt["IT_ChallanId"].ToString());
                           }
                       }
                        if (!(dt["It_OrderId"] == null))
                        {
                            if (dt["IT_OrderId"].ToString() != "")
                            {
                                obj.OrderId__IT_OrderId = Convert.ToInt64(dt["IT_OrderId"].ToString());
                            }
                    }
                    obj.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    obj.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    obj.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    obj.VatPer__IT_VatPer = Convert.ToDouble(dt["IT_VatPer"].ToString());
                    obj.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dt["IT_AddTaxPer"].ToString());
                    obj.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    obj.VatAmt__IT_VatAmt = Convert.ToDouble(dt["IT_VatAmt"].ToString());
                    obj.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dt["IT_AddtaxAmt"].ToString());
                    obj.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dt["IT_ToatalRare1"].ToString());
                    obj.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dt["IT_ToatalRare2"].ToString());
                    obj.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dt["IT_ToatalRare3"].ToString());
                    obj.MRP__IT_MRP = Convert.ToDouble(dt["IT_MRP"].ToString());
                    obj.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    obj.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    obj.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());

                    // NULL dates come back as empty text and are skipped; any other text goes
                    // through Convert.ToDateTime, which parses with the current culture.
                    if (dt["IT_MfgDate"].ToString() != "")
                    {
                        if (!(dt["IT_MfgDate"] == null))
                        {                           
                            obj.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                        }
                    } 

                    if (!(dt["IT_ExpDate"] == null))
                    {
                        if (dt["IT_ExpDate"].ToString() != "")
                        {
                             obj.ExpDate__IT_ExpDate = Convert.ToDateTime(dt["IT_ExpDate"].ToString());
                        }
                    }

                    if (!(dt["IT_CustRefDate"] == null))
                    {
                        if (dt["IT_CustRefDate"].ToString() != "")
                        {
                            obj.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dt["IT_CustRefDate"].ToString());
                        }
                    }
                    obj.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();
                    obj.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();

                    // UnitId uses int.Parse, so an empty value is skipped but a value larger than
                    // an int throws and ends the whole read.
                    if (!(dt["IT_UnitId"] == null))
                    {
                        if (dt["IT_UnitId"].ToString() != "")
                        {
                            obj.UnitId__IT_UnitId = int.Parse(dt["IT_UnitId"].ToString());
                        }
                    }

                    // HSNCode starts empty and is filled only from the joined master row, and only
                    // when the line object's HSN id is still zero at this point.
                    obj.HSNCode = "";
                    if (obj.HSNId__IT_HSNId == 0)
                    {
                        if (!(dt["HM_Id"] == null))
                        {
                            if (dt["HM_Id"].ToString() != "")
                            {
                                // Takes the id of the HSN row picked by the join condition, so the
                                // object's HSN id matches the HM_HSNCode read next.
                                obj.HSNId__IT_HSNId = long.Parse(dt["HM_Id"].ToString());
                            }
                        }

                        obj.HSNCode = dt["HM_HSNCode"].ToString();
                    }

                    lstPChallanTransaction.Add(obj);
                }
                // Closing the reader before returning frees the connection for the next command.
                dt.Close();
                return lstPChallanTransaction;

            }
            catch (Exception ex)
            {
                // The reader may still be open if a conversion threw partway through the rows, so
                // it is closed here before the error is reported.
                if (dt != null) dt.Close();
                // The message joins the runtime class name, the current method name, the exception
                // message and its source, so each log entry shows where the failure happened.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the failure signal, which is different from the empty list returned when
                // nothing matches.
                return null;
            }
        }

        /// <summary>
        /// Same id-list read as Read_Transaction_Data_ForInvoice, but it joins each item to its
        /// group row instead of the HSN master, and fills GrpName and GrpNo. It copies a smaller
        /// set of fields, leaving colour, expiry, customer reference, unit and HSN values at their
        /// defaults.
        /// </summary>
        public List<PChallanTransaction> Read_Transaction_Data_ForInvoice_Common(string Id)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql;
                List<PChallanTransaction> lstPChallanTransaction = new List<PChallanTransaction>();

                strSql = "Select IT.*,I.IM_ItemName ItemName,G.IM_ItemName GroupName, G.IM_ItemId GrpNo  from purchasechallan_transaction IT, items I  ,items G";
                strSql = strSql + "  WHERE I.IM_ItemId = IT.IT_ItemId and I.IM_GrpNo = G.IM_ItemId and IT.IT_Id in (" + IdParameterList(Id) + ")   order by I.IM_ItemName,IT.IT_SrNo";
              
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                AddIdParameters(cmd, Id);
                dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    PChallanTransaction obj = new PChallanTransaction();

                    obj.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    obj.ItemName = dt["ItemName"].ToString();
                    obj.GrpName = dt["GroupName"].ToString();
                    // long.Parse throws on an empty value, but the inner join on G always supplies
                    // a group id for every row that is returned.
                    obj.GrpNo = long.Parse(dt["GrpNo"].ToString());

                    obj.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    obj.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    obj.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());

                    obj.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    obj.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();

                    obj.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    obj.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    obj.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    obj.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();

                    obj.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    obj.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    obj.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();

                    obj.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();

                    if (!(dt["IT_RefId"] == null))
                    {
                        if (dt["IT_refId"].ToString() != "")
                        {
                            obj.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                        }

                    }
                    if (!(dt["IT_ChallanId"] == null))
                    {
                        if (dt["IT_ChallanId"].ToString() != "")
                        {
                            obj.ChallanId__IT_ChallanId = Convert.ToInt64(dt["IT_ChallanId"].ToString());
                        }
                    }
                    if (!(dt["It_OrderId"] == null))
                    {
                        if (dt["IT_OrderId"].ToString() != "")
                        {
                            obj.OrderId__IT_OrderId = Convert.ToInt64(dt["IT_OrderId"].ToString());
                        }
                    }
                    obj.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    obj.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    obj.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    obj.VatPer__IT_VatPer = Convert.ToDouble(dt["IT_VatPer"].ToString());
                    obj.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dt["IT_AddTaxPer"].ToString());
                    obj.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    obj.VatAmt__IT_VatAmt = Convert.ToDouble(dt["IT_VatAmt"].ToString());
                    obj.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dt["IT_AddtaxAmt"].ToString());
                    obj.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dt["IT_ToatalRare1"].ToString());
                    obj.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dt["IT_ToatalRare2"].ToString());
                    obj.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dt["IT_ToatalRare3"].ToString());
                    obj.MRP__IT_MRP = Convert.ToDouble(dt["IT_MRP"].ToString());
                    obj.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString());
                    obj.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    obj.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());

                    if (dt["IT_MfgDate"].ToString() != "")
                    {
                        if (!(dt["IT_MfgDate"] == null))
                        {
                            obj.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString());
                        }
                    }

                 
                    obj.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();

                    lstPChallanTransaction.Add(obj);
                }
                dt.Close();
                return lstPChallanTransaction;

            }
            catch (Exception ex)
            {
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the total metres in stock_reference for one reference id and reference type, or
        /// 0 when no rows match or when the query fails.
        /// </summary>
        public double Read_RcvdMTrs(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);

                double dblValue = 0;
                string strSql;

                // Id is a long, so only digits and a sign can reach the SQL text; the type flag is
                // bound as a parameter.
                strSql = "select sum(SR_Mtrs) Mtrs from stock_reference where Sr_RefId = " + Id + " and Sr_RefType = @Flag ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // A null Flag is bound as an empty string, so the query matches rows whose type is
                // empty rather than rows whose type is NULL.
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();

                // An aggregate with no GROUP BY yields exactly one row, so this loop runs once.
                while (dt.Read())
                {
                    if (!(dt["Mtrs"] == null))
                    {
                        if (dt["Mtrs"].ToString() != "")
                        {
                            // SUM over no matching rows yields NULL, which reads as empty text, so
                            // dblValue stays 0; for example, rows of 12.5 and 7.5 metres return
                            // 20.
                            dblValue = Convert.ToDouble(dt["Mtrs"].ToString());
                        }

                    }

                }
                dt.Close();
                return dblValue;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get the same 0 for an error as for no stock rows; only the log and the
                // message box tell the two cases apart.
                return 0;
            }
           
        }
        /// <summary>
        /// Like Read_RcvdMTrs, but it also returns the distinct SR_InvNo values of the matching
        /// rows through JobOutNo.
        /// </summary>
        public double Read_RcvdMTrs_Belsarex(long Id, string Flag,ref string JobOutNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);

                double dblValue = 0;
                string strSql;

                // group_concat(distinct ...) joins the invoice numbers with commas, so matches on
                // J1, J1 and J2 give "J1,J2" along with the metre total.
                strSql = "select sum(SR_Mtrs) Mtrs,group_concat(distinct(SR_InvNo)) JobOutNo from stock_reference where Sr_RefId = " + Id + " and Sr_RefType = @Flag ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                MySqlDataReader dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    if (!(dt["Mtrs"] == null))
                    {
                        if (dt["Mtrs"].ToString() != "")
                        {
                            dblValue = Convert.ToDouble(dt["Mtrs"].ToString());
                        }

                    }
                    // JobOutNo is changed only when some row matched, so with no matches, or on an
                    // error, the caller's value passes through unchanged.
                    if (!(dt["JobOutNo"] == null))
                    {
                        if (dt["JobOutNo"].ToString() != "")
                        {
                            JobOutNo = dt["JobOutNo"].ToString();
                        }

                    }

                }
                dt.Close();
                return dblValue;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
           
        }

        /// <summary>
        /// Shared by IdParameterList and AddIdParameters so that both produce the same number of
        /// parts from one input.
        /// </summary>
        private static string[] SplitIds(string Id)
        {
            // A null id list becomes one empty part, so the IN clause gets a single placeholder
            // bound to an empty string and matches nothing.
            return (Id ?? "").Split(',');
        }

        /// <summary>
        /// Builds only placeholder names for the IN clause, never the id values, so the values
        /// cannot change the SQL text.
        /// </summary>
        private static string IdParameterList(string Id)
        {
            string[] parts = SplitIds(Id);
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // For "10,11,12" this builds "@id0,@id1,@id2"; the index i matches the parameter
                // name that AddIdParameters gives parts[i].
                names[i] = "@id" + i;
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Binds each part of the id list to the placeholder with the same index; it must be called
        /// with the same Id string that was given to IdParameterList.
        /// </summary>
        private static void AddIdParameters(MySqlCommand cmd, string Id)
        {
            string[] parts = SplitIds(Id);
            for (int i = 0; i < parts.Length; i++)
            {
                // Spaces and then single quotes are trimmed from both ends, so " '15'" is bound as
                // "15"; an empty part from a trailing comma is bound as an empty string.
                cmd.Parameters.AddWithValue("@id" + i, parts[i].Trim().Trim('\''));
            }
        }
    }
}
