/*
 * Loads every line of one jobwork transaction, identified by IT_Id, as a list of
 * JobworkTransaction objects. Each row from jobwork_transaction is joined to items twice, once for
 * the finished item name and once for the raw-material item name, and is copied field by field
 * into a new object. While that outer reader is still open, each row triggers a second query that
 * totals TotalPcs already booked against the same reference line by other 'JI-P' transactions, and
 * that total replaces the row's Cut value. Any exception is shown in a message box, written to the
 * log, and turned into a null result.
 */
using System;
using System.Windows;

using System.Reflection;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the rows in IT_SrNo order; an Id with no matching rows gives an empty list,
        /// while null means an exception was caught.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_Dyeing(Int64 Id)
        {
            // Declared outside the try block so the catch block can still close the reader if a
            // failure happens partway through reading.
            MySqlDataReader dr = null;
            try
            {
                // Stores the connection in the shared cn field, which the per-row query later
                // reassigns.
                cn = objCmp.ConnectForReader(0);
                String Query;

                List<JobworkTransaction> oList = new List<JobworkTransaction>();
                // Both item joins are inner joins, so a line whose IT_ItemId or IT_RMItemId has no
                // row in items is left out of the result.
                Query = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                Query = Query + " from jobwork_transaction  IT ,items I,items I1 ";
                Query = Query + " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                MySqlCommand cmd = new MySqlCommand((Query + "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo"), cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction oMaster = new JobworkTransaction();
                    {
                        // Each numeric column goes through ToString and then Convert; a NULL
                        // becomes an empty string, which Convert rejects, so the whole read ends
                        // in the catch block and returns null.
                        oMaster.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        oMaster.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                        oMaster.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                        oMaster.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                        oMaster.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                        oMaster.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                        oMaster.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                        oMaster.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                        oMaster.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                        oMaster.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                        oMaster.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                        oMaster.RMName = dr["RMItemName"].ToString();
                        oMaster.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        oMaster.ItemName = dr["ItemName"].ToString();
                        oMaster.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        oMaster.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                        oMaster.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                        oMaster.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        oMaster.RateType__IT_RateType = dr["IT_RateType"].ToString();
                        oMaster.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                        oMaster.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                        oMaster.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        oMaster.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        oMaster.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                        oMaster.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                        oMaster.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        oMaster.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                        oMaster.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        oMaster.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                        oMaster.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                        oMaster.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                        oMaster.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                        oMaster.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                        oMaster.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                        oMaster.RefType__IT_RefType = dr["IT_RefType"].ToString();
                        oMaster.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                        oMaster.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                        oMaster.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                        oMaster.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                        oMaster.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                        oMaster.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                        oMaster.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                        oMaster.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                        oMaster.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                        oMaster.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                        oMaster.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                        oMaster.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                        oMaster.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                        oMaster.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                        oMaster.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                        // MfgDate is optional: an empty value leaves the property at its default
                        // instead of failing the conversion.
                        if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                        {
                            oMaster.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                        }
                        // Flag and ChallanId are also optional and keep their defaults when the
                        // column is empty.
                        if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                        {
                            oMaster.Flag__IT_Flag = Int32.Parse(dr["IT_Flag"].ToString());
                        }
                        if (dr["IT_ChallanId"].ToString() != "" && dr["IT_ChallanId"] != null)
                        {
                            oMaster.ChallanId__IT_ChallanId = Int64.Parse(dr["IT_ChallanId"].ToString());
                        }
                        oMaster.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                        // Sums TotalPcs over lines whose master has prefix 'JI-P' and that share
                        // this row's RefId, RefSrNo and ItemId, excluding lines of the transaction
                        // being loaded, so the current document's own pieces are not counted.
                        String QUERY = " select sum(It_TotalPcs) total from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-P' and It_RefId = " + oMaster.RefId__IT_refId + " ";
                        QUERY = QUERY + "  and IT_RefSrNo = " + oMaster.RefSrNo__IT_RefSrNo + " and It_ItemId = " + oMaster.ItemId__IT_ItemId + " ";
                        QUERY = QUERY + " and It_id != " + Id + " ";

                        // The outer reader dr is still open here, so this query runs on the
                        // connection returned for argument 1 rather than on the one opened at the
                        // start.
                        this.cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmda = new MySqlCommand(QUERY, cn);
                        MySqlDataReader dra = cmda.ExecuteReader();
                        while (dra.Read())
                        {
                            // SUM over no matching rows returns NULL, which reads back as an empty
                            // string, so Cut keeps its stored IT_Cut value. With two matching
                            // lines of 40 and 60 pieces, Cut becomes 100.
                            if (dra["total"] != null && dra["total"].ToString() != "")
                            {
                                oMaster.Cut__IT_Cut = Convert.ToDouble(dra["total"].ToString());
                            }
                        }

                        // These fields are still read from the outer row dr. Their values do not
                        // depend on the inner query above.
                        oMaster.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                        oMaster.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                        oMaster.SortedPcs__IT_SortedPcs = Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                        oMaster.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    }
                    oList.Add(oMaster);
                }
                // The reader is closed only after every row, including each row's inner query, has
                // been processed.
                dr.Close();
                return oList;
            }
            catch (Exception ex)
            {
                // Closes the outer reader if it is still open, builds a message from the class
                // name, method name, exception message and source, shows it, logs it, and returns
                // null instead of a partial list.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name
                + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
