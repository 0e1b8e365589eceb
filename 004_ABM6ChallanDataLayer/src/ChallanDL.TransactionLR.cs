/*
 * Reads challan line-item rows from MySQL into lists of transaction objects for display or
 * printing. Read_TransactionNew_LR takes a comma-separated id list, binds each id as its own
 * parameter and joins each row to its item, its item's group, HSN code and unit.
 * Read_TransactionNew_LRBillNo reads the bill and e-way bill rows of challan_transaction1 for one
 * id. Both open a reader connection through objCmp into the shared cn field, return rows in
 * serial-number order, and on any exception show a message box, write the exception log and return
 * null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ABM6_Reference;
using ABM6_Item;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {



        public List<ChallanTransaction> Read_TransactionNew_LR(string Ids)
        {
            // Declared outside the try so the finally block can reach the reader and close it on
            // the error path.
            MySqlDataReader DtR = null;

            try
            {

                // cn is a field shared by the partial class, and the command built below runs on
                // whatever connection this call leaves in it.
                cn = objCmp.ConnectForReader();
                List<ChallanTransaction> objTxn = new List<ChallanTransaction>();

                // The aliases ItemName, GroupNo, GroupName, HSNCode and Unit are read back by name
                // in the loop, so renaming one here means renaming it there too.
                String Query = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,H.HM_HSNCode HSNCode,UM.UM_Unit Unit    ";

                Query = Query + " from  challan_transaction IT, items I, items G , g_hsn_master H ,unit_master UM   ";
                // These are implicit inner joins, so a transaction row comes back only if its
                // item, its HSN row, its unit row and a group row exist. The group row is the
                // items row whose IM_ItemId equals the item's IM_GrpNo.
                Query = Query + " where IT.IT_ItemId = I.IM_ItemId  and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id   ";

                string[] IdList = (Ids ?? "").Split(',');
                String InList = "";
                for (int i = 0; i < IdList.Length; i++)
                {
                    // Only the placeholder names go into the SQL text. The id values themselves
                    // are supplied later through MyCmd.Parameters.
                    InList = InList + (i > 0 ? "," : "") + "@Id" + i;
                }
                Query = Query + " and  IT.IT_Id in (" + InList + ")";

                // The result list follows IT_SRNo order, not the order of the ids passed in.
                Query = Query + "    order by IT.IT_SRNo";


                MySqlCommand MyCmd = new MySqlCommand(Query, cn);
                for (int i = 0; i < IdList.Length; i++)
                {
                    // The placeholder names here must match the ones built in the earlier loop
                    // index for index, since both loops walk the same IdList.
                    MyCmd.Parameters.AddWithValue("@Id" + i, IdList[i].Trim());
                }

                DtR = MyCmd.ExecuteReader();

                while (DtR.Read())
                {
                    ChallanTransaction ObjItemTxn = new ChallanTransaction();
                    ObjItemTxn.Id__IT_Id = Convert.ToInt64(DtR["IT_Id"].ToString());

                    ObjItemTxn.SrNo__IT_SrNo = Convert.ToInt32(DtR["IT_SrNo"].ToString());
                    // Guarded columns are assigned only when the value is non-empty. Otherwise the
                    // property keeps whatever value the new object already holds.
                    if (!(DtR["IT_Flag"] == null) && DtR["IT_Flag"].ToString() != "")
                    {
                        ObjItemTxn.Flag__IT_Flag = Convert.ToInt32(DtR["IT_Flag"].ToString());
                    }

                    ObjItemTxn.ItemId__IT_ItemId = Convert.ToInt32(DtR["IT_ItemId"].ToString());
                    ObjItemTxn.ItemId1__IT_ItemId1 = Convert.ToInt32(DtR["IT_ItemId1"].ToString());
                    ObjItemTxn.Pcs__IT_Pcs = Convert.ToDouble(DtR["IT_Pcs"].ToString());
                    ObjItemTxn.Packing__IT_Packing = Convert.ToDouble(DtR["IT_Packing"].ToString());
                    ObjItemTxn.Cut__IT_Cut = Convert.ToDouble(DtR["IT_Cut"].ToString());
                    ObjItemTxn.Mtrs__IT_Mtrs = Convert.ToDouble(DtR["IT_Mtrs"].ToString());
                    // A DBNull in a string column turns into "" through ToString, so string fields
                    // never throw here.
                    ObjItemTxn.RateType__IT_RateType = Convert.ToString(DtR["IT_RateType"].ToString());
                    ObjItemTxn.StockQty__IT_StockQty = Convert.ToDouble(DtR["IT_StockQty"].ToString());
                    ObjItemTxn.InvQty__IT_InvQty = Convert.ToDouble(DtR["IT_InvQty"].ToString());

                    ObjItemTxn.Rate__IT_Rate = Convert.ToDouble(DtR["IT_Rate"].ToString());
                    ObjItemTxn.SubTotal__IT_SubTotal = Convert.ToDouble(DtR["IT_SubTotal"].ToString());


                    ObjItemTxn.Desc1__IT_Desc1 = Convert.ToString(DtR["IT_Desc1"].ToString());
                    ObjItemTxn.Desc2__IT_Desc2 = Convert.ToString(DtR["IT_Desc2"].ToString());
                    ObjItemTxn.Desc3__IT_Desc3 = Convert.ToString(DtR["IT_Desc3"].ToString());
                    ObjItemTxn.Desc4__IT_Desc4 = Convert.ToString(DtR["IT_Desc4"].ToString());

                    ObjItemTxn.Remark1__IT_Remark1 = Convert.ToString(DtR["IT_Remark1"].ToString());
                    ObjItemTxn.Remark2__IT_Remark2 = Convert.ToString(DtR["IT_Remark2"].ToString());
                    ObjItemTxn.Remark3__IT_Remark3 = Convert.ToString(DtR["IT_Remark3"].ToString());
                    ObjItemTxn.Remark4__IT_Remark4 = Convert.ToString(DtR["IT_Remark4"].ToString());

                    ObjItemTxn.Extra1__IT_Extra1 = Convert.ToString(DtR["IT_Extra1"].ToString());
                    ObjItemTxn.Extra2__IT_Extra2 = Convert.ToString(DtR["IT_Extra2"].ToString());
                    ObjItemTxn.Extra3__IT_Extra3 = Convert.ToString(DtR["IT_Extra3"].ToString());
                    ObjItemTxn.Extra4__IT_Extra4 = Convert.ToString(DtR["IT_Extra4"].ToString());
                    ObjItemTxn.StockRemarks__IT_StockRemarks = Convert.ToString(DtR["IT_StockRemarks"].ToString());



                    if (!(DtR["IT_RefId"] == null) && DtR["IT_RefId"].ToString() != "")
                    {
                        ObjItemTxn.RefId__IT_refId = Convert.ToInt64(DtR["IT_RefId"].ToString());
                    }

                    if (!(DtR["IT_ChallanId"] == null) && DtR["IT_ChallanId"].ToString() != "")
                    {
                        ObjItemTxn.ChallanId__IT_ChallanId = Convert.ToInt64(DtR["IT_ChallanId"].ToString());
                    }

                    if (!(DtR["IT_OrderId"] == null) && DtR["IT_OrderId"].ToString() != "")
                    {
                        ObjItemTxn.OrderId__IT_OrderId = Convert.ToInt64(DtR["IT_OrderId"].ToString());
                    }

                    if (!(DtR["IT_UnitId"] == null) && DtR["IT_UnitId"].ToString() != "")
                    {
                        ObjItemTxn.UnitId__IT_UnitId = Convert.ToInt32(DtR["IT_UnitId"].ToString());
                    }

                    if (!(DtR["Unit"] == null) && DtR["Unit"].ToString() != "")
                    {
                        ObjItemTxn.Unit = Convert.ToString(DtR["Unit"].ToString());
                    }




                    // Unlike most guarded fields, the godown is set explicitly to "" when the
                    // column is empty, so the property is never left unset.
                    if (!(DtR["IT_Godown"] == null) && DtR["IT_Godown"].ToString() != "")
                    {
                        ObjItemTxn.Godown__IT_Godown = Convert.ToString(DtR["IT_Godown"].ToString());
                    }
                    else
                    {
                        ObjItemTxn.Godown__IT_Godown = "";
                    }
                    ObjItemTxn.RefType__IT_RefType = Convert.ToString(DtR["IT_RefType"].ToString());
                    ObjItemTxn.Cleared__IT_Cleared = Convert.ToString(DtR["IT_CLeared"].ToString());
                    ObjItemTxn.ManualClear__IT_ManualCLeared = Convert.ToString(DtR["IT_ManualCLeared"].ToString());

                    // The date is formatted to text by the reader and then parsed back by
                    // Convert.ToDateTime. Both steps use the current culture, so the round trip
                    // only works while they agree.
                    if (!(DtR["IT_ExpDate"] == null) && DtR["IT_ExpDate"].ToString() != "")
                    {
                        ObjItemTxn.ExpDate__IT_ExpDate = Convert.ToDateTime(DtR["IT_ExpDate"].ToString());
                    }

                    if (!(DtR["IT_CustRefDate"] == null) && DtR["IT_CustRefDate"].ToString() != "")
                    {
                        ObjItemTxn.CustRefDate__IT_CustRefDate = Convert.ToDateTime(DtR["IT_CustRefDate"].ToString());
                    }

                    ObjItemTxn.CustRefNo__IT_CustRefNo = Convert.ToString(DtR["IT_CustRefNo"].ToString());

                    if (!(DtR["IT_MfgDate"] == null) && DtR["IT_MfgDate"].ToString() != "")
                    {
                        ObjItemTxn.MfgDate__IT_MfgDate = Convert.ToDateTime(DtR["IT_MfgDate"].ToString());
                    }

                    // The tax, rate and price figures below are unguarded, so a null in any of
                    // them fails the whole read.
                    ObjItemTxn.VatPer__IT_VatPer = Convert.ToDouble(DtR["IT_VatPer"].ToString());
                    ObjItemTxn.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(DtR["IT_AddTaxPer"].ToString());
                    ObjItemTxn.VatAmt__IT_VatAmt = Convert.ToDouble(DtR["IT_VatAmt"].ToString());
                    ObjItemTxn.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(DtR["IT_AddtaxAmt"].ToString());

                    ObjItemTxn.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(DtR["IT_ToatalRare1"].ToString());
                    ObjItemTxn.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(DtR["IT_ToatalRare2"].ToString());
                    ObjItemTxn.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(DtR["IT_ToatalRare3"].ToString());

                    ObjItemTxn.MRP__IT_MRP = Convert.ToDouble(DtR["IT_MRP"].ToString());
                    ObjItemTxn.PTS__IT_PTS = Convert.ToDouble(DtR["IT_PTS"].ToString());
                    ObjItemTxn.PTR__IT_PTR = Convert.ToDouble(DtR["IT_PTR"].ToString());
                    ObjItemTxn.FreeQty__IT_FreeQty = Convert.ToDouble(DtR["IT_FreeQty"].ToString());


                    if (DtR["IT_MfgDate"].ToString() != "" && DtR["IT_MfgDate"] != null)
                    {
                        ObjItemTxn.MfgDate__IT_MfgDate = Convert.ToDateTime(DtR["IT_MfgDate"].ToString());
                    }

                    // ItemName, GroupNo and GroupName come from the joined items rows, not from
                    // challan_transaction.
                    if (!(DtR["ItemName"] == null) && DtR["ItemName"].ToString() != "")
                    {
                        ObjItemTxn.ItemName = Convert.ToString(DtR["ItemName"].ToString());
                    }


                    if (!(DtR["GroupNo"] == null) && DtR["GroupNo"].ToString() != "")
                    {
                        ObjItemTxn.GroupNo = Convert.ToInt64(DtR["GroupNo"].ToString());
                    }


                    if (!(DtR["GroupName"] == null) && DtR["GroupName"].ToString() != "")
                    {
                        ObjItemTxn.GrpName = Convert.ToString(DtR["GroupName"].ToString());
                    }


                    // The discount, taxable-value and CGST/SGST/IGST figures are read unguarded.
                    // GST, cess percentage and cess amount below are taken only when present.
                    ObjItemTxn.Total1__IT_Total1 = Convert.ToDouble(DtR["IT_Total1"].ToString());
                    ObjItemTxn.DiscPer__IT_DisPer = Convert.ToDouble(DtR["IT_DisPer"].ToString());
                    ObjItemTxn.DisAmt__IT_DisAmt = Convert.ToDouble(DtR["IT_DisAmt"].ToString());
                    ObjItemTxn.DisPer1__IT_DisPer1 = Convert.ToDouble(DtR["IT_DisPer1"].ToString());
                    ObjItemTxn.DisAmt1__IT_DisAmt1 = Convert.ToDouble(DtR["IT_DisAmt1"].ToString());
                    ObjItemTxn.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(DtR["IT_TaxablAmt"].ToString());
                    ObjItemTxn.CGSTPer__IT_CGSTPer = Convert.ToDouble(DtR["IT_CGSTPer"].ToString());
                    ObjItemTxn.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(DtR["IT_CGSTAmt"].ToString());
                    ObjItemTxn.SGSTPer__IT_SGSTPer = Convert.ToDouble(DtR["IT_SGSTPer"].ToString());
                    ObjItemTxn.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(DtR["IT_SGSTAmt"].ToString());
                    ObjItemTxn.IGSTPer__IT_IGSTPer = Convert.ToDouble(DtR["IT_IGSTPer"].ToString());
                    ObjItemTxn.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(DtR["IT_IGSTAmt"].ToString());
                    ObjItemTxn.TotalGST__IT_TotalGST = Convert.ToDouble(DtR["IT_TotalGST"].ToString());
                    if (!(DtR["IT_GSTPer"] == null) && DtR["IT_GSTPer"].ToString() != "")
                    {
                        ObjItemTxn.GSTPer__IT_GSTPer = Convert.ToDouble(DtR["IT_GSTPer"].ToString());
                    }
                    if (!(DtR["IT_CessPer"] == null) && DtR["IT_CessPer"].ToString() != "")
                    {
                        ObjItemTxn.CessPer__IT_CessPer = Convert.ToDouble(DtR["IT_CessPer"].ToString());
                    }
                    if (!(DtR["IT_CessAmt"] == null) && DtR["IT_CessAmt"].ToString() != "")
                    {
                        ObjItemTxn.CessAmt__IT_CessAmt = Convert.ToDouble(DtR["IT_CessAmt"].ToString());
                    }
                    if (!(DtR["IT_GSTPer"] == null) && DtR["IT_GSTPer"].ToString() != "")
                    {
                        ObjItemTxn.GSTPer__IT_GSTPer = Convert.ToDouble(DtR["IT_GSTPer"].ToString());
                    }
                    // A missing HSN id is stored as 0 rather than left at its prior value.
                    if (!(DtR["IT_HSNId"] == null) && DtR["IT_HSNId"].ToString() != "")
                    {
                        ObjItemTxn.HSNId__IT_HSNId = Int64.Parse(DtR["IT_HSNId"].ToString());
                    }
                    else
                    {
                        ObjItemTxn.HSNId__IT_HSNId = 0;
                    }
                    // A missing HSN code is stored as an empty string so callers can use it
                    // without a null check.
                    if (!(DtR["HSNCode"] == null) && DtR["HSNCode"].ToString() != "")
                    {
                        ObjItemTxn.HSNCode = DtR["HSNCode"].ToString();
                    }
                    else
                    {
                        ObjItemTxn.HSNCode = "";
                    }

                    ObjItemTxn.Color__IT_Color = DtR["IT_Color"].ToString();
                    ObjItemTxn.ColorIds__IT_ColorIds = DtR["IT_ColorIds"].ToString();
                    ObjItemTxn.Size__IT_Size = DtR["IT_Size"].ToString();

                    ObjItemTxn.Desc4__IT_Desc4 = DtR["IT_Desc4"].ToString();
                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case
                    // and surrounding whitespace. Any other text, including an empty value from a
                    // null column, throws and ends in the catch block.
                    ObjItemTxn.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(DtR["IT_IsExportIGST"].ToString());

                    // Each row is added only after every field has been set, so a failing row
                    // never appears in the returned list.
                    objTxn.Add(ObjItemTxn);

                }
                // Closing here covers the success path. The finally block checks IsClosed so the
                // error path still gets the reader closed.
                DtR.Close();
                return objTxn;
            }
            catch (Exception ex)
            {

                // The message carries the runtime class name and, through reflection, this
                // method's name, so log lines show where the failure happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // MessageBox.Show is modal, so the exception is written to the log only after the
                // user dismisses the box.
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return means the read failed, while an empty list means no rows matched.
                // Callers have to tell these apart.
                return null;
            }
            finally
            {
                if (DtR != null && !DtR.IsClosed) DtR.Close();
            }

        }

        /// <summary>
        /// Reads the challan_transaction1 rows whose IT_Id equals Id, in IT_SRNo order. No column
        /// is guarded, so a null in any converted column, including the three date columns, throws
        /// and makes the method return null.
        /// </summary>
        public List<ChallanTransaction1> Read_TransactionNew_LRBillNo(long Id)
        {
            MySqlDataReader DtR = null;

            try
            {

                cn = objCmp.ConnectForReader();
                List<ChallanTransaction1> objTxn = new List<ChallanTransaction1>();

                // Id is a long, so concatenation writes plain digits into the SQL text. For
                // example, Id 42 gives "where IT.IT_Id = 42".
                String Query = "select IT.* from  challan_transaction1 IT where IT.IT_Id = " + Id + " order by IT.IT_SRNo ";



                MySqlCommand MyCmd = new MySqlCommand(Query, cn);

                DtR = MyCmd.ExecuteReader();

                while (DtR.Read())
                {
                    ChallanTransaction1 ObjItemTxn = new ChallanTransaction1();
                    ObjItemTxn.Id__IT_Id = Convert.ToInt64(DtR["IT_Id"].ToString());
                    ObjItemTxn.SrNo__IT_SrNo = Convert.ToInt32(DtR["IT_SrNo"].ToString());
                    // SerialNo and SrNo are separate columns and are read separately. Only IT_SRNo
                    // sets the row order.
                    ObjItemTxn.SerialNo__IT_SerialNo = Convert.ToInt32(DtR["IT_SerialNo"].ToString());
                    ObjItemTxn.OrderId__IT_OrderId = Convert.ToInt64(DtR["IT_OrderId"].ToString());
                    ObjItemTxn.ChallanId__IT_ChallanId = Convert.ToInt64(DtR["IT_ChallanId"].ToString());
                    ObjItemTxn.ItemId__IT_ItemId = Convert.ToInt32(DtR["IT_ItemId"].ToString());
                    ObjItemTxn.Amount__IT_Amount = Convert.ToDouble(DtR["IT_Amount"].ToString());
                    ObjItemTxn.BillNo__IT_BillNo = Convert.ToString(DtR["IT_BillNo"].ToString());
                    // A null bill date becomes "" and makes Convert.ToDateTime throw. The two
                    // e-way bill dates below behave the same way.
                    ObjItemTxn.BillDate__IT_BillDate = Convert.ToDateTime(DtR["IT_BillDate"].ToString());

                    ObjItemTxn.EwayBillNo__IT_EwayBillNo = Convert.ToString(DtR["IT_EwayBillNo"].ToString());
                    ObjItemTxn.EwayBillDate__IT_EwayBillDate = Convert.ToDateTime(DtR["IT_EwayBillDate"].ToString());
                    ObjItemTxn.EwayBillValidateDate__IT_EwayBillValidateDate = Convert.ToDateTime(DtR["IT_EwayBillValidateDate"].ToString());
                    ObjItemTxn.EwayBillRemarks__IT_EwayBillRemarks = Convert.ToString(DtR["IT_EwayBillRemarks"].ToString());
                    ObjItemTxn.Remarks__IT_Remarks = Convert.ToString(DtR["IT_Remarks"].ToString());

                    // Rows are appended in reader order, which is the IT_SRNo order from the
                    // query.
                    objTxn.Add(ObjItemTxn);

                }
                // Success-path close. The finally block handles the reader if an exception is
                // thrown partway through the rows.
                DtR.Close();
                return objTxn;
            }
            catch (Exception ex)
            {

                // The error handling matches the first method: build the message, show it modally,
                // then write it to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on any failure, even after some rows were read, so partial results
                // never reach the caller.
                return null;
            }
            finally
            {
                if (DtR != null && !DtR.IsClosed) DtR.Close();
            }

        }


    }
}
