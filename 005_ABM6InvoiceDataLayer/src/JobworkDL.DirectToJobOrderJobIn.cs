/*
 * Loads the uncleared lines of one jobwork transaction from MySQL into JobworkTransaction objects,
 * using the names from the items table. Each method opens its outer reader through
 * objCmp.ConnectForReader(0) and stores the connection in the shared cn field. For every row it
 * runs a second query through ConnectForReader(1), while the outer reader is still open, which
 * sums IT_TotalPCS over rows whose IT_RefId points back at that line. The two methods map the same
 * columns. The second one also joins the raw-material item, can filter by item and serial number,
 * and reads TotalPCS from a different column. On any exception both show a message box, write the
 * exception log and return null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;

using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;

using ABM6_Account.DataLayer;
 
using ABM6_Challan.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
	{
        


               
        #region----- Read Data

        /// <summary>
        /// Returns every line of jobwork Id whose cleared flag is not T, ordered by item name and
        /// then SrNo. The inner join drops lines whose IT_ItemId has no items row. It gives an
        /// empty list when nothing matches and null after an error.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_ForDirectToJonOrder(Int64 Id)
        {
            try
            {
                string Qry = "";



                // cn is a class field, and the inner query at the end of each row reassigns it.
                cn = objCmp.ConnectForReader(0);

                List<JobworkTransaction> lstCointer = new List<JobworkTransaction>();


                Qry = "select IT.*,I.IM_ItemName ItemName";

                Qry = Qry + " from jobwork_transaction  IT ,items I ";
                Qry = Qry + " where IT.IT_ItemId = I.IM_ItemId  ";


                // Under SQL NOT IN rules, a NULL IT_Cleared also fails the test, so only rows
                // holding a non-null value other than T come back.
                MySqlCommand Cmd = new MySqlCommand(Qry + "   And IT.IT_Id=" + Id + "  and IT.IT_Cleared not in ('T') order by I.IM_ItemName,IT.IT_SrNo", cn);

                MySqlDataReader Cnt = Cmd.ExecuteReader();
                while (Cnt.Read() == true)
                {
                    JobworkTransaction Cn = new JobworkTransaction();

                    // Numeric columns go through ToString first. A NULL turns into "", which makes
                    // Convert throw and sends the whole read into the catch, so these columns must
                    // be non-null.
                    Cn.Id__IT_Id = Convert.ToInt64(Cnt["IT_Id"].ToString());
                    Cn.SrNo__IT_SrNo = Convert.ToInt32(Cnt["IT_SrNo"].ToString());
                    Cn.RMItemId__IT_RMItemId = Convert.ToInt32(Cnt["IT_RMItemId"].ToString());
                    Cn.RMCut__IT_RMCut = Convert.ToDouble(Cnt["IT_RMCut"].ToString());
                    Cn.RMPcs__IT_RMPcs = Convert.ToDouble(Cnt["IT_RMPcs"].ToString());
                    Cn.RMPacking__IT_RMPacking = Convert.ToDouble(Cnt["IT_RMPacking"].ToString());
                    Cn.RMMtrs__IT_RMMtrs = Convert.ToDouble(Cnt["IT_RMMtrs"].ToString());
                    // Text columns take ToString directly, so a NULL becomes an empty string and
                    // does not throw.
                    Cn.RMExtra1__IT_RMExtra1 = Cnt["IT_RMExtra1"].ToString();
                    Cn.RMExtra2__IT_RMExtra2 = Cnt["IT_RMExtra2"].ToString();
                    Cn.RMExtra3__IT_RMExtra3 = Cnt["IT_RMExtra3"].ToString();
                    Cn.ItemId__IT_ItemId = Convert.ToInt32(Cnt["IT_ItemId"].ToString());
                    Cn.ItemName = Cnt["ItemName"].ToString();
                    Cn.Pcs__IT_Pcs = Convert.ToDouble(Cnt["IT_Pcs"].ToString());
                    Cn.Packing__IT_Packing = Convert.ToDouble(Cnt["IT_Packing"].ToString());
                    Cn.Cut__IT_Cut = Convert.ToDouble(Cnt["IT_Cut"].ToString());
                    Cn.Mtrs__IT_Mtrs = Convert.ToDouble(Cnt["IT_Mtrs"].ToString());
                    Cn.RateType__IT_RateType = Cnt["IT_RateType"].ToString();
                    Cn.InvQty__IT_InvQty = Convert.ToDouble(Cnt["IT_InvQty"].ToString());
                    Cn.StockQty__IT_StockQty = Convert.ToDouble(Cnt["IT_StockQty"].ToString());
                    Cn.Rate__IT_Rate = Convert.ToDouble(Cnt["IT_Rate"].ToString());
                    Cn.SubTotal__IT_SubTotal = Convert.ToDouble(Cnt["IT_SubTotal"].ToString());
                    Cn.Desc1__IT_Desc1 = Cnt["IT_Desc1"].ToString();
                    Cn.Desc2__IT_Desc2 = Cnt["IT_Desc2"].ToString();
                    Cn.Desc3__IT_Desc3 = Cnt["IT_Desc3"].ToString();
                    Cn.Desc4__IT_Desc4 = Cnt["IT_Desc4"].ToString();
                    Cn.Remark1__IT_Remark1 = Cnt["IT_Remark1"].ToString();
                    Cn.Extra1__IT_Extra1 = Cnt["IT_Extra1"].ToString();
                    Cn.Extra2__IT_Extra2 = Cnt["IT_Extra2"].ToString();
                    Cn.Extra4__IT_Extra4 = Cnt["IT_Extra4"].ToString();
                    Cn.Extra3__IT_Extra3 = Cnt["IT_Extra3"].ToString();
                    Cn.StockRemarks__IT_StockRemarks = Cnt["IT_StockRemarks"].ToString();
                    Cn.RefId__IT_refId = Convert.ToInt64(Cnt["IT_RefId"].ToString());
                    Cn.RefType__IT_RefType = Cnt["IT_RefType"].ToString();
                    Cn.Cleared__IT_Cleared = Cnt["IT_CLeared"].ToString();
                    Cn.ManualClear__IT_ManualCLeared = Cnt["IT_ManualCLeared"].ToString();

                    Cn.DiscPer__IT_DisPer = Convert.ToDouble(Cnt["IT_DisPer"].ToString());
                    Cn.VatPer__IT_VatPer = Convert.ToDouble(Cnt["IT_VatPer"].ToString());
                    Cn.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Cnt["IT_AddTaxPer"].ToString());
                    Cn.DisAmt__IT_DisAmt = Convert.ToDouble(Cnt["IT_DisAmt"].ToString());
                    Cn.VatAmt__IT_VatAmt = Convert.ToDouble(Cnt["IT_VatAmt"].ToString());
                    Cn.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Cnt["IT_AddtaxAmt"].ToString());
                    Cn.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Cnt["IT_ToatalRare1"].ToString());
                    Cn.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Cnt["IT_ToatalRare2"].ToString());
                    Cn.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Cnt["IT_ToatalRare3"].ToString());
                    Cn.MRP__IT_MRP = Convert.ToDouble(Cnt["IT_MRP"].ToString());
                    Cn.PTS__IT_PTS = Convert.ToDouble(Cnt["IT_PTS"].ToString());
                    Cn.PTR__IT_PTR = Convert.ToDouble(Cnt["IT_PTR"].ToString());
                    Cn.FreeQty__IT_FreeQty = Convert.ToDouble(Cnt["IT_FreeQty"].ToString());


                    // MfgDate is assigned only when the column has text; otherwise the object
                    // keeps whatever value it was created with.
                    if (Cnt["IT_MfgDate"] != null && Cnt["IT_MfgDate"].ToString() != "")
                    {
                        Cn.MfgDate__IT_MfgDate = Convert.ToDateTime(Cnt["IT_MfgDate"].ToString());
                    }
                    // Flag is parsed only when its text is non-empty; int.Parse still throws on
                    // non-numeric text.
                    if (Cnt["IT_Flag"].ToString() != "" && Cnt["IT_Flag"] != null)
                        Cn.Flag__IT_Flag = int.Parse(Cnt["IT_Flag"].ToString());

                    Cn.TotalPCS__IT_TotalPCS = Convert.ToDouble(Cnt["IT_RcvdPcs"].ToString());
                    string Qry1 = "select sum(IT_TotalPCS) RCVDPcs from jobwork_transaction where IT_RefId = " + Cn.Id__IT_Id + " and IT_ItemId = " + Cn.ItemId__IT_ItemId + " and IT_SrNo = " + Cn.SrNo__IT_SrNo;
                    // Index 1 is requested here, not 0, because the outer reader Cnt is still
                    // being iterated.
                    cn = objCmp.ConnectForReader(1);

                    MySqlCommand Cmd1 = new MySqlCommand(Qry1, cn);
                    MySqlDataReader Cnt1 = Cmd1.ExecuteReader();
                    // An aggregate without GROUP BY returns one row even when nothing matches. SUM
                    // over no rows is NULL, so the empty-text check leaves RcvdPcs unassigned for
                    // lines nobody references.
                    if (Cnt1.HasRows == true)
                    {
                        Cnt1.Read();
                         if (Cnt1["RCVDPcs"] != null && Cnt1["RCVDPcs"].ToString() != "")
                         {
                             Cn.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(Cnt1["RCVDPcs"].ToString());

                         }
                    }
                    
                    // RefSrNo is read from the outer row, so the inner query does not affect it.
                    Cn.RefSrNo__IT_RefSrNo = Convert.ToInt32(Cnt["IT_RefSrNo"].ToString());

                    lstCointer.Add(Cn);

                }
                Cnt.Close();
                return lstCointer;
            }
            catch (Exception ex)
            {
                // The message carries the runtime class name and the method name. Callers must
                // tell null (failure) apart from an empty list (no rows).
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like the reader above, with a second join to items on IT_RMItemId that supplies
        /// the raw-material name. Lines without a matching raw-material item are therefore
        /// excluded. ItemId and srno act as filters only when greater than zero.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_ForDirectToJonIn(Int64 Id,Int64 ItemId,int srno)
        {
            try
            {
                string Qry = "";



                cn = objCmp.ConnectForReader(0);

                List<JobworkTransaction> lstCointer = new List<JobworkTransaction>();


                Qry = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";

                Qry = Qry + " from jobwork_transaction  IT ,items I,items I1 ";
                Qry = Qry + " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";

                // The base condition always restricts to jobwork Id and to rows whose cleared flag
                // is not T; the optional filters are appended after it.
                Qry = Qry + "   And IT.IT_Id=" + Id + " and IT.IT_Cleared not in ('T')  ";

                if (ItemId >0)
                    Qry = Qry + "   And IT.IT_ItemId=" + ItemId;

                if (srno > 0)
                    Qry = Qry + "   And IT.IT_SrNo=" + srno;

                // Results are ordered by the raw-material name, not the finished item name as in
                // the reader above.
                Qry = Qry + "  order by I1.IM_ItemName,IT.IT_SrNo";

                MySqlCommand Cmd = new MySqlCommand(Qry, cn);


                MySqlDataReader Cnt = Cmd.ExecuteReader();
                while (Cnt.Read() == true)
                {
                    JobworkTransaction Cn = new JobworkTransaction();

                    Cn.Id__IT_Id = Convert.ToInt64(Cnt["IT_Id"].ToString());
                    Cn.SrNo__IT_SrNo = Convert.ToInt32(Cnt["IT_SrNo"].ToString());
                    Cn.RMItemId__IT_RMItemId = Convert.ToInt32(Cnt["IT_RMItemId"].ToString());
                    Cn.RMCut__IT_RMCut = Convert.ToDouble(Cnt["IT_RMCut"].ToString());
                    Cn.RMPcs__IT_RMPcs = Convert.ToDouble(Cnt["IT_RMPcs"].ToString());
                    Cn.RMPacking__IT_RMPacking = Convert.ToDouble(Cnt["IT_RMPacking"].ToString());
                    Cn.RMMtrs__IT_RMMtrs = Convert.ToDouble(Cnt["IT_RMMtrs"].ToString());
                    Cn.RMExtra1__IT_RMExtra1 = Cnt["IT_RMExtra1"].ToString();
                    Cn.RMExtra2__IT_RMExtra2 = Cnt["IT_RMExtra2"].ToString();
                    Cn.RMExtra3__IT_RMExtra3 = Cnt["IT_RMExtra3"].ToString();
                    // RMName comes from the I1 alias, the items row matched through IT_RMItemId.
                    Cn.RMName = Cnt["RMItemName"].ToString();
                    Cn.ItemId__IT_ItemId = Convert.ToInt32(Cnt["IT_ItemId"].ToString());
                    Cn.ItemName = Cnt["ItemName"].ToString();
                    Cn.Pcs__IT_Pcs = Convert.ToDouble(Cnt["IT_Pcs"].ToString());
                    Cn.Packing__IT_Packing = Convert.ToDouble(Cnt["IT_Packing"].ToString());
                    Cn.Cut__IT_Cut = Convert.ToDouble(Cnt["IT_Cut"].ToString());
                    Cn.Mtrs__IT_Mtrs = Convert.ToDouble(Cnt["IT_Mtrs"].ToString());
                    Cn.RateType__IT_RateType = Cnt["IT_RateType"].ToString();
                    Cn.InvQty__IT_InvQty = Convert.ToDouble(Cnt["IT_InvQty"].ToString());
                    Cn.StockQty__IT_StockQty = Convert.ToDouble(Cnt["IT_StockQty"].ToString());
                    Cn.Rate__IT_Rate = Convert.ToDouble(Cnt["IT_Rate"].ToString());
                    Cn.SubTotal__IT_SubTotal = Convert.ToDouble(Cnt["IT_SubTotal"].ToString());
                    Cn.Desc1__IT_Desc1 = Cnt["IT_Desc1"].ToString();
                    Cn.Desc2__IT_Desc2 = Cnt["IT_Desc2"].ToString();
                    Cn.Desc3__IT_Desc3 = Cnt["IT_Desc3"].ToString();
                    Cn.Desc4__IT_Desc4 = Cnt["IT_Desc4"].ToString();
                    Cn.Remark1__IT_Remark1 = Cnt["IT_Remark1"].ToString();
                    Cn.Extra1__IT_Extra1 = Cnt["IT_Extra1"].ToString();
                    Cn.Extra2__IT_Extra2 = Cnt["IT_Extra2"].ToString();
                    Cn.Extra4__IT_Extra4 = Cnt["IT_Extra4"].ToString();
                    Cn.Extra3__IT_Extra3 = Cnt["IT_Extra3"].ToString();
                    Cn.StockRemarks__IT_StockRemarks = Cnt["IT_StockRemarks"].ToString();
                    Cn.RefId__IT_refId = Convert.ToInt64(Cnt["IT_RefId"].ToString());
                    Cn.RefType__IT_RefType = Cnt["IT_RefType"].ToString();
                    Cn.Cleared__IT_Cleared = Cnt["IT_CLeared"].ToString();
                    Cn.ManualClear__IT_ManualCLeared = Cnt["IT_ManualCLeared"].ToString();

                    Cn.DiscPer__IT_DisPer = Convert.ToDouble(Cnt["IT_DisPer"].ToString());
                    Cn.VatPer__IT_VatPer = Convert.ToDouble(Cnt["IT_VatPer"].ToString());
                    Cn.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Cnt["IT_AddTaxPer"].ToString());
                    Cn.DisAmt__IT_DisAmt = Convert.ToDouble(Cnt["IT_DisAmt"].ToString());
                    Cn.VatAmt__IT_VatAmt = Convert.ToDouble(Cnt["IT_VatAmt"].ToString());
                    Cn.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Cnt["IT_AddtaxAmt"].ToString());
                    Cn.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Cnt["IT_ToatalRare1"].ToString());
                    Cn.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Cnt["IT_ToatalRare2"].ToString());
                    Cn.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Cnt["IT_ToatalRare3"].ToString());
                    Cn.MRP__IT_MRP = Convert.ToDouble(Cnt["IT_MRP"].ToString());
                    Cn.PTS__IT_PTS = Convert.ToDouble(Cnt["IT_PTS"].ToString());
                    Cn.PTR__IT_PTR = Convert.ToDouble(Cnt["IT_PTR"].ToString());
                    Cn.FreeQty__IT_FreeQty = Convert.ToDouble(Cnt["IT_FreeQty"].ToString());


                    // Size is always set, to the column text or to an empty string when the column
                    // is NULL or blank.
                    if (Cnt["IT_Size"] != null && Cnt["IT_Size"].ToString() != "")
                    {
                        Cn.Size__IT_Size = Cnt["IT_Size"].ToString();
                    }
                    else
                    {
                        Cn.Size__IT_Size = "";
                    }



                    if (Cnt["IT_MfgDate"] != null && Cnt["IT_MfgDate"].ToString() != "")
                    {
                        Cn.MfgDate__IT_MfgDate = Convert.ToDateTime(Cnt["IT_MfgDate"].ToString());
                    }
                    if (Cnt["IT_Flag"].ToString() != "" && Cnt["IT_Flag"] != null)
                        Cn.Flag__IT_Flag = int.Parse(Cnt["IT_Flag"].ToString());

                    // In this method TotalPCS is read from IT_TotalPCS itself.
                    Cn.TotalPCS__IT_TotalPCS = Convert.ToDouble(Cnt["IT_TotalPCS"].ToString());
                    // Same received-pieces total as in the reader above: it adds up IT_TotalPCS of
                    // rows whose IT_RefId equals this line's Id, with matching item and SrNo.
                    string Qry1 = "select sum(IT_TotalPCS) RCVDPcs from jobwork_transaction where IT_RefId = " + Cn.Id__IT_Id + " and IT_ItemId = " + Cn.ItemId__IT_ItemId + " and IT_SrNo = " + Cn.SrNo__IT_SrNo;
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand Cmd1 = new MySqlCommand(Qry1, cn);
                    // This inner reader is opened on the connection from index 1 while Cnt stays
                    // open on the outer one.
                    MySqlDataReader Cnt1 = Cmd1.ExecuteReader();
                    if (Cnt1.HasRows == true)
                    {
                        Cnt1.Read();
                        if (Cnt1["RCVDPcs"] != null && Cnt1["RCVDPcs"].ToString() != "")
                        {
                            Cn.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(Cnt1["RCVDPcs"].ToString());
                        }
                    }
                    // RefSrNo is read from the outer row after the inner lookup, and then the line
                    // is added to the list.
                    Cn.RefSrNo__IT_RefSrNo = Convert.ToInt32(Cnt["IT_RefSrNo"].ToString());
                    lstCointer.Add(Cn);

                }
                Cnt.Close();
                return lstCointer;
            }
            catch (Exception ex)
            {
                // Same handling as the reader above: build a message with the class and method
                // names, show it, log it and return null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
         #endregion
        
	}
}
