/*
 * Runs a MySQL query that lists jobwork master records with their total pieces and the pieces
 * received against them, turns each row into a Jobwork object and returns the list. Filter clauses
 * are appended to the SQL text one by one from InvoiceFilter fields. Text filters go into
 * MySqlParameter objects collected in lstParams and attached to the command once the SQL is
 * complete, while numeric and date values are written straight into the text. Any exception shows
 * a message box, is written to the exception log and makes the method return null.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using System.Data.Common;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Item;
using ABM6_Reference.Defination;
using ABM6_Reference;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Room For Member Variables

        

        #endregion

        #region Room For Properties

        #endregion
        #region Functions

         /// <summary> Read All Records from jobwork_master
        /// </summary>
        /// <returns>List</returns>

        public List<Jobwork> ReadAll_Jobwork_Stitch_In(InvoiceFilter ObjInvoiceFilter)
        {
            // Everything, including opening the connection, sits inside this try, so any failure
            // ends in the catch below and the caller gets null rather than an exception; an empty
            // result gives an empty list, not null.
            try
            {
                // The connection is assigned to the shared cn field, and the command further down
                // is built on that same cn.
                cn = objCmp.ConnectForReader(0);
                // Parameters are gathered here rather than added straight to a command, because
                // the MySqlCommand can only be created after the whole SQL string has been built.
                List<Jobwork> lstrecord = new List<Jobwork>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                 string sql = "" ;
                 string strstartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                 string strendDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Subquery A joins each master row to its worker account (WorkerName), its
                // transaction lines and their item (Haste), and sums IT_Pcs into TotalPcs;
                // grouping by TB.IT_Id, which equals M.IM_Id, yields one row per document.
                sql = "select * from ";
                sql += "  (select M.*,sum(TB.IT_Pcs) TotalPcs,TB.IT_Id,IT_ItemId, A.Am_AccName WorkerName,I.IM_ItemName Haste ";
                sql += "  from jobwork_master M, account_master A, items I, jobwork_transaction TB";
                sql += " where  M.IM_CustId=A.AM_AccId   and TB.IT_Id = M.IM_Id and TB.IT_ItemId = I.IM_ItemId";

                 // Zero in Id, CustId and UserId means no filter on that field.
                 if (ObjInvoiceFilter.Id!=0)
                {
                    sql += " and M.IM_Id=" + ObjInvoiceFilter.Id ;
                }

                if ( ObjInvoiceFilter.CustId != 0)
                {
                    sql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId  ;
                }

                // A non-empty InvoiceNo only switches this filter on; the bounds actually bound
                // are strStartNum and strEndNum, and BETWEEN includes both ends.
                if ( ObjInvoiceFilter.InvoiceNo!=null)
                {
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                        lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                    }
                }
                
                if (ObjInvoiceFilter.CustRefNo !=null)
                {
                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        // The literal text "null" selects rows whose reference is a single space;
                        // any other value is a prefix match, so "AB" becomes "AB%" and matches
                        // "AB12" as well as "AB".
                        if (ObjInvoiceFilter.CustRefNo == "null")
                        {
                            sql += " and M.IM_CustRefNo  = ' ' ";
                        }
                        else
                        {
                            sql += " and M.IM_CustRefNo like @CustRefNo";
                            lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                        }
                    }
                }

                if (ObjInvoiceFilter.OtherRefNo !=null)
                {
                    if (ObjInvoiceFilter.OtherRefNo.ToString() != "")
                    {
                        if (ObjInvoiceFilter.OtherRefNo == "null")
                        {
                            // Same rule as the customer reference above: the text "null" matches a
                            // single space, anything else is matched as a prefix.
                            sql += " and M.IM_OtherRef  = ' ' ";
                        }
                        else
                        {
                            sql += " and M.IM_OtherRef like @OtherRefNo";
                            lstParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                        }
                    }
                }

                // Suffix matches IM_Suffix exactly, and InvType below matches IM_Prefix exactly,
                // so the invoice type is stored in the prefix column.
                if ( ObjInvoiceFilter.Suffix !=null)
                {
                    if (ObjInvoiceFilter.Suffix.ToString() != "")
                    {
                        sql += " and M.IM_Suffix = @Suffix";
                        lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                    }
                }

                if ( ObjInvoiceFilter.InvType !=null)
                {
                    if (ObjInvoiceFilter.InvType.ToString() != "")
                    {
                        sql += " and M.IM_Prefix = @InvType";
                        lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                    }
                }
                // -1 is the value meaning no bound, so a real bound of 0 still filters; both
                // limits are inclusive.
                if ( ObjInvoiceFilter.AmountFrom !=-1)
                {
                    sql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom ;
                }

                if (ObjInvoiceFilter.AmountTo !=-1)
                {
                    sql += " and M.IM_BillAmt <= "+ ObjInvoiceFilter.AmountTo ;
                }

                if (ObjInvoiceFilter.UserId >0)
                {
                    sql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId ;
                }

                // strstartDate is formatted as "yyyy-MM-dd", so an unset DateTime.MinValue
                // appears as "0001-01-01" and the date clause is then skipped.
                if (strstartDate != "0001-01-01")
                {
                    // The financial-year condition is added only when the whole requested range
                    // lies inside LorraTor.Company's FromDate..ToDate; a range that crosses those
                    // limits is filtered by date alone, across years.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // date() drops the time part of IM_Date, so a row stamped late on the end date
                    // still falls inside the inclusive BETWEEN.
                    sql += "  and  date(M.IM_Date) BETWEEN  ('" + strstartDate + "') and ('" + strendDate + "') ";
                }

                // The subquery is aliased A here, which is also the alias of account_master inside
                // it; the outer query only sees the subquery.
                sql += " Group By TB.IT_Id ) A ";
                sql += " left join";
		        // Subquery B takes transaction lines of documents with prefix 'JO-P', groups them
		        // by the record they point to through IT_RefId, and gives the distinct JO-P
		        // invoice numbers joined by commas plus the summed received pieces.
		        sql += " ( select  Group_Concat(DISTINCT(IM_InvoiceNo)) JobInNO,IT_RefId RefId ,sum(IT_Pcs)   RcvdPcs ";
                sql += " from jobwork_master IM  ,jobwork_transaction IT ";
                // A left join keeps documents that no JO-P line refers to; for them JobInNO and
                // RcvdPcs come back NULL.
                sql += " where  IM.IM_Prefix = 'JO-P' and IM.IM_Id = IT.IT_Id group by IT.IT_RefId) B on ";
                sql += " A.IM_Id= B.RefId  ";
                // Rows come back sorted by date, then numeric invoice number, then invoice-number
                // text, and the list keeps that order.
                sql += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo ";
                
                
                MySqlCommand  cmd = new MySqlCommand (sql,cn);
                // Every parameter named in the SQL was added to lstParams in the same branch that
                // wrote its placeholder, so only the placeholders actually used get bound.
                foreach (MySqlParameter objParam in lstParams)
                {
                    cmd.Parameters.Add(objParam);
                }
                // The reader is closed in the finally block, so it does not stay open on the
                // shared connection when an exception is thrown inside the loop.
                MySqlDataReader  dt =cmd.ExecuteReader ();
                try
                {


                // Each row read from the reader adds exactly one Jobwork to the list.
                while (dt.Read())
                {
                    Jobwork  objRecord = new Jobwork ();
                    // Numeric columns are converted from their string form with no emptiness
                    // check; a NULL there becomes an empty string, Convert throws FormatException,
                    // and the outer catch returns null for the whole call.
                    objRecord.Id__IM_Id = Convert.ToInt64 (dt["IM_Id"].ToString ());
                    objRecord.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objRecord.RecordId__IM_RecId =Convert.ToInt32( dt["IM_RecId"].ToString());
                    objRecord.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objRecord.Type__IM_Type = dt["IM_Type"].ToString ();
                    objRecord.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objRecord.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objRecord.InvNo__IM_InvNo =Convert.ToInt32(dt["IM_InvNo"].ToString());
                    objRecord.Year__IM_Year = dt["IM_Year"].ToString();

                    // A NULL date arrives as DBNull, whose ToString() is empty, so the inner check
                    // leaves Date__IM_Date unassigned instead of failing in Convert.ToDateTime.
                    if (dt["IM_Date"] != null)
                    {
                        if (dt["IM_Date"].ToString() != "")
                        {
                                objRecord.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString()); 
                        }
                    }

                        objRecord.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                        if (dt["IM_EntryDate"] != null)
                        {
                            if (dt["IM_EntryDate"].ToString() != "")
                            {
                                objRecord.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString()); 
                            }
                        }
                    objRecord.OrderNo__IM_OrderNo =dt["IM_OrderNo"].ToString();
                    objRecord.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString ();

                    if (dt["IM_ChallanDate"] != null)
                    {
                        if (dt["IM_ChallanDate"].ToString() != "")
                        {
                            objRecord.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString()); 
                        }
                    }
                    objRecord.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null)
                    {
                        if (dt["IM_LRDate"].ToString() != "")
                        {
                            objRecord.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString()); 
                        }
                    }
                    objRecord.OtherRef__IM_OtherRef=dt["IM_OtherRef"].ToString();
                    objRecord.BaleNo__IM_BaleNo=dt["IM_BaleNo"].ToString();
                    objRecord.NoOFBale__IM_NoOfBale = int.Parse (dt["IM_NoOfBale"].ToString ());
                    objRecord.CashCredit__IM_CashCredit= dt["IM_CashCredit"].ToString();
                    objRecord.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objRecord.CustomerAdd__IM_CustAdd =dt["IM_CustAdd"].ToString();
                    objRecord.CustomerId__IM_CustId = int.Parse (dt["IM_CustId"].ToString());
                    // CustName comes from the joined account_master row, not from a column of
                    // jobwork_master.
                    objRecord.CustName = dt["WorkerName"].ToString();
                    objRecord.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objRecord.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objRecord.SalesDrAccId__IM_SalesDrAccId =Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objRecord.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    objRecord.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    // HasteId and HasteName come from the transaction line and item picked by the
                    // grouped subquery, not from a master column.
                    objRecord.HasteId__IM_HasteId=Convert.ToInt32(dt["IT_ItemId"].ToString());
                    objRecord.HasteName = dt["Haste"].ToString();
                    objRecord.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objRecord.From__IM_From=dt["IM_From"].ToString();
                    objRecord.To__IM_To=dt["IM_To"].ToString();
                    objRecord.DeliveryAt__IM_DeliveryAt=dt["IM_DeliveryAt"].ToString();
                    objRecord.Freight__IM_Freight=dt["IM_Freight"].ToString();
                    objRecord.Weight__IM_Weight=dt["IM_Weight"].ToString();
                    objRecord.Courier__IM_Courier=dt["IM_Courier"].ToString();
                    objRecord.Insurance__IM_Insurance=dt["IM_Insurance"].ToString();
                    objRecord.Rno__IM_RNo=dt["IM_Rno"].ToString();
                    objRecord.Remarks1__IM_Remarks1=dt["IM_Remarks1"].ToString();
                    objRecord.Remarks2__IM_Remarks2=dt["IM_Remarks2"].ToString();
                    objRecord.Remarks3__IM_Remarks3=dt["IM_Remarks3"].ToString();
                    objRecord.Note1__IM_Note1=dt["IM_Note1"].ToString();
                    objRecord.Note2__IM_Note2=dt["IM_Note2"].ToString();
                    objRecord.Note3__IM_Note3=dt["IM_Note3"].ToString();
                    objRecord.RoundOff__IM_RndOff=Convert.ToDouble(dt["IM_RndOff"].ToString ());
                    objRecord.BillAmt__IM_BillAmt =Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    objRecord.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objRecord.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objRecord.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objRecord.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    objRecord.ChallanId__IM_ChallanIds =dt["IM_ChallanIds"].ToString();
                    // For a NULL in IM_Next or IM_Previous the value is DBNull, so an empty string
                    // is stored.
                    if (dt["IM_Next"] != null)
                    {
                        objRecord.Next__IM_Next =dt["IM_Next"].ToString (); 
                    }
                    if (dt["IM_Previous"] != null)
                    {
                        objRecord.Previous__IM_Previous =dt["IM_Previous"].ToString (); 
                    }
                    objRecord.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                   
                    // From__IM_From was set from IM_From above and is overwritten here with the
                    // comma-joined JO-P invoice numbers; when no JO-P document refers to this
                    // record, the field becomes empty rather than keeping IM_From.
                    if (dt["JobInNO"] != null)
                    {
                        if (dt["JobInNO"].ToString() != "")
                        {
                            objRecord.From__IM_From = dt["JobInNO"].ToString();
                        }
                        else
                        {
                            objRecord.From__IM_From = "";
                        }
                    }
                    else
                    {
                        objRecord.From__IM_From = "";
                    }


                    // TotalQty and RcvdQty are assigned only when the sum is present; with no JO-P
                    // lines RcvdPcs is NULL, so RcvdQty keeps whatever value Jobwork starts with.
                    if (dt["TotalPcs"] != null)
                    {
                        if (dt["TotalPcs"].ToString() != "")
                        {
                            objRecord.TotalQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                        }
                    }
                    if (dt["RcvdPcs"] != null)
                    {
                        if (dt["RcvdPcs"].ToString() != "")
                        {
                            objRecord.RcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
                        }
                    }

                    // A NULL or empty IM_Cleared is stored as an empty string, so the field is
                    // always set.
                    if (dt["IM_Cleared"] != null)
                    {
                        if (dt["IM_Cleared"].ToString() != "")
                        {
                            objRecord.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                        }
                        else
                        {
                            objRecord.Cleared__IM_Cleared = "";
                        }
                    }
                    else
                    {
                        objRecord.Cleared__IM_Cleared = "";
                    }

                    lstrecord.Add(objRecord);
                    
                }
                }
                finally
                {
                    // Closing the reader frees cn for its next command whether the loop ends
                    // normally or by an exception.
                    dt.Close ();
                }

                // Only reached when every row converted; a partly filled list is never returned.
                return lstrecord;
            }
            catch (Exception ex)
            {
                // The message records the class name, the method name from reflection, the
                // exception message and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until the user dismisses it, and it appears before the
                // exception is written to the log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must treat null as a failure, distinct from an empty list, which means
                // no rows matched.
                return null;
            }
        }
        #endregion
    }

}
