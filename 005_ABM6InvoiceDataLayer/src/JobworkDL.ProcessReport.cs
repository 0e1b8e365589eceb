/*
 * Jobwork data-layer routines that clear stock-reference links, total issued and received jobwork
 * pieces, reset reporting flags and fill a report staging table. Each method stores a connection
 * from objCmp.ConnectForReader in the shared cn field and runs SQL through MySqlCommand. Failures
 * are caught, shown in a message box and written to the exception log instead of being thrown, so
 * callers learn of them only through return codes where a method has one.
 * Insert_Data_In_RptInvoiceProcess saves rpt_invoice rows tagged with oGlobal.MacId, and
 * Delete_rpt_invoice removes rows by that same id, so the two work as a pair scoped to the current
 * machine.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
   public partial class JobworkDL
    {
       #region Delete_From_Reference_StockProcess
       /// <summary>
       /// Removes the stock_reference rows for Id and strType, after first releasing the 'P' rows
       /// they point to through SR_RefId.
       /// </summary>
       public void Delete_From_reference_StockProcess(long Id, string strType)
       {
           try
           {
               // Id is concatenated as a number, while strType goes through the @Type parameter.
               string strSql = "Select * from stock_reference where SR_Id=" + Id + " and SR_Type=@Type ";
               cn = objCmp.ConnectForReader(0);
               MySqlCommand objCmd = new MySqlCommand(strSql, cn);
               objCmd.Parameters.AddWithValue("@Type", strType);
               MySqlDataReader objDR = objCmd.ExecuteReader();
               // The linked references are gathered into a list before any update runs, because
               // the reader holds the connection until it is closed.
               List<AmisysItem> objItem = new List<AmisysItem>();
               if (objDR.HasRows)
               {
                   while (objDR.Read())
                   {
                       long Value = Convert.ToInt64(objDR["SR_RefId"].ToString());
                       string RefType = objDR["SR_RefType"].ToString();
                       AmisysItem obj = new AmisysItem( RefType, Value);
                       objItem.Add(obj);
                   }
               }
               // The reader must be closed here, before the update and delete commands run on the
               // same cn connection.
               objDR.Close();
               for (int i = 0; i < objItem.Count; i++)
               {
                   // Each linked 'P' row gets SR_Clear='F' and its own link zeroed. The row is
                   // matched by the SR_RefId value read above, not by its type. For example, if
                   // row (Id=7, strType) pointed to 40, then row 40 of type 'P' is reset.
                   MySqlCommand objCmd1 = new MySqlCommand("Update stock_reference Set SR_Clear='F',sr_RefId = 0 where SR_Id=" + objItem[i].Value + " and SR_Type='P'", cn);
                   objCmd1.ExecuteNonQuery();
               }
               // The delete runs last so that the link values have already been read. Deleting
               // first would leave nothing to look up.
               MySqlCommand objCmd2 = new MySqlCommand("Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type", cn);
               objCmd2.Parameters.AddWithValue("@Type", strType);
               objCmd2.ExecuteNonQuery();
           }
           catch (Exception Ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion


       #region Read_RcvdQty
       /// <summary>
       /// Sums the pieces (IT_Pcs) and IT_MRP of jobwork lines in 'P2' masters for one party
       /// (DuptaItem) and one worker. 'JIO-D' lines fill RcvdQty and RcvdFaint, and 'JO-D' lines
       /// fill TotalFaint and give the return value.
       /// </summary>
       public double Read_RcvdQty(ref double RcvdQty, ref double TotalFaint, ref double RcvdFaint, long WorkerId, long EditId, long DuptaItem)
       {
           try
           {
               cn    = objCmp.ConnectForReader(0);

               string strSql = "";
               // Total is returned, while the other three sums come back through the ref
               // parameters.
               double Total = 0;

               // IM_SPartyId and IM_CustId are matched against DuptaItem and WorkerId.
               strSql = " select Sum(IT_Pcs) Rcvd,Sum(IT_MRP) RcvdFaint from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_Suffix = 'P2' and IM_Prefix  = 'JIO-D' and  IM_SPartyId = "+ DuptaItem +"  and IM_CustId = "+ WorkerId +") ";
               // While a record is being edited, its own lines are left out so that they are not
               // counted twice. The clause is appended after the subquery's closing bracket, so it
               // filters the outer jobwork_transaction rows by IT_Id.
               if (EditId > 0)
                   strSql += "  and IT_Id != " + EditId + " ";

               MySqlCommand objCmd1 = new MySqlCommand(strSql, cn);
               MySqlDataReader objDR1 = objCmd1.ExecuteReader();

               while (objDR1.Read())
               {
                   // SUM over no rows gives NULL, which reads as an empty string. In that case the
                   // ref value keeps whatever the caller passed in.
                   if (objDR1["Rcvd"] != null && objDR1["Rcvd"].ToString() != "")
                   {
                       RcvdQty = Convert.ToDouble(objDR1["Rcvd"].ToString());
                   }
                   if (objDR1["RcvdFaint"] != null && objDR1["RcvdFaint"].ToString() != "")
                   {
                       RcvdFaint = Convert.ToDouble(objDR1["RcvdFaint"].ToString());
                   }
               }


               // The second query takes a connection with index 1 while the first reader, objDR1,
               // is still open.
               cn = objCmp.ConnectForReader(1);

               // Same shape as the first query, with prefix 'JO-D' instead of 'JIO-D'. For
               // example, two matching lines of 10 and 15 pieces make the method return 25.
               strSql = " select Sum(IT_Pcs) Total ,Sum(IT_MRP) TotalFaint from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_Suffix = 'P2' and IM_Prefix  = 'JO-D'   and  IM_SPartyId = " + DuptaItem + "  and IM_CustId = " + WorkerId + ") ";
               if (EditId > 0)
                   strSql += "  and IT_Id != " + EditId + " ";

               MySqlCommand objCmd = new MySqlCommand(strSql, cn);
               MySqlDataReader objDR = objCmd.ExecuteReader();

               while (objDR.Read())
               {
                   if (objDR["Total"] != null && objDR["Total"].ToString() != "")
                   {
                       Total = Convert.ToDouble(objDR["Total"].ToString());
                   }
                   if (objDR["TotalFaint"] != null && objDR["TotalFaint"].ToString() != "")
                   {
                       TotalFaint = Convert.ToDouble(objDR["TotalFaint"].ToString());
                   }
               }
               return Total;
           }
           catch (Exception Ex)
           {

               LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               // On error it returns 0, but ref values that were already assigned before the
               // failure stay changed.
               return 0;

           }
       }
       #endregion

       #region Delete_Reproting
       /// <summary>
       /// Undoes reporting for one jobwork record. It sets the master's IM_RNo back to 'N' and
       /// zeroes IT_RMCut and IT_Cut on its transaction lines.
       /// </summary>
       public void Delete_Reproting(long Id, string strType)
       {
           try
           {
               string strSql1 = "";
               cn = objCmp.ConnectForReader(0);

               // Two statements are sent as one batch in a single command. The @Prefix filter
               // applies only to the master update.
               strSql1 = "update jobwork_master set IM_RNo ='N' where IM_Id = " + Id + " and IM_Prefix = @Prefix;";
               // The transaction reset matches only on IT_Id, so it runs even if no master row has
               // that prefix.
               strSql1 += "  update jobwork_transaction set IT_RMCut = 0,IT_Cut = 0 where IT_Id = " + Id + ";";

               MySqlCommand objCmd1 = new MySqlCommand(strSql1, cn);
               objCmd1.Parameters.AddWithValue("@Prefix", strType);
               objCmd1.ExecuteNonQuery();
           }
           catch (Exception Ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion

       /// <summary>
       /// Copies the jobwork masters listed in strInvList, with per-record line totals, into
       /// rpt_invoice rows for reporting. It returns 0 on success and -1 on any failure. Rows saved
       /// before a failure stay saved.
       /// </summary>
       public int Insert_Data_In_RptInvoiceProcess(string strInvList,char WithAdd)
       {
           try
           {
               rpt_invoice objRptInv = new rpt_invoice();
               cn = objCmp.ConnectForReader(0);

               // Account alias A is the supplier (IM_SuppId), C is the worker/customer
               // (IM_CustId), and P gives the customer's city.
               string strSql = " select JM.*,A.AM_AccName SupplierName,C.AM_AccName WorkerName, P.AD_City City,TB.*  ";
               strSql += " from jobwork_master JM , account_master C, account_master A,account_detail P ,";
               // TB collapses jobwork_transaction to one row per IT_Id holding the summed piece
               // and metre columns. This gives one result row per master.
               strSql += "  (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs, IT_Id  from jobwork_transaction group by IT_ID) TB ";
               // These are inner joins. A master with no transaction lines, or with no
               // account_master or account_detail row for its ids, produces no report row.
               strSql += " where  JM.IM_SuppId = A.Am_Accid and P.AD_AccId = JM.IM_CustId  ";
               strSql += " and JM.IM_CustId = C.AM_AccId   and TB.IT_Id = JM.IM_Id      ";
               MySqlCommand objCmd = new MySqlCommand();
               List<string> invParams = new List<string>();
               // The id list is split on commas, and each id becomes its own parameter. For
               // example, "'12', 15,,'" yields @InvId0=12 and @InvId1=15: the empty entry is
               // dropped by the split, and the lone quote trims to "" and is skipped.
               string[] invIds = (strInvList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
               for (int i = 0; i < invIds.Length; i++)
               {
                   string invId = invIds[i].Trim().Trim('\'').Trim();
                   if (invId == "")
                       continue;
                   string paramName = "@InvId" + invParams.Count;
                   // A non-numeric id throws here, and the whole call ends in the catch with -1.
                   objCmd.Parameters.AddWithValue(paramName, Convert.ToInt64(invId));
                   invParams.Add(paramName);
               }
               strSql += " and JM.IM_Id in (" + string.Join(",", invParams) + ")";


               objCmd.CommandText = strSql;
               objCmd.Connection = cn;
               MySqlDataReader objDR = objCmd.ExecuteReader();

               while (objDR.Read())
               {
                   // A fresh rpt_invoice is created for every row, so each Save receives its own
                   // object.
                   objRptInv = new rpt_invoice();
                   objRptInv.Id__IM_Id                         = Convert.ToInt64(objDR["IM_Id"].ToString());
                   // The row is tagged with this machine's id rather than any stored value, so
                   // Delete_rpt_invoice can later clear it by machine.
                   objRptInv.MacId__IM_MacId                   =  oGlobal.MacId;
                   objRptInv.RecordId__IM_RecId                = Convert.ToInt32(objDR["IM_RecId"].ToString());
                   objRptInv.UserId__IM_UserId                 = Convert.ToInt32(objDR["IM_UserId"].ToString());
                   objRptInv.Type__IM_Type                     = objDR["IM_Type"].ToString();
                   objRptInv.Id__IT_Id                         = Convert.ToInt64(objDR["IT_Id"].ToString());
                   objRptInv.InvNo__IM_InvNo                   = Convert.ToInt32(objDR["IM_InvNo"].ToString());
                   // Dates can be NULL in the table. In that case the report field keeps the new
                   // row's default.
                   if (objDR["IM_Date"] != null && objDR["IM_Date"].ToString() != "")
                   {
                       objRptInv.Date__IM_Date = Convert.ToDateTime(objDR["IM_Date"].ToString());
                   }
                   objRptInv.InvoiceNumber__IM_InvoiceNo = objDR["IM_InvoiceNo"].ToString();
                   if (objDR["IM_EntryDate"] != null && objDR["IM_EntryDate"].ToString() != "")
                   {
                       objRptInv.EntryDate__IM_EntryDate = Convert.ToDateTime(objDR["IM_EntryDate"].ToString());
                   }
                   objRptInv.OrderNo__IM_OrderNo               = objDR["IM_OrderNo"].ToString();
                   if (objDR["IM_OrderDate"] != null && objDR["IM_OrderDate"].ToString() != "")
                   {
                       objRptInv.OrderDate__IM_OrderDate = Convert.ToDateTime(objDR["IM_OrderDate"].ToString());
                   }
                   objRptInv.ChallanNo__IM_ChallanNo           = objDR["IM_ChallanNo"].ToString();
                   if (objDR["IM_ChallanDate"] != null && objDR["IM_ChallanDate"].ToString() != "")
                   {
                       objRptInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objDR["IM_ChallanDate"].ToString());
                   }
                   objRptInv.LRNo__IM_LRNo                     = objDR["IM_LRNo"].ToString();
                   if (objDR["IM_LRDate"] != null && objDR["IM_LRDate"].ToString() != "")
                   {
                       objRptInv.LRDate__IM_LRDate = Convert.ToDateTime(objDR["IM_LRDate"].ToString());
                   }
                   objRptInv.CustRefNo__IM_CustRefNo           = objDR["IM_CustRefNo"].ToString();
                   objRptInv.OtherRef__IM_OtherRef             = objDR["IM_OtherRef"].ToString();
                   objRptInv.BaleNo__IM_BaleNo                 = objDR["IM_BaleNo"].ToString();
                   objRptInv.CashCredit__IM_CashCredit         = objDR["IM_CashCredit"].ToString();
                   objRptInv.PartyId__IM_CPartyId              = Convert.ToInt32(objDR["IM_CPartyId"].ToString());
                   objRptInv.CustomerId__IM_CustId             = Convert.ToInt32(objDR["IM_CustId"].ToString());
                   // The customer name comes from account alias C, the account joined on
                   // IM_CustId.
                   objRptInv.CustomerName__IM_CustName         = objDR["WorkerName"].ToString();
                   objRptInv.City__IM_City                     = objDR["City"].ToString();
                   objRptInv.SuppPartyId__IM_SPartyId          = Convert.ToInt32(objDR["IM_SPartyId"].ToString());
                   objRptInv.SuppId__IM_SuppId                 = Convert.ToInt32(objDR["IM_SuppId"].ToString());
                   objRptInv.SalesAccId__IM_SalesAccId         = Convert.ToInt32(objDR["IM_SalesAccId"].ToString());
                   objRptInv.SalesDrAccId__IM_SalesDrAccId     = Convert.ToInt32(objDR["IM_SalesDrAccId"].ToString());
                   objRptInv.AgentId__IM_AgentId               = Convert.ToInt32(objDR["IM_AgentId"].ToString());
                   objRptInv.SuppName__IM_SuppName             = objDR["SupplierName"].ToString();

                   objRptInv.SubAgentId__IM_SubAgentId         = Convert.ToInt32(objDR["IM_SubAgentId"].ToString());
                   objRptInv.HasteId__IM_HasteId               = Convert.ToInt32(objDR["IM_HasteId"].ToString());

                   objRptInv.TransportName__IM_Transport       = objDR["IM_Transport"].ToString();
                   objRptInv.From__IM_From                     = objDR["IM_From"].ToString();
                   objRptInv.To__IM_To                         = objDR["IM_To"].ToString();
                   objRptInv.DeliveryAt__IM_DeliveryAt         = objDR["IM_DeliveryAt"].ToString();
                   objRptInv.Freight__IM_Freight               = objDR["IM_Freight"].ToString();
                   objRptInv.Weight__IM_Weight                 = objDR["IM_Weight"].ToString();
                   objRptInv.Courier__IM_Courier               = objDR["IM_Courier"].ToString();

                   objRptInv.Insurance__IM_Insurance           = objDR["IM_Insurance"].ToString();
                   objRptInv.Rno__IM_RNo                       = objDR["IM_Rno"].ToString();
                   objRptInv.Remarks1__IM_Remarks1             = objDR["IM_Remarks1"].ToString();
                   objRptInv.Remarks2__IM_Remarks2             = objDR["IM_Remarks2"].ToString();
                   objRptInv.Remarks3__IM_Remarks3             = objDR["IM_Remarks3"].ToString();
                   objRptInv.Note1__IM_Note1                   = objDR["IM_Note1"].ToString();
                   objRptInv.Note2__IM_Note2                   = objDR["IM_Note2"].ToString();
                   objRptInv.Note3__IM_Note3                   = objDR["IM_Note3"].ToString();

                   // IM_BillAmt is converted without a NULL check, unlike the date and total
                   // columns.
                   objRptInv.BillAmt__IM_BillAmt               = Convert.ToDouble(objDR["IM_BillAmt"].ToString());
                   if (objDR["totalQty"] != null && objDR["totalQty"].ToString() != "")
                   {
                       objRptInv.Pcs__IT_Pcs                   = Convert.ToDouble(objDR["totalQty"].ToString());
                   }

                    if (objDR["RcvdPcs"] != null && objDR["RcvdPcs"].ToString() != "")
                   {
                       // The summed received pieces are stored in the report's Cut field.
                       objRptInv.Cut__IT_Cut                   = Convert.ToDouble(objDR["RcvdPcs"].ToString());
                   }

                   if (objDR["totalMtrs"] != null && objDR["totalMtrs"].ToString() != "")
                   {
                       objRptInv.Mtrs__IT_Mtrs                 = Convert.ToDouble(objDR["totalMtrs"].ToString());
                   }

                   if (objDR["totalRMMtrs"] != null && objDR["totalRMMtrs"].ToString() != "")
                   {
                       // The summed IT_RMMtrs total is stored in the report's MRP field.
                       objRptInv.MRP__IT_MRP                   = Convert.ToDouble(objDR["totalRMMtrs"].ToString());
                   }
                  
                   objRptInv.OriinalDuplicate__IM_OriginalDup  = "Original";
                   // WithAdd is passed straight through as the row's visible flag.
                   objRptInv.Visible__IM_Visible               = WithAdd;
                   // SaveFlag "New" together with the rpt_invoice object is what ObjAmiDL.Save
                   // receives for each row. The row is saved as soon as it is built, inside the
                   // read loop.
                   objRptInv.SaveFlag                          = "New";
                   long RId                                    = 0;


                   AmiData objAmiDataSave = new AmiData();
                   objAmiDataSave         = objRptInv;
                   RId                    = Convert.ToInt64(ObjAmiDL.Save(objAmiDataSave));
                }
               objDR.Close();

               return 0;
           }
           catch (Exception Ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return -1;
           }
       }


       #region Delete_rpt_invoice
      /// <summary>
      /// Clears every rpt_invoice row tagged with this machine's oGlobal.MacId. It returns 1 on
      /// success and 0 on failure.
      /// </summary>
      public int Delete_rpt_invoice(long Id)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               int Macid = oGlobal.MacId;
               // Rows of other machines are left alone, so several workstations can stage report
               // data in the same table.
               MySqlCommand objCmd = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + Macid, cn);
               objCmd.ExecuteNonQuery();
               return 1;

           }
           catch (Exception Ex)
           {
               LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return 0;
           }
       }
       #endregion
    }
}
