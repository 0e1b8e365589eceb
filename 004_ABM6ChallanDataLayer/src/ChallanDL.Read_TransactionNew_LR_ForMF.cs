/*
 * Reads challan records for a comma-separated list of transaction ids, optionally limited to one
 * order, and returns one Challan per result row. Each Challan carries a single ChallanTransaction
 * in its ItemDetail. The method opens a reader connection into the shared cn field and builds a
 * parameterised IN list from the ids. It queries the header, line, item, item group, HSN and unit
 * tables together and maps every column by hand. When no ids remain after splitting, it returns an
 * empty list; on any exception it shows and logs the error and returns null, so callers can tell
 * an error apart from an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using LorraTor;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Item.Defination;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM6_Challan.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Select Function
        /// <summary>
        /// Ids is a comma-separated list of IT_Id values, and each entry may carry spaces and
        /// single quotes, which are stripped before binding. An OrderId of zero or less applies no
        /// order filter. The result is an empty list for no ids, and null when any step throws,
        /// including a failed conversion of one column in one row.
        /// </summary>
        public List<Challan> Read_TransactionNew_LR_ForMF(string Ids, long OrderId)
        {
            MySqlCommand cmd;
            MySqlDataReader res;
            try
            {
                // The connection goes into the class field cn, which the command below uses. This
                // runs before the id check, so the connection is opened even when the method
                // returns early with an empty list.
                cn = objCmp.ConnectForReader(0);

                List<Challan> objList = new List<Challan>();

                // A null Ids becomes an empty string, and RemoveEmptyEntries drops the empty
                // pieces. For example, "12,,15," gives "12" and "15", while "'12', '15'" gives
                // "'12'" and " '15'".
                string[] idList = (Ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Returning here keeps the query from ending in "in ()", which MySQL rejects as a
                // syntax error.
                if (idList.Length == 0)
                {
                    return objList;
                }
                List<string> idParams = new List<string>();
                for (int i = 0; i < idList.Length; i++)
                {
                    idParams.Add("@id" + i);
                }

                // The aliased columns (ItemName, CompanyName, GroupNo, GroupName, HSNCode, Unit)
                // are read by alias further down. G is a second copy of items, joined on the
                // item's group number, so GroupName is the name of the group's own item record.
                string sql = "select IT.*,IM.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,H.HM_HSNCode HSNCode,UM.UM_Unit Unit    ";
                // These are implicit inner joins: a line with no matching item, group, HSN or unit
                // record is left out of the result.
                sql += " from challan_master IM, challan_transaction IT, items I, items G , g_hsn_master H ,unit_master UM   ";
                sql += " where IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId  and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id   ";
                sql += " and  IT.IT_Id in (" + string.Join(",", idParams) + ")";

                // OrderId is a long, so it is appended as plain digits. A value of 1001 adds "and
                // IM.IM_OrderId in (1001)".
                if (OrderId > 0)
                {
                    sql += " and  IM.IM_OrderId in (" + OrderId + ")";
                }

                // Rows are sorted by the calendar day of IM_Date, with the time of day ignored,
                // then by invoice number, then by line serial number. Two challans on the same day
                // with different times are ordered by invoice number. The grouping gives one row
                // per challan: the freight grids take one row, with its header charges, per
                // challan, so a row per line would count those charges again.
                sql += " group by IM_Id   order by date(IM.IM_Date),IM.IM_InvNo,  IT.IT_SRNo";
                cmd = new MySqlCommand(sql, cn);
                // This loop has the same bounds as the placeholder loop, so each @idN gets exactly
                // one value.
                for (int i = 0; i < idList.Length; i++)
                {
                    // Whitespace is trimmed first, then single quotes. " '15'" becomes "'15'" and
                    // then "15", which is bound as a string value.
                    cmd.Parameters.AddWithValue("@id" + i, idList[i].Trim().Trim('\''));
                }
                res = cmd.ExecuteReader();
                while (res.Read())
                {
                    Challan objSingle = new Challan();
                    // A NULL column reads as an empty string through ToString().
                    // Convert.ToInt64("") throws, so a challan with no IM_OrderId sends the whole
                    // call to the catch block.
                    objSingle.OrderId__IM_OrderId = Convert.ToInt64(res["IM_OrderId"].ToString());
                    objSingle.vehicleType__IM_vehicleType = res["IM_vehicleType"].ToString();
                    objSingle.From__IM_From = res["IM_From"].ToString();
                    objSingle.To__IM_To = res["IM_To"].ToString();
                    // Each charge amount is assigned only when its text is non-empty, so a NULL
                    // charge leaves that property at the Challan's own initial value instead of
                    // failing the read.
                    if (res["IM_Chrg1Amt"].ToString() != "" && res["IM_Chrg1Amt"] != null)
                    {
                        objSingle.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(res["IM_Chrg1Amt"].ToString());
                    }

                    if (res["IM_Chrg2Amt"].ToString() != "" && res["IM_Chrg2Amt"] != null)
                    {
                        objSingle.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(res["IM_Chrg2Amt"].ToString());
                    }

                    if (res["IM_Chrg3Amt"].ToString() != "" && res["IM_Chrg3Amt"] != null)
                    {
                        objSingle.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(res["IM_Chrg3Amt"].ToString());
                    }

                    if (res["IM_Chrg4Amt"].ToString() != "" && res["IM_Chrg4Amt"] != null)
                    {
                        objSingle.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(res["IM_Chrg4Amt"].ToString());
                    }

                    if (res["IM_Chrg5Amt"].ToString() != "" && res["IM_Chrg5Amt"] != null)
                    {
                        objSingle.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(res["IM_Chrg5Amt"].ToString());
                    }

                    if (res["IM_Chrg6Amt"].ToString() != "" && res["IM_Chrg6Amt"] != null)
                    {
                        objSingle.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(res["IM_Chrg6Amt"].ToString());
                    }

                    if (res["IM_Chrg7Amt"].ToString() != "" && res["IM_Chrg7Amt"] != null)
                    {
                        objSingle.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(res["IM_Chrg7Amt"].ToString());
                    }

                    if (res["IM_Chrg8Amt"].ToString() != "" && res["IM_Chrg8Amt"] != null)
                    {
                        objSingle.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(res["IM_Chrg8Amt"].ToString());
                    }

                    if (res["IM_Chrg9Amt"].ToString() != "" && res["IM_Chrg9Amt"] != null)
                    {
                        objSingle.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(res["IM_Chrg9Amt"].ToString());
                    }

                    if (res["IM_Chrg10Amt"].ToString() != "" && res["IM_Chrg10Amt"] != null)
                    {
                        objSingle.Chrg10Amt__IM_Chrg10Amt = Convert.ToDouble(res["IM_Chrg10Amt"].ToString());
                    }

                    if (res["IM_Chrg11Amt"].ToString() != "" && res["IM_Chrg11Amt"] != null)
                    {
                        objSingle.Chrg11Amt__IM_Chrg11Amt = Convert.ToDouble(res["IM_Chrg11Amt"].ToString());
                    }

                    if (res["IM_Chrg12Amt"].ToString() != "" && res["IM_Chrg12Amt"] != null)
                    {
                        objSingle.Chrg12Amt__IM_Chrg12Amt = Convert.ToDouble(res["IM_Chrg12Amt"].ToString());
                    }

                    objSingle.InvoiceNumber__IM_InvoiceNo = res["IM_InvoiceNo"].ToString();
                    // IM_Date is parsed from its text form by Convert.ToDateTime under the current
                    // culture. The SQL sort on date(IM.IM_Date) does not depend on this parsing.
                    objSingle.Date__IM_Date = Convert.ToDateTime(res["IM_Date"].ToString());
                    objSingle.OtherRef__IM_OtherRef = res["IM_OtherRef"].ToString();
                    objSingle.PackedBy__IM_PackedBy = res["IM_PackedBy"].ToString();


                    ChallanTransaction objTrans = new ChallanTransaction();
                    // IT_Id equals the header's IM_Id through the join, so this is also the id of
                    // the challan the line belongs to.
                    objTrans.Id__IT_Id = Convert.ToInt64(res["IT_Id"].ToString());
                    objTrans.SrNo__IT_SrNo = Convert.ToInt32(res["IT_SrNo"].ToString());
                    // Optional columns are guarded by a non-empty check. Unguarded numeric columns
                    // such as IT_SrNo, IT_ItemId1 or IT_Pcs must hold a value, or the conversion
                    // throws and the method returns null.
                    if (res["IT_Flag"] != null && res["IT_Flag"].ToString() != "")
                    {
                        objTrans.Flag__IT_Flag = Convert.ToInt32(res["IT_Flag"].ToString());
                    }

                    // Convert.ToInt32 throws on values outside the int range, so item ids must fit
                    // in 32 bits here.
                    objTrans.ItemId__IT_ItemId = Convert.ToInt32(res["IT_ItemId"].ToString());
                    objTrans.ItemId1__IT_ItemId1 = Convert.ToInt32(res["IT_ItemId1"].ToString());
                    objTrans.Pcs__IT_Pcs = Convert.ToDouble(res["IT_Pcs"].ToString());
                    objTrans.Packing__IT_Packing = Convert.ToDouble(res["IT_Packing"].ToString());
                    objTrans.Cut__IT_Cut = Convert.ToDouble(res["IT_Cut"].ToString());
                    objTrans.Mtrs__IT_Mtrs = Convert.ToDouble(res["IT_Mtrs"].ToString());
                    objTrans.RateType__IT_RateType = res["IT_RateType"].ToString();
                    objTrans.StockQty__IT_StockQty = Convert.ToDouble(res["IT_StockQty"].ToString());
                    objTrans.InvQty__IT_InvQty = Convert.ToDouble(res["IT_InvQty"].ToString());
                    objTrans.Rate__IT_Rate = Convert.ToDouble(res["IT_Rate"].ToString());
                    objTrans.SubTotal__IT_SubTotal = Convert.ToDouble(res["IT_SubTotal"].ToString());
                    objTrans.Desc1__IT_Desc1 = res["IT_Desc1"].ToString();
                    objTrans.Desc2__IT_Desc2 = res["IT_Desc2"].ToString();
                    objTrans.Desc3__IT_Desc3 = res["IT_Desc3"].ToString();
                    objTrans.Desc4__IT_Desc4 = res["IT_Desc4"].ToString();
                    objTrans.Remark1__IT_Remark1 = res["IT_Remark1"].ToString();
                    objTrans.Remark2__IT_Remark2 = res["IT_Remark2"].ToString();
                    objTrans.Remark3__IT_Remark3 = res["IT_Remark3"].ToString();
                    objTrans.Remark4__IT_Remark4 = res["IT_Remark4"].ToString();
                    objTrans.Extra1__IT_Extra1 = res["IT_Extra1"].ToString();
                    objTrans.Extra2__IT_Extra2 = res["IT_Extra2"].ToString();
                    objTrans.Extra3__IT_Extra3 = res["IT_Extra3"].ToString();
                    objTrans.Extra4__IT_Extra4 = res["IT_Extra4"].ToString();
                    objTrans.StockRemarks__IT_StockRemarks = res["IT_StockRemarks"].ToString();
                    // The reference, challan, order and unit ids are assigned only when present;
                    // otherwise the line's initial values stay.
                    if (res["IT_RefId"] != null && res["IT_RefId"].ToString() != "")
                    {
                        objTrans.RefId__IT_refId = Convert.ToInt64(res["IT_RefId"].ToString());
                    }
                    if (res["IT_ChallanId"] != null && res["IT_ChallanId"].ToString() != "")
                    {
                        objTrans.ChallanId__IT_ChallanId = Convert.ToInt64(res["IT_ChallanId"].ToString());
                    }
                    if (res["It_OrderId"] != null && res["IT_OrderId"].ToString() != "")
                    {
                        objTrans.OrderId__IT_OrderId = Convert.ToInt64(res["IT_OrderId"].ToString());
                    }
                    if (res["IT_UnitId"] != null && res["IT_UnitId"].ToString() != "")
                    {
                        objTrans.UnitId__IT_UnitId = Convert.ToInt32(res["IT_UnitId"].ToString());
                    }


                    // Unit comes from unit_master through the IT_UnitId join, not from the line
                    // itself.
                    if (res["Unit"] != null && res["Unit"].ToString() != "")
                    {
                        objTrans.Unit = res["Unit"].ToString();
                    }

                    // The reference type and the two clearing fields are copied as raw text, and
                    // an empty string stands for NULL.
                    objTrans.RefType__IT_RefType = res["IT_RefType"].ToString();
                    objTrans.Cleared__IT_Cleared = res["IT_CLeared"].ToString();
                    objTrans.ManualClear__IT_ManualCLeared = res["IT_ManualCLeared"].ToString();
                    // Expiry and customer reference dates are parsed only when present, using the
                    // same culture-dependent text parsing as IM_Date.
                    if (res["IT_ExpDate"] != null && res["IT_ExpDate"].ToString() != "")
                    {
                        objTrans.ExpDate__IT_ExpDate = Convert.ToDateTime(res["IT_ExpDate"].ToString());
                    }

                    if (res["IT_CustRefDate"] != null && res["IT_CustRefDate"].ToString() != "")
                    {
                        objTrans.CustRefDate__IT_CustRefDate = Convert.ToDateTime(res["IT_CustRefDate"].ToString());
                    }

                    objTrans.CustRefNo__IT_CustRefNo = res["IT_CustRefNo"].ToString();
                    // The tax, rate and free quantity columns below are converted without a guard,
                    // so each must be non-null for the row to load.
                    objTrans.VatPer__IT_VatPer = Convert.ToDouble(res["IT_VatPer"].ToString());
                    objTrans.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(res["IT_AddTaxPer"].ToString());
                    objTrans.VatAmt__IT_VatAmt = Convert.ToDouble(res["IT_VatAmt"].ToString());
                    objTrans.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(res["IT_AddtaxAmt"].ToString());
                    objTrans.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(res["IT_ToatalRare1"].ToString());
                    objTrans.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(res["IT_ToatalRare2"].ToString());
                    objTrans.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(res["IT_ToatalRare3"].ToString());
                    objTrans.MRP__IT_MRP = Convert.ToDouble(res["IT_MRP"].ToString());
                    objTrans.PTS__IT_PTS = Convert.ToDouble(res["IT_PTS"].ToString());
                    objTrans.PTR__IT_PTR = Convert.ToDouble(res["IT_PTR"].ToString());
                    objTrans.FreeQty__IT_FreeQty = Convert.ToDouble(res["IT_FreeQty"].ToString());
                    if (res["ItemName"] != null && res["ItemName"].ToString() != "")
                    {
                        objTrans.ItemName = res["ItemName"].ToString();

                    }
                    if (res["GroupNo"] != null && res["GroupNo"].ToString() != "")
                    {
                        objTrans.GroupNo = Convert.ToInt64(res["GroupNo"].ToString());
                    }
                    if (res["GroupName"] != null && res["GroupName"].ToString() != "")
                    {
                        objTrans.GrpName = res["GroupName"].ToString();
                    }
                    // The totals, discounts, taxable amount and the CGST, SGST and IGST split are
                    // all unguarded conversions.
                    objTrans.Total1__IT_Total1 = Convert.ToDouble(res["IT_Total1"].ToString());
                    objTrans.DiscPer__IT_DisPer = Convert.ToDouble(res["IT_DisPer"].ToString());
                    objTrans.DisAmt__IT_DisAmt = Convert.ToDouble(res["IT_DisAmt"].ToString());
                    objTrans.DisPer1__IT_DisPer1 = Convert.ToDouble(res["IT_DisPer1"].ToString());
                    objTrans.DisAmt1__IT_DisAmt1 = Convert.ToDouble(res["IT_DisAmt1"].ToString());
                    objTrans.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(res["IT_TaxablAmt"].ToString());
                    objTrans.CGSTPer__IT_CGSTPer = Convert.ToDouble(res["IT_CGSTPer"].ToString());
                    objTrans.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(res["IT_CGSTAmt"].ToString());
                    objTrans.SGSTPer__IT_SGSTPer = Convert.ToDouble(res["IT_SGSTPer"].ToString());
                    objTrans.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(res["IT_SGSTAmt"].ToString());
                    objTrans.IGSTPer__IT_IGSTPer = Convert.ToDouble(res["IT_IGSTPer"].ToString());
                    objTrans.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(res["IT_IGSTAmt"].ToString());
                    objTrans.TotalGST__IT_TotalGST = Convert.ToDouble(res["IT_TotalGST"].ToString());
                    // GST percent, cess percent and cess amount are optional and keep their
                    // initial values when the column is empty.
                    if (res["IT_GSTPer"] != null && res["IT_GSTPer"].ToString() != "")
                    {
                        objTrans.GSTPer__IT_GSTPer = Convert.ToDouble(res["IT_GSTPer"].ToString());
                    }
                    if (res["IT_CessPer"] != null && res["IT_CessPer"].ToString() != "")
                    {
                        objTrans.CessPer__IT_CessPer = Convert.ToDouble(res["IT_CessPer"].ToString());
                    }
                    if (res["IT_CessAmt"] != null && res["IT_CessAmt"].ToString() != "")
                    {
                        objTrans.CessAmt__IT_CessAmt = Convert.ToDouble(res["IT_CessAmt"].ToString());
                    }
                    if (res["IT_GSTPer"] != null && res["IT_GSTPer"].ToString() != "")
                    {
                        objTrans.GSTPer__IT_GSTPer = Convert.ToDouble(res["IT_GSTPer"].ToString());
                    }
                    // Unlike the other optional fields, HSNId always gets a value, with 0 when the
                    // column is empty.
                    if (res["IT_HSNId"] != null && res["IT_HSNId"].ToString() != "")
                    {
                        objTrans.HSNId__IT_HSNId = long.Parse(res["IT_HSNId"].ToString());
                    }
                    else
                    {
                        objTrans.HSNId__IT_HSNId = 0;
                    }

                    // HSNCode is likewise always assigned, with an empty string when the HSN
                    // master has no code.
                    if (res["HSNCode"] != null && res["HSNCode"].ToString() != "")
                    {
                        objTrans.HSNCode = res["HSNCode"].ToString();
                    }
                    else
                    {
                        objTrans.HSNCode = "";
                    }
                    // Colour, colour ids and size are copied as raw text, so a NULL becomes an
                    // empty string.
                    objTrans.Color__IT_Color = res["IT_Color"].ToString();
                    objTrans.ColorIds__IT_ColorIds = res["IT_ColorIds"].ToString();
                    objTrans.Size__IT_Size = res["IT_Size"].ToString();
                    objTrans.Desc4__IT_Desc4 = res["IT_Desc4"].ToString();
                    // The Challan's ItemDetail must already exist when the Challan is constructed,
                    // because no list is created here.
                    objSingle.ItemDetail.Add(objTrans);
                    // The Challan is added once per row, so the list keeps the SQL order: calendar
                    // day, then invoice number, then line serial number.
                    objList.Add(objSingle);

                }
                // Closing the reader frees cn for the next command on the same connection, since a
                // MySQL connection allows only one open reader at a time.
                res.Close();
                return objList;
            }
            catch (Exception err)
            {
                // The message joins the runtime type name, the method name, the exception message
                // and its source, for example "Err ~ ChallanDL ~  Read_TransactionNew_LR_ForMF()
                // :   … Source : …".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show is modal, so the log write and the null return happen only after
                // the user closes the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than rethrowing means callers have to check for null
                // before using the list.
                return null;
            }
        }
        #endregion
    }
}
