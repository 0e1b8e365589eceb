/*
 * Loads every line of one jobwork transaction, with its item name, the quantity on the matching
 * stock_reference row and how much of that quantity other records have already received. Both
 * methods run one SQL query on the shared connection field cn and copy each row into a
 * JobworkTransaction. Each line's PendingQty is that stock quantity minus the received total. The
 * VALVIVEL version fixes the stock type to 'P'; the Lump version takes it as a parameter and also
 * joins the HSN master. On any exception both show a message box, write to the exception log and
 * return null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
        public partial class JobworkDL
        {
            /// <summary>
            /// Returns the lines whose IT_Id equals Id, ordered by IT_SrNo in the inner query, with
            /// ItemName, SR_Mtrs and RcvdMtrs added by joins. Returns an empty list when the
            /// transaction has no lines and null when anything throws, so callers have to tell
            /// those two results apart.
            /// </summary>
            public List<ABM6_Invoice.Defination.JobworkTransaction> Read_Transaction_Item_VALVIVEL(long Id)
            {
                try
                {
                    // The reader connection goes into the class field cn, which the command below
                    // runs on.
                    cn = objCmp.ConnectForReader(0);

                    string sqlQry = "";

                    List<ABM6_Invoice.Defination.JobworkTransaction> List = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                    // The query is built as nested derived tables. A holds the transaction lines
                    // with item names. B holds the 'P' stock rows, each with the total received
                    // against it. A is then left-joined to B, so lines with no stock row are still
                    // returned.
                    sqlQry = sqlQry + " select * from ( "+System.Environment.NewLine ;
                    sqlQry = sqlQry + " select IT.*,I.IM_ItemName ItemName "+System.Environment.NewLine;
                    sqlQry = sqlQry + " from jobwork_transaction  IT ,items I "+System.Environment.NewLine;
                    // The comma join with items is an inner join, so a line whose IT_ItemId has no
                    // row in items is left out of the result.
                    sqlQry = sqlQry + " where IT.IT_ItemId = I.IM_ItemId And IT.IT_Id=" + Id + " order by IT.IT_SrNo )  " + System.Environment.NewLine;
                    sqlQry = sqlQry + " A left join " + System.Environment.NewLine;
                    // ifnull turns a stock row with no receipts against it into RcvdMtrs 0 rather
                    // than NULL.
                    sqlQry = sqlQry + " ( select A.*,ifnull(RcvdMtrs,0) RcvdMtrs from  " + System.Environment.NewLine;
                    // These are the stock rows that lines point at through IT_OrderId; their
                    // SR_Mtrs becomes InvQty below.
                    sqlQry = sqlQry + " (select SR_Mtrs,SR_SRNo,SR_ItemId,Sr_Id from stock_reference where SR_Type = 'P'  ) " + System.Environment.NewLine;
                    sqlQry = sqlQry + " A left join " + System.Environment.NewLine;
                    sqlQry = sqlQry + " (select sum(SR_Mtrs) RcvdMtrs,SR_SRNo,SR_ItemId,Sr_RefId " + System.Environment.NewLine;
                    // Receipt rows stored under this same Id are left out of the sum. Only
                    // quantities received through other records count against the order, not this
                    // transaction's own rows.
                    sqlQry = sqlQry + " from stock_reference where SR_REfType = 'P' and  SR_Id != " + Id + " " + System.Environment.NewLine;
                    sqlQry = sqlQry + " group by  SR_SRNo,SR_ItemId,Sr_RefId)  " + System.Environment.NewLine;
                    // Receipts are matched to a stock row by its id, item and serial number
                    // together. For example, receipts of 30 and 25 against stock row 7, item 12,
                    // serial 1 give RcvdMtrs 55 for that row only.
                    sqlQry = sqlQry + " B on A.Sr_Id = B.Sr_RefId and A.SR_ItemId = B.SR_ItemId and A.SR_SRNo = B.SR_SRNo ) " + System.Environment.NewLine;
                    // A line is matched through its order id, item and serial number. If several
                    // stock rows match one line, the join returns that line once for each of them.
                    sqlQry = sqlQry + " B on A.IT_OrderId = B.Sr_Id and A.IT_ItemId =  B.SR_ItemId and  A.IT_SerialNo = B.SR_SRNo " + System.Environment.NewLine;

                    MySqlCommand cmd = new MySqlCommand(sqlQry, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ABM6_Invoice.Defination.JobworkTransaction obj = new Defination.JobworkTransaction();
                        // Each numeric column goes through ToString and Convert. A NULL there
                        // becomes an empty string, which makes the conversion throw, so the catch
                        // block returns null for the whole call.
                        obj.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        obj.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                        obj.SerialNo__IT_SerialNo=Convert.ToInt32(dr["IT_SerialNo"].ToString());
                        obj.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                        obj.RMItemId__IT_RMItemId=Convert.ToInt32(dr["IT_RMItemId"].ToString());
                        obj.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                        obj.RMPcs__IT_RMPcs=Convert.ToDouble(dr["IT_RMPcs"].ToString());
                        obj.RMPacking__IT_RMPacking=Convert.ToDouble(dr["IT_RMPacking"].ToString());
                        obj.RMMtrs__IT_RMMtrs=Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                        obj.RMExtra1__IT_RMExtra1=dr["IT_RMExtra1"].ToString();
                        obj.RMExtra2__IT_RMExtra2=dr["IT_RMExtra2"].ToString();
                        obj.RMExtra3__IT_RMExtra3=dr["IT_RMExtra3"].ToString();
                        obj.ItemId__IT_ItemId=Convert.ToInt32(dr["IT_ItemId"].ToString());
                        obj.ItemName = dr["ItemName"].ToString();
                        obj.Pcs__IT_Pcs=Convert.ToDouble(dr["IT_Pcs"].ToString());
                        obj.Packing__IT_Packing=Convert.ToDouble(dr["IT_Packing"].ToString());
                        obj.Cut__IT_Cut=Convert.ToDouble(dr["IT_Cut"].ToString());
                        obj.Mtrs__IT_Mtrs=Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        obj.RateType__IT_RateType=dr["IT_RateType"].ToString();
                        obj.InvQty__IT_InvQty=Convert.ToDouble(dr["IT_InvQty"].ToString());
                        obj.StockQty__IT_StockQty=Convert.ToDouble(dr["IT_StockQty"].ToString());
                        obj.Rate__IT_Rate=Convert.ToDouble(dr["IT_Rate"].ToString());
                        obj.SubTotal__IT_SubTotal=Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        obj.Desc1__IT_Desc1=dr["IT_Desc1"].ToString();
                        obj.Desc2__IT_Desc2=dr["IT_Desc2"].ToString();
                        obj.Desc3__IT_Desc3=dr["IT_Desc3"].ToString();
                        obj.Desc4__IT_Desc4=dr["IT_Desc4"].ToString();
                        obj.Remark1__IT_Remark1=dr["IT_Remark1"].ToString();
                        // The reader returns DBNull rather than null for a NULL column, and its
                        // ToString is empty, so a NULL size is stored as an empty string.
                        if(dr["IT_Size"]!= null && dr["IT_Size"].ToString()!="")
                        {
                            obj.Size__IT_Size=dr["IT_Size"].ToString();
                        }
                        else
                        {
                            obj.Size__IT_Size="";
                        }
                        obj.Extra1__IT_Extra1=dr["IT_Extra1"].ToString();
                        obj.Extra2__IT_Extra2=dr["IT_Extra2"].ToString();
                        obj.Extra4__IT_Extra4=dr["IT_Extra4"].ToString();
                        obj.Extra3__IT_Extra3=dr["IT_Extra3"].ToString();
                        obj.StockRemarks__IT_StockRemarks=dr["IT_StockRemarks"].ToString();
                        obj.RefId__IT_refId=Convert.ToInt64(dr["IT_RefId"].ToString());
                        obj.RefType__IT_RefType=dr["IT_RefType"].ToString();
                        obj.Cleared__IT_Cleared=dr["IT_CLeared"].ToString();
                        obj.ManualClear__IT_ManualCLeared=dr["IT_ManualCLeared"].ToString();
                        obj.DiscPer__IT_DisPer=Convert.ToDouble(dr["IT_DisPer"].ToString());
                        obj.VatPer__IT_VatPer=Convert.ToDouble(dr["IT_VatPer"].ToString());
                        obj.AddTaxPer__IT_AddTaxPer=Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                        obj.DisAmt__IT_DisAmt=Convert.ToDouble(dr["IT_DisAmt"].ToString());
                        obj.VatAmt__IT_VatAmt=Convert.ToDouble(dr["IT_VatAmt"].ToString());
                        obj.AddtaxAmt__IT_AddtaxAmt=Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                        obj.ToatalRare1__IT_ToatalRare1=Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                        obj.ToatalRare2__IT_ToatalRare2=Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                        obj.ToatalRare3__IT_ToatalRare3=Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                        obj.MRP__IT_MRP=Convert.ToDouble(dr["IT_MRP"].ToString());
                        obj.PTS__IT_PTS=Convert.ToDouble(dr["IT_PTS"].ToString());
                        obj.PTR__IT_PTR=Convert.ToDouble(dr["IT_PTR"].ToString());
                        obj.FreeQty__IT_FreeQty=Convert.ToDouble(dr["IT_FreeQty"].ToString());
                        // When the date column is NULL or empty, MfgDate is not assigned and keeps
                        // whatever default the object gives it.
                        if(dr["IT_MfgDate"]!= null && dr["IT_MfgDate"].ToString()!="")
                        {
                            obj.MfgDate__IT_MfgDate=Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                        }
                        // As with MfgDate, Flag is only assigned when the column has text, and
                        // int.Parse throws on any other non-numeric value.
                        if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                        {
                            obj.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                        }
                        obj.TotalPCS__IT_TotalPCS=Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                        obj.DamagedPCS__IT_DamagedPCS=Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                        obj.RcvdPcs__IT_RcvdPcs=Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                        obj.RefSrNo__IT_RefSrNo=Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                        // InvQty comes from the joined stock row's SR_Mtrs, not from the line's
                        // own IT_InvQty, which is held separately in InvQty__IT_InvQty. No
                        // matching stock row gives 0.
                        obj.InvQty = dr["SR_Mtrs"] == DBNull.Value ? 0 : Convert.ToDouble(dr["SR_Mtrs"].ToString());
                        obj.RcvdQty = dr["RcvdMtrs"] == DBNull.Value ? 0 : Convert.ToDouble(dr["RcvdMtrs"].ToString());
                        // For example, SR_Mtrs 100 and RcvdMtrs 55 give PendingQty 45. Nothing
                        // clamps the result, so receipts above the stock quantity give a negative
                        // figure.
                        obj.PendingQty = obj.InvQty - obj.RcvdQty;
                        List.Add(obj);

                    }
                    // The reader is closed here only after every row has been read.
                    dr.Close();
                    
                    return List;
                }
                catch (Exception exc)
                {
                    // The log text carries the runtime class name and this method's name, so both
                    // methods report their own names.
                    LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    // Null here is what tells the caller the read failed; the user has already
                    // seen the message box.
                    return null;

                }

            }

        /// <summary>
        /// Same as Read_Transaction_Item_VALVIVEL, with two differences: the stock type is given by
        /// RefType instead of the fixed 'P', and each line also carries its HSN code.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> Read_Transaction_Item_Lump(long Id, string RefType)
        {
            try
            {
                // This uses the same shared cn field as the method above, so the two share one
                // connection slot on the object.
                cn = objCmp.ConnectForReader(0);

                string sqlQry = "";

                List<ABM6_Invoice.Defination.JobworkTransaction> List = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                sqlQry = sqlQry + " select * from ( "+System.Environment.NewLine;
                // HM_HSNCode is returned as HsnCode and read below into HSNCode, beside the line's
                // own IT_HSNId.
                sqlQry = sqlQry + " select IT.*,I.IM_ItemName ItemName,G.HM_HSNCode HsnCode "+System.Environment.NewLine;
                sqlQry = sqlQry + " from jobwork_transaction  IT ,items I, g_hsn_master G "+System.Environment.NewLine;
                // Like items, g_hsn_master is inner-joined, so a line whose IT_HSNId has no HSN
                // master row is dropped from the result.
                sqlQry = sqlQry + " where IT.IT_ItemId = I.IM_ItemId  and IT.IT_HSNId = G.HM_Id And IT.IT_Id=" + Id + " order by IT.IT_SrNo )  " + System.Environment.NewLine;
                sqlQry = sqlQry + " A left join " + System.Environment.NewLine;
                sqlQry = sqlQry + " ( select A.*,ifnull(RcvdMtrs,0) RcvdMtrs from  " + System.Environment.NewLine;
                // The @RefType parameter is used twice. It selects both the stock rows that lines
                // point at and the receipt rows summed against them, so one type value governs
                // both sides.
                sqlQry = sqlQry + " (select SR_Mtrs,SR_SRNo,SR_ItemId,Sr_Id from stock_reference where SR_Type =@RefType ) " + System.Environment.NewLine;
                sqlQry = sqlQry + " A left join " + System.Environment.NewLine;
                sqlQry = sqlQry + " (select sum(SR_Mtrs) RcvdMtrs,SR_SRNo,SR_ItemId,Sr_RefId " + System.Environment.NewLine;
                // As in the method above, receipt rows under this same Id are excluded from the
                // received sum.
                sqlQry = sqlQry + " from stock_reference where SR_REfType = @RefType and  SR_Id != " + Id + " " + System.Environment.NewLine;
                sqlQry = sqlQry + " group by  SR_SRNo,SR_ItemId,Sr_RefId)  " + System.Environment.NewLine;
                sqlQry = sqlQry + " B on A.Sr_Id = B.Sr_RefId and A.SR_ItemId = B.SR_ItemId and A.SR_SRNo = B.SR_SRNo ) " + System.Environment.NewLine;
                sqlQry = sqlQry + " B on A.IT_OrderId = B.Sr_Id and A.IT_ItemId =  B.SR_ItemId and  A.IT_SerialNo = B.SR_SRNo " + System.Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(sqlQry, cn);
                // A null RefType is sent as an empty string, which matches only stock rows whose
                // type is empty.
                cmd.Parameters.AddWithValue("@RefType", RefType ?? "");
                // The row mapping below matches the method above, apart from the two HSN fields
                // read after Size.
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.JobworkTransaction obj = new Defination.JobworkTransaction();
                    obj.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    obj.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    obj.SerialNo__IT_SerialNo=Convert.ToInt32(dr["IT_SerialNo"].ToString());
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    obj.RMItemId__IT_RMItemId=Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    obj.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    obj.RMPcs__IT_RMPcs=Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    obj.RMPacking__IT_RMPacking=Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    obj.RMMtrs__IT_RMMtrs=Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    obj.RMExtra1__IT_RMExtra1=dr["IT_RMExtra1"].ToString();
                    obj.RMExtra2__IT_RMExtra2=dr["IT_RMExtra2"].ToString();
                    obj.RMExtra3__IT_RMExtra3=dr["IT_RMExtra3"].ToString();
                    obj.ItemId__IT_ItemId=Convert.ToInt32(dr["IT_ItemId"].ToString());
                    obj.ItemName = dr["ItemName"].ToString();
                    obj.Pcs__IT_Pcs=Convert.ToDouble(dr["IT_Pcs"].ToString());
                    obj.Packing__IT_Packing=Convert.ToDouble(dr["IT_Packing"].ToString());
                    obj.Cut__IT_Cut=Convert.ToDouble(dr["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs=Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType=dr["IT_RateType"].ToString();
                    obj.InvQty__IT_InvQty=Convert.ToDouble(dr["IT_InvQty"].ToString());
                    obj.StockQty__IT_StockQty=Convert.ToDouble(dr["IT_StockQty"].ToString());
                    obj.Rate__IT_Rate=Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal=Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    obj.Desc1__IT_Desc1=dr["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2=dr["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3=dr["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4=dr["IT_Desc4"].ToString();
                    obj.Remark1__IT_Remark1=dr["IT_Remark1"].ToString();
                    if(dr["IT_Size"]!= null && dr["IT_Size"].ToString()!="")
                    {
                        obj.Size__IT_Size=dr["IT_Size"].ToString();
                    }
                    else
                    {
                        obj.Size__IT_Size="";
                    }
                    // IT_HSNId is converted like the other ids, so a NULL here also makes the
                    // conversion throw and the method return null.
                    obj.HSNId__IT_HSNId=Convert.ToInt32(dr["IT_HSNId"].ToString());
                    // A NULL or empty HSN code is stored as an empty string.
                    if(dr["HsnCode"]!= null && dr["HsnCode"].ToString()!="")
                    {
                        obj.HSNCode=dr["HsnCode"].ToString();
                    }
                    else
                    {
                        obj.HSNCode="";
                    }
                    obj.Extra1__IT_Extra1=dr["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2=dr["IT_Extra2"].ToString();
                    obj.Extra4__IT_Extra4=dr["IT_Extra4"].ToString();
                    obj.Extra3__IT_Extra3=dr["IT_Extra3"].ToString();
                    obj.StockRemarks__IT_StockRemarks=dr["IT_StockRemarks"].ToString();
                    obj.RefId__IT_refId=Convert.ToInt64(dr["IT_RefId"].ToString());
                    obj.RefType__IT_RefType=dr["IT_RefType"].ToString();
                    obj.Cleared__IT_Cleared=dr["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared=dr["IT_ManualCLeared"].ToString();
                    obj.DiscPer__IT_DisPer=Convert.ToDouble(dr["IT_DisPer"].ToString());
                    obj.VatPer__IT_VatPer=Convert.ToDouble(dr["IT_VatPer"].ToString());
                    obj.AddTaxPer__IT_AddTaxPer=Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    obj.DisAmt__IT_DisAmt=Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    obj.VatAmt__IT_VatAmt=Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    obj.AddtaxAmt__IT_AddtaxAmt=Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    obj.ToatalRare1__IT_ToatalRare1=Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    obj.ToatalRare2__IT_ToatalRare2=Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    obj.ToatalRare3__IT_ToatalRare3=Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    obj.MRP__IT_MRP=Convert.ToDouble(dr["IT_MRP"].ToString());
                    obj.PTS__IT_PTS=Convert.ToDouble(dr["IT_PTS"].ToString());
                    obj.PTR__IT_PTR=Convert.ToDouble(dr["IT_PTR"].ToString());
                    obj.FreeQty__IT_FreeQty=Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if(dr["IT_MfgDate"]!= null && dr["IT_MfgDate"].ToString()!="")
                    {
                        obj.MfgDate__IT_MfgDate=Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        obj.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    obj.TotalPCS__IT_TotalPCS=Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    obj.DamagedPCS__IT_DamagedPCS=Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    obj.RcvdPcs__IT_RcvdPcs=Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    obj.RefSrNo__IT_RefSrNo=Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                    // A line with no matching stock row of the requested type gives NULL here. Such
                    // a line is read with zero stock and received quantities.
                    obj.InvQty = dr["SR_Mtrs"] == DBNull.Value ? 0 : Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    obj.RcvdQty = dr["RcvdMtrs"] == DBNull.Value ? 0 : Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    // PendingQty is worked out the same way as in the method above. A type with no
                    // matching stock rows gives 0 - 0 = 0 for every line.
                    obj.PendingQty = obj.InvQty - obj.RcvdQty; 
                    List.Add(obj);

                }
                // The reader is closed once the loop has read every row; the list is returned
                // after that.
                dr.Close();
                    
                return List;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null means failure here too; an empty list means the query ran but returned no
                // lines.
                return null;

            }

        }

    }
}
