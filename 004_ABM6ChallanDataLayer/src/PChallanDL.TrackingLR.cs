/*
 * Reads and writes the rows attached to a purchase challan for LR handling: the item lines of one
 * challan with their item, group, HSN and unit names; the hamali lines from a second transaction
 * table; the tracking status rows kept per challan; and a check for purchase lines that refer to a
 * challan. Every method reconnects the shared cn field through objCmp.ConnectForReader, builds its
 * SQL by concatenating the numeric ids into the text, and runs it directly. Failures follow one
 * pattern: the message is shown in a message box, written to the exception log, and a fallback
 * value is returned instead of an exception, so callers must test for null, 0 or an empty table.
 * The tracking query shows that in these rows the transaction's Godown column carries the LR
 * number and MfgDate carries the LR date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using ABM6_Challan.Model;
using LorraTor;
using ABM6_Account.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region LR_Area

        /// <summary>
        /// Returns the item lines whose IT_Id equals Id, that is the lines of one challan master,
        /// sorted by serial number. It returns an empty list when the id has no lines and null when
        /// any step fails.
        /// </summary>
        public List<PChallanTransaction> Read_TransactionNew_LR(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<PChallanTransaction> objKList = new List<PChallanTransaction>();
                // The comma joins act as inner joins, so a line is left out when its item, the
                // item's group (a second copy of items found through IM_GrpNo), its HSN row or its
                // unit row has no match. For example, a line whose IT_UnitId has no unit_master
                // row is not returned at all.
                string sql = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,H.HM_HSNCode HSNCode,UM.UM_Unit Unit ";
                sql += " from  purchasechallan_transaction IT, items I, items G , g_hsn_master H ,unit_master UM   ";
                sql += " where IT.IT_ItemId = I.IM_ItemId  and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id   ";
                sql += " and  IT.IT_Id = " + (Id) + " ";
                sql += "    order by IT.IT_SRNo";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    PChallanTransaction K = new PChallanTransaction();
                    // Columns read without an emptiness test are required. A database NULL turns
                    // into an empty string, Convert throws a FormatException, and the whole call
                    // ends in the catch and returns null.
                    K.Id__IT_Id = Convert.ToInt64(rdr["IT_Id"].ToString());
                    K.SrNo__IT_SrNo = Convert.ToInt32(rdr["IT_SrNo"].ToString());

                    // The null test alone does not catch a database NULL, because the reader
                    // returns DBNull.Value. The empty-string test is what skips it, leaving the
                    // model's default value.
                    if (rdr["IT_Flag"] != null && rdr["IT_Flag"].ToString() != "")
                    {
                        K.Flag__IT_Flag = Convert.ToInt32(rdr["IT_Flag"].ToString());
                    }

                    K.ItemId__IT_ItemId = Convert.ToInt32(rdr["IT_ItemId"].ToString());
                    K.ItemId1__IT_ItemId1 = Convert.ToInt32(rdr["IT_ItemId1"].ToString());
                    K.Pcs__IT_Pcs = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                    K.Packing__IT_Packing = Convert.ToDouble(rdr["IT_Packing"].ToString());
                    K.Cut__IT_Cut = Convert.ToDouble(rdr["IT_Cut"].ToString());
                    K.Mtrs__IT_Mtrs = Convert.ToDouble(rdr["IT_Mtrs"].ToString());
                    K.RateType__IT_RateType = rdr["IT_RateType"].ToString();
                    K.StockQty__IT_StockQty = Convert.ToDouble(rdr["IT_StockQty"].ToString());
                    K.InvQty__IT_InvQty = Convert.ToDouble(rdr["IT_InvQty"].ToString());
                    K.Rate__IT_Rate = Convert.ToDouble(rdr["IT_Rate"].ToString());
                    K.SubTotal__IT_SubTotal = Convert.ToDouble(rdr["IT_SubTotal"].ToString());
                    K.Desc1__IT_Desc1 = rdr["IT_Desc1"].ToString();
                    K.Desc2__IT_Desc2 = rdr["IT_Desc2"].ToString();
                    K.Desc3__IT_Desc3 = rdr["IT_Desc3"].ToString();
                    K.Desc4__IT_Desc4 = rdr["IT_Desc4"].ToString();
                    K.Remark1__IT_Remark1 = rdr["IT_Remark1"].ToString();
                    K.Remark2__IT_Remark2 = rdr["IT_Remark2"].ToString();
                    K.Remark3__IT_Remark3 = rdr["IT_Remark3"].ToString();
                    K.Remark4__IT_Remark4 = rdr["IT_Remark4"].ToString();
                    K.Extra1__IT_Extra1 = rdr["IT_Extra1"].ToString();
                    K.Extra2__IT_Extra2 = rdr["IT_Extra2"].ToString();
                    K.Extra3__IT_Extra3 = rdr["IT_Extra3"].ToString();
                    K.Extra4__IT_Extra4 = rdr["IT_Extra4"].ToString();
                    K.StockRemarks__IT_StockRemarks = rdr["IT_StockRemarks"].ToString();

                    if (rdr["IT_RefId"] != null && rdr["IT_RefId"].ToString() != "")
                        {
                    K.RefId__IT_refId = Convert.ToInt64(rdr["IT_RefId"].ToString());
                           }

                    if (rdr["IT_ChallanId"] != null && rdr["IT_ChallanId"].ToString() != "")
                    {
                        K.ChallanId__IT_ChallanId = Convert.ToInt64(rdr["IT_ChallanId"].ToString());
                    }


                    if (rdr["It_OrderId"] != null && rdr["IT_OrderId"].ToString() != "")
                    {
                        K.OrderId__IT_OrderId = Convert.ToInt64(rdr["IT_OrderId"].ToString());
                    }


                    if (rdr["IT_UnitId"] != null && rdr["IT_UnitId"].ToString() != "")
                    {
                        K.UnitId__IT_UnitId = Convert.ToInt32(rdr["IT_UnitId"].ToString());
                    }


                    if (rdr["Unit"] != null && rdr["Unit"].ToString() != "")
                    {
                        K.Unit = rdr["Unit"].ToString();
                    }

                    // Godown is set to an empty string rather than left at the model default. In
                    // LR rows this column holds the LR number, as the aliases in
                    // ReadAll_TrackingList_LR show.
                    if (rdr["IT_Godown"] != null && rdr["IT_Godown"].ToString() != "")
                    {
                    K.Godown__IT_Godown = rdr["IT_Godown"].ToString();
                    }
                    else
                    {
                        K.Godown__IT_Godown = "";
                    }
                    K.RefType__IT_RefType = rdr["IT_RefType"].ToString();
                    K.Cleared__IT_Cleared = rdr["IT_CLeared"].ToString();
                    K.ManualClear__IT_ManualCLeared = rdr["IT_ManualCLeared"].ToString();

                    // Dates are parsed back from their text with the current culture, which is
                    // also the culture ToString used to produce that text.
                    if (rdr["IT_ExpDate"] != null && rdr["IT_ExpDate"].ToString() != "")
                    {
                        K.ExpDate__IT_ExpDate = Convert.ToDateTime(rdr["IT_ExpDate"].ToString());
                    }

                    if (rdr["IT_CustRefDate"] != null && rdr["IT_CustRefDate"].ToString() != "")
                    {
                        K.CustRefDate__IT_CustRefDate = Convert.ToDateTime(rdr["IT_CustRefDate"].ToString());
                    }

                    K.CustRefNo__IT_CustRefNo = rdr["IT_CustRefNo"].ToString();

                    // In these rows MfgDate carries the LR date. It stays at the model default
                    // when the column is empty.
                    if (rdr["IT_MfgDate"] != null && rdr["IT_MfgDate"].ToString() != "")
                    {
                        K.MfgDate__IT_MfgDate = Convert.ToDateTime(rdr["IT_MfgDate"].ToString());
                    }
                    K.VatPer__IT_VatPer = Convert.ToDouble(rdr["IT_VatPer"].ToString());
                    K.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rdr["IT_AddTaxPer"].ToString());
                    K.VatAmt__IT_VatAmt = Convert.ToDouble(rdr["IT_VatAmt"].ToString());
                    K.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rdr["IT_AddtaxAmt"].ToString());
                    K.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rdr["IT_ToatalRare1"].ToString());
                    K.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rdr["IT_ToatalRare2"].ToString());
                    K.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rdr["IT_ToatalRare3"].ToString());
                    K.MRP__IT_MRP = Convert.ToDouble(rdr["IT_MRP"].ToString());
                    K.PTS__IT_PTS = Convert.ToDouble(rdr["IT_PTS"].ToString());
                    K.PTR__IT_PTR = Convert.ToDouble(rdr["IT_PTR"].ToString());
                    K.FreeQty__IT_FreeQty = Convert.ToDouble(rdr["IT_FreeQty"].ToString());

                    if ((rdr["IT_MfgDate"].ToString() != "") && (rdr["IT_MfgDate"] != null))
                    {
                        K.MfgDate__IT_MfgDate = Convert.ToDateTime(rdr["IT_MfgDate"].ToString());
                    }

                    if (rdr["ItemName"] != null && rdr["ItemName"].ToString() != "")
                    {
                        K.ItemName = rdr["ItemName"].ToString();
                    }

                    // GroupNo and GroupName come from the joined items rows. The group is itself
                    // an items row, reached through the item's IM_GrpNo.
                    if (rdr["GroupNo"] != null && rdr["GroupNo"].ToString() != "")
                    {
                        K.GroupNo = Convert.ToInt64(rdr["GroupNo"].ToString());
                    }

                    if (rdr["GroupName"] != null && rdr["GroupName"].ToString() != "")
                    {
                        K.GrpName = rdr["GroupName"].ToString();
                    }

                    K.Total1__IT_Total1 = Convert.ToDouble(rdr["IT_Total1"].ToString());
                    K.DiscPer__IT_DisPer = Convert.ToDouble(rdr["IT_DisPer"].ToString());
                    K.DisAmt__IT_DisAmt = Convert.ToDouble(rdr["IT_DisAmt"].ToString());
                    K.DisPer1__IT_DisPer1 = Convert.ToDouble(rdr["IT_DisPer1"].ToString());
                    K.DisAmt1__IT_DisAmt1 = Convert.ToDouble(rdr["IT_DisAmt1"].ToString());
                    K.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(rdr["IT_TaxablAmt"].ToString());
                    K.CGSTPer__IT_CGSTPer = Convert.ToDouble(rdr["IT_CGSTPer"].ToString());
                    K.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(rdr["IT_CGSTAmt"].ToString());
                    K.SGSTPer__IT_SGSTPer = Convert.ToDouble(rdr["IT_SGSTPer"].ToString());
                    K.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(rdr["IT_SGSTAmt"].ToString());
                    K.IGSTPer__IT_IGSTPer = Convert.ToDouble(rdr["IT_IGSTPer"].ToString());
                    K.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(rdr["IT_IGSTAmt"].ToString());
                    K.TotalGST__IT_TotalGST = Convert.ToDouble(rdr["IT_TotalGST"].ToString());


                    if (rdr["IT_GSTPer"] != null && rdr["IT_GSTPer"].ToString() != "")
                    {
                        K.GSTPer__IT_GSTPer = Convert.ToDouble(rdr["IT_GSTPer"].ToString());
                    }

                    if (rdr["IT_CessPer"] != null && rdr["IT_CessPer"].ToString() != "")
                    {
                        K.CessPer__IT_CessPer = Convert.ToDouble(rdr["IT_CessPer"].ToString());
                    }

                    if (rdr["IT_CessAmt"] != null && rdr["IT_CessAmt"].ToString() != "")
                    {
                        K.CessAmt__IT_CessAmt = Convert.ToDouble(rdr["IT_CessAmt"].ToString());
                    }

                    if (rdr["IT_GSTPer"] != null && rdr["IT_GSTPer"].ToString() != "")
                    {
                        K.GSTPer__IT_GSTPer = Convert.ToDouble(rdr["IT_GSTPer"].ToString());
                    }

                    // HSNId and HSNCode fall back to 0 and an empty string, so both are assigned
                    // on every row.
                    if (rdr["IT_HSNId"] != null && rdr["IT_HSNId"].ToString() != "")
                    {
                        K.HSNId__IT_HSNId = long.Parse(rdr["IT_HSNId"].ToString());
                    }
                    else
                    {
                        K.HSNId__IT_HSNId = 0;
                    }

                    if (rdr["HSNCode"] != null && rdr["HSNCode"].ToString() != "")
                    {
                        K.HSNCode = rdr["HSNCode"].ToString();
                    }
                    else
                    {
                        K.HSNCode = "";
                    }
                    K.Color__IT_Color = rdr["IT_Color"].ToString();
                    K.ColorIds__IT_ColorIds = rdr["IT_ColorIds"].ToString();
                    K.Size__IT_Size = rdr["IT_Size"].ToString();
                    K.Desc4__IT_Desc4 = rdr["IT_Desc4"].ToString();
                    // Convert.ToBoolean on a string accepts only True or False text, in any case
                    // and with surrounding spaces trimmed. Other text, such as 1 or 0, throws and
                    // sends the call to the catch.
                    K.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(rdr["IT_IsExportIGST"].ToString());
                    // The size columns XS through 6XL are all required numbers. A NULL in any of
                    // them fails the read of the whole challan, not just that line.
                    K.XS__IT_XS = Convert.ToDouble(rdr["IT_XS"].ToString());
                    K.S__IT_S = Convert.ToDouble(rdr["IT_S"].ToString());
                    K.M__IT_M = Convert.ToDouble(rdr["IT_M"].ToString());
                    K.L__IT_L = Convert.ToDouble(rdr["IT_L"].ToString());
                    K.XL__IT_XL = Convert.ToDouble(rdr["IT_XL"].ToString());
                    K.TwoXL__IT_2XL = Convert.ToDouble(rdr["IT_2XL"].ToString());
                    K.ThreeXL__IT_3XL = Convert.ToDouble(rdr["IT_3XL"].ToString());
                    K.FourXL__IT_4XL = Convert.ToDouble(rdr["IT_4XL"].ToString());
                    K.FiveXL__IT_5XL = Convert.ToDouble(rdr["IT_5XL"].ToString());
                    K.SixXL__IT_6XL = Convert.ToDouble(rdr["IT_6XL"].ToString());
                    
                    objKList.Add(K);
                }

                // The reader is closed before the list is returned, because a MySql connection
                // allows only one open reader at a time.
                rdr.Close();
                return objKList;
            }
            catch (Exception ex)
            {
                // The error text names the class and this method, read by reflection, so the log
                // line shows where the failure happened. The user sees the same text in a message
                // box before null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region HamaliLR_Area

        /// <summary>
        /// Returns the hamali lines of one challan master from purchasechallan_transaction1,
        /// ordered by serial number. There are no joins, so every stored line with a matching IT_Id
        /// comes back; null signals an error.
        /// </summary>
        public List<PChallanTransaction1> Read_TransactionNew_HamaliLR(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<PChallanTransaction1> objKList = new List<PChallanTransaction1>();
                // Only the row's own columns are read; no item, unit or HSN names are attached
                // here.
                string sql = "select IT.* from  purchasechallan_transaction1 IT where IT.IT_Id = " + (Id) + " order by IT.IT_SRNo ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    PChallanTransaction1 K = new PChallanTransaction1();
                    // Ids, serial numbers and the three amounts are required. A NULL in any of
                    // them makes Convert throw and the method return null.
                    K.Id__IT_Id = Convert.ToInt64(rdr["IT_Id"].ToString());
                    K.SrNo__IT_SrNo = Convert.ToInt32(rdr["IT_SrNo"].ToString());
                    K.SerialNo__IT_SerialNo = Convert.ToInt32(rdr["IT_SerialNo"].ToString());
                    K.OrderId__IT_OrderId = Convert.ToInt64(rdr["IT_OrderId"].ToString());
                    K.ChallanId__IT_ChallanId = Convert.ToInt64(rdr["IT_ChallanId"].ToString());
                    K.ItemId__IT_ItemId = Convert.ToInt32(rdr["IT_ItemId"].ToString());
                    K.Amount__IT_Amount = Convert.ToDouble(rdr["IT_Amount"].ToString());
                    K.Amount1__IT_Amount1 = Convert.ToDouble(rdr["IT_Amount1"].ToString());
                    K.Amount2__IT_Amount2 = Convert.ToDouble(rdr["IT_Amount2"].ToString());
                    K.BillNo__IT_BillNo = rdr["IT_BillNo"].ToString();
                    // The bill date, e-way bill date and e-way validity date are optional. Each
                    // stays at the model default when its column is NULL or empty.
                    if (rdr["IT_BillDate"] != null && rdr["IT_BillDate"].ToString() != "")
                    {
                        K.BillDate__IT_BillDate = Convert.ToDateTime(rdr["IT_BillDate"].ToString());
                    }
                    K.EwayBillNo__IT_EwayBillNo = rdr["IT_EwayBillNo"].ToString();
                    if (rdr["IT_EwayBillDate"] != null && rdr["IT_EwayBillDate"].ToString() != "")
                    {
                        K.EwayBillDate__IT_EwayBillDate = Convert.ToDateTime(rdr["IT_EwayBillDate"].ToString());
                    }
                    if (rdr["IT_EwayBillValidateDate"] != null && rdr["IT_EwayBillValidateDate"].ToString() != "")
                    {
                        K.EwayBillValidateDate__IT_EwayBillValidateDate = Convert.ToDateTime(rdr["IT_EwayBillValidateDate"].ToString());
                    }
                    K.EwayBillRemarks__IT_EwayBillRemarks = rdr["IT_EwayBillRemarks"].ToString();
                    K.Remarks__IT_Remarks = rdr["IT_Remarks"].ToString();
                    K.Remarks1__IT_Remarks1 = rdr["IT_Remarks1"].ToString();
                    K.Remarks2__IT_Remarks2 = rdr["IT_Remarks2"].ToString();

                    objKList.Add(K);
                }
                rdr.Close();
                return objKList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region VehicleTracking_LR

        /// <summary>
        /// Saves a tracking status only when SaveFlag is exactly the text New, compared
        /// case-sensitively. Any other flag skips the save and returns 0, the same value returned
        /// on error, so a result of 0 cannot tell a skipped save from a failed one.
        /// </summary>
        public Int64 Save_TrackingStatus(TrackingMaster objAccount)
        {
            try
            {

                long TM_id = 0;
                AmiData objVoucher = new AmiData();
                if (objAccount.SaveFlag == "New")
                {
                    // The TrackingMaster is passed to the general ObjAmiDL.Save as an AmiData, and
                    // whatever that call returns is this method's result.
                    objVoucher = objAccount;
                    objVoucher.SaveFlag = objAccount.SaveFlag;
                    TM_id = ObjAmiDL.Save(objVoucher);
                }

                return TM_id;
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
        /// Deletes the traking_master row whose TM_Id equals GrpId. It returns 0 on success and on
        /// failure alike, so only the message box and the log report an error.
        /// </summary>
        public int Delete_TrackingStatus(Int64 GrpId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // The id is written as a quoted literal, which MySQL converts to a number when
                // comparing it with TM_Id. An id that matches no row deletes nothing and raises no
                // error.
                string sql = "Delete from traking_master Where TM_Id  = '" + GrpId + "' ;";
                MySqlCommand cmd = new MySqlCommand(sql, cn);

                // The count of affected rows returned by ExecuteNonQuery is not used.
                cmd.ExecuteNonQuery();
                return 0;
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
        /// Fills dt with the tracking rows for one challan master (MFId) and one LR (LRId). Each
        /// row carries the challan number and date from the master and the LR number and date from
        /// the matching transaction line. dt is replaced by a new table first, so the caller's old
        /// table is dropped and a query failure leaves the caller with an empty table.
        /// </summary>
        public void ReadAll_TrackingList_LR(ref DataTable dt, Int64 MFId, Int64 LRId)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader();
                string sql = Environment.NewLine ?? "";

                // IT_Godown is exposed as LRNo and IT_MfgDate as LRDate, because that is where the
                // LR details are stored in the transaction table.
                sql += " select TM.*,IM_InvoiceNo ChallanNo ,IM_Date ChallanDate ,IT_Godown LRNo ,IT_MfgDate LRDate ";
                sql += "  from  traking_master TM ,purchasechallan_master M ,purchasechallan_transaction IT" + Environment.NewLine;
                // Each tracking row is joined to every transaction line of the same master that
                // has the same challan id. For example, two such lines and three tracking rows
                // give six result rows.
                sql += " where TM.TM_MFId = M.IM_Id and M.IM_Id = IT.IT_Id  and TM_ChallanId = IT.IT_ChallanId" + Environment.NewLine;

                sql += " and TM_MFId = " + MFId + "  ";
                sql += " and TM_ChallanId = " + LRId + "  ";
                // Within one master and LR, rows are ordered by TM_Id.
                sql += "  order by TM_MFId,TM_ChallanId,TM_Id";

                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                // The table gets every traking_master column from TM.* plus the four aliased
                // challan and LR columns.
                da.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Validation
        /// <summary>
        /// Returns true when any purchase_transaction row refers to challan Id through
        /// IT_challanId. For example, a count of 2 gives true and a count of 0 gives false.
        /// </summary>
        public bool Validate_MFchallanDelete_LR(Int64 Id)
        {
            try
            {
                bool Flag = false;
                cn = objCmp.ConnectForReader();
                // This checks purchase_transaction, not the purchasechallan tables read above. The
                // challan id is compared with each purchase line's IT_challanId.
                string sql = "select count(*) from purchase_transaction where   IT_challanId = " + (Id)+"";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // COUNT(*) without GROUP BY always yields exactly one row, so ExecuteScalar
                // returns a number and the parse never meets a NULL.
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count > 0)
                {
                    Flag = true;
                    return Flag;
                }
                else
                {
                    return Flag;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error returns true, the same value as "used", so the note is not deleted
                // when the check cannot be made.
                return true;
            }
        }
        #endregion


    }
}
