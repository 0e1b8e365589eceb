/*
 * Reads jobwork documents and their lines from MySQL for the invoice screens. Each public method
 * builds one SQL string, takes its connection from objCmp.ConnectForReader(0), and returns either
 * a filled Jobwork object or a DataTable. Most queries join jobwork_master to jobwork_transaction
 * on IM_Id = IT_Id and add item, account and unit names. Several also left join a sum of earlier
 * receipts, so callers can see what is still pending, and an EditId argument, where used, keeps
 * the record being edited out of those totals. Every method catches any exception, shows and logs
 * a message naming the class and method, and returns null, so callers must test for null.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;
using LorraTor;


using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{


    public partial class JobworkDL
    {
        /// <summary>
        /// Loads one jobwork master row by Id into a Jobwork object. It adds the names aliased
        /// WorkerName, SuppName, SalesAcc and City from the account tables, and an item name looked
        /// up through IM_AgentId. The outer left join adds RcvdPcs, the sum of IM_GrAmt over master
        /// rows whose IM_RefId points back at this Id.
        /// </summary>
        public Jobwork Read_JobworkInNew_JobOut_Solmerex(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                // The object is built before the query runs, so if no row matches, the caller
                // receives it with only its default values rather than null. Null comes back only
                // from the catch block.
                Jobwork ObjJobwork = new Jobwork();

                Sql = " select * from ( ";
                Sql += " select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName ItemName ";
                Sql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D,items I";
                // All these joins are inner, so a master row with no matching customer, supplier,
                // account_detail, sales account or item row is not returned. If account_detail
                // holds several rows for the customer, several rows come back and the loop below
                // keeps the last.
                Sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId and I.IM_ItemId = M.IM_AgentId  ";
                Sql += " and M.IM_SalesAccId = D.AM_AccID ";

                Sql += " and M.IM_Id  = " + Id + " ) A left join";
                // The aggregate has no GROUP BY, so MySQL returns exactly one row. When no master
                // row refers to Id, both RcvdPcs and IM_RefId in that row are NULL, and the left
                // join leaves RcvdPcs NULL.
                Sql += " (select sum(IM_GrAmt) RcvdPcs,IM_RefId from jobwork_master where IM_RefId =" + Id + ") B on ";
                Sql += " A.IM_Id = B.IM_RefId";

                MySqlCommand cmd = new MySqlCommand(Sql, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                // Each row overwrites every property, so with more than one row only the last
                // row's values survive.
                while (dr.Read())
                {

                    // Values go through ToString and then Convert. A database NULL becomes an
                    // empty string, which Convert.ToInt64 and Convert.ToInt32 reject with a
                    // FormatException. That sends control to the catch block and the method
                    // returns null. Only the date fields and RcvdPcs are guarded this way.
                    ObjJobwork.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());

                    ObjJobwork.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());

                    ObjJobwork.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());

                    ObjJobwork.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    ObjJobwork.Type__IM_Type = dr["IM_Type"].ToString();

                    ObjJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();

                    ObjJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();

                    ObjJobwork.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // DBNull.ToString() returns an empty string, so the empty-string test is what
                    // skips NULL dates and leaves the property at its prior value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjJobwork.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    ObjJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    ObjJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    ObjJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    ObjJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    ObjJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();

                    ObjJobwork.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();

                    ObjJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();

                    // int.Parse, like Convert, throws on an empty string, so a NULL bale count
                    // aborts the whole read.
                    ObjJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());

                    ObjJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    ObjJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                    ObjJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    ObjJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());

                    // The customer name comes from the account_master row aliased WorkerName,
                    // joined on IM_CustId.
                    ObjJobwork.CustName = dr["WorkerName"].ToString();

                    ObjJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());

                    ObjJobwork.SalesAccName = dr["SalesAcc"].ToString();

                    ObjJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    ObjJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    ObjJobwork.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    ObjJobwork.SuppName = dr["SuppName"].ToString();

                    ObjJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    ObjJobwork.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    ObjJobwork.TransportName__IM_Transport = dr["IM_Transport"].ToString();

                    ObjJobwork.From__IM_From = dr["IM_From"].ToString();

                    ObjJobwork.To__IM_To = dr["IM_To"].ToString();

                    ObjJobwork.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();

                    ObjJobwork.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();

                    ObjJobwork.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

                    // InvQty holds this document's own IM_GrAmt, while RcvdQty below sums IM_GrAmt
                    // of the documents that refer to it.
                    ObjJobwork.InvQty = Convert.ToDouble(dr["IM_GrAmt"].ToString());

                    // When no document refers to this one, RcvdPcs is NULL and RcvdQty is not
                    // assigned, so TotalQty uses whatever RcvdQty already held.
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        ObjJobwork.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }

                    // Example: IM_GrAmt of 100 on this row and referring rows totalling 40 give
                    // InvQty 100, RcvdQty 40 and TotalQty 60.
                    ObjJobwork.TotalQty = ObjJobwork.InvQty - ObjJobwork.RcvdQty;

                    ObjJobwork.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());

                    // AgentName receives the item name joined through IM_AgentId, not an account
                    // name.
                    ObjJobwork.AgentName = dr["ItemName"].ToString();

                }

                dr.Close();
                return ObjJobwork;

            }
            catch (Exception eL)
            {
                // The message records the runtime class name, the current method name, the
                // exception text and its source. It is shown in a message box, which blocks until
                // dismissed, and written to the exception log before null is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Returns the line rows of documents with prefix 'JI' whose IT_RefId equals RefId, joined
        /// to their master, item and customer names. Rows are ordered by date, invoice number and
        /// serial number.
        /// </summary>
        public DataTable Read_JobworkItemHistory_GSM(Int64 RefId, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql = " select IM.*,IT.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName ";
                Sql += "  from jobwork_master  IM ,jobwork_transaction IT,items I,account_master AM ";
                Sql += " where   IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId ";
                Sql += " and IM.IM_Prefix  = 'JI'  ";
                // EditId is appended without a check, so passing 0 excludes only lines whose IT_Id
                // is 0. A positive EditId drops the lines of that document from the history.
                Sql += " and IT.IT_RefId = " + RefId + "  and IT.IT_Id != " + EditId;
                Sql += " order by IM.IM_Date,IM.IM_InvNo, IT.IT_SrNo ";

                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the single 'JO' master row RefId with its item name (looked up through
        /// IM_HasteId), its customer name, the pieces already received against it and the pending
        /// balance. When EditId names a transaction, the row also carries that transaction's own
        /// piece counts and rate.
        /// </summary>
        public DataTable Read_JobworkINTransation_GSM(Int64 RefId, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql += " select A.*,C.*, ifnull(B.RcvdPcs,0)  RcvdPcs , " + System.Environment.NewLine;
                // Pending is IM_CommAmt less the received pieces. For example, IM_CommAmt of 500
                // with 320 pieces received elsewhere gives RcvdPcs 320 and Pending 180.
                Sql += " (A.IM_CommAmt - ifnull(B.RcvdPcs,0) ) Pending " + System.Environment.NewLine;
                Sql += " from ( " + System.Environment.NewLine;
                Sql += "  select IM.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName ";
                Sql += "  from jobwork_master  IM ,items I,account_master AM ";
                Sql += " where    IM.IM_HasteId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId ";
                Sql += " and IM.IM_Prefix  = 'JO'  ";
                Sql += " and IM.IM_Id = " + RefId + " ";
                Sql += " ) A left join ";
                // B totals IT_TotalPcs of all transaction lines per IT_RefId, and only the group
                // matching A's IM_Id survives the join.
                Sql += " (select IT_RefId,sum(IT_TotalPcs) RcvdPcs from jobwork_transaction " + System.Environment.NewLine;
                // Skipping the edited record's lines keeps its own pieces out of RcvdPcs, so
                // reopening it does not count those pieces against the balance.
                if (EditId > 0)
                {
                    Sql += " where  IT_Id != " + EditId;
                }
                Sql += " Group by IT_RefId ) B " + System.Environment.NewLine;
                Sql += " on A.IM_Id = B.IT_RefId  " + System.Environment.NewLine;
                // C brings back the edited record's existing counts and rate. When EditId matches
                // no transaction row, its columns are NULL in the result.
                Sql += "left join (select IT_Pcs,IT_DamagedPcs,IT_TotalPcs,IT_RefId,IT_Rate from jobwork_transaction  " + System.Environment.NewLine;
                Sql += " where IT_Id = " + EditId;
                Sql += " Group by IT_Id ) C " + System.Environment.NewLine;
                Sql += " on A.IM_Id = C.IT_RefId  " + System.Environment.NewLine;
                Sql += " order by A.IM_Date,A.IM_InvNo ";



                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of 'JO' document Id with item and customer names, plus FinishedItem,
        /// the item looked up through the master's IM_HasteId, ordered by line serial number.
        /// </summary>
        public DataTable Read_JobworkInMaterial_GSM(Int64 Id, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql += "  select IM.*,IT.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName,H.IM_ItemName FinishedItem ";
                Sql += "  from jobwork_master  IM ,jobwork_transaction IT,items I,account_master AM,items H ";
                Sql += " where   IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId ";
                Sql += "  and IM.IM_HasteId = H.IM_ItemId and IM.IM_Prefix  = 'JO'  ";
                Sql += " and IT.IT_Id = " + Id + " ";

                Sql += " order by IT.IT_SrNo ";

                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same query text as Read_JobworkItemHistory_GSM: 'JI' lines referring to RefId
        /// other than those of document EditId, with master, item and customer names.
        /// </summary>
        public DataTable Read_JobworkItemHistory_MST(Int64 RefId, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql = " select IM.*,IT.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName ";
                Sql += "  from jobwork_master  IM ,jobwork_transaction IT,items I,account_master AM ";
                Sql += " where   IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId ";
                Sql += " and IM.IM_Prefix  = 'JI'  ";
                // As in the GSM version, EditId is always appended, so 0 excludes only lines whose
                // IT_Id is 0.
                Sql += " and IT.IT_RefId = " + RefId + "  and IT.IT_Id != " + EditId;
                Sql += " order by IM.IM_Date,IM.IM_InvNo, IT.IT_SrNo ";

                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of 'JO' document Id with item, customer and unit names. Each line also
        /// carries RcvdMtrs, the metres already recorded against it in the stock_reference rows
        /// selected by the SR_JobType and SR_Level filters.
        /// </summary>
        public DataTable Read_JobworkInMaterial_MST(Int64 Id, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql += " select A.*,ifnull(B.RcvdMtrs,0) RcvdMtrs  from ";
                Sql += " ( select IM.*,IT.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName,UM.UM_unit Unit ";
                Sql += "  from jobwork_master  IM ,jobwork_transaction IT,items I,account_master AM,unit_master UM ";
                Sql += " where   IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId and UM.UM_Id = IT.IT_UnitId ";
                Sql += " and IM.IM_Prefix  = 'JO'  ";
                Sql += " and IT.IT_Id = " + Id + " ";
                Sql += " ) A left join ";
                Sql += "  (select sum(SR_Mtrs)  RcvdMtrs,SR_RefType,SR_RefId,SR_ItemId,SR_ProcessType ";
                Sql += " from stock_reference  where SR_JobType = '' and SR_Level =0";
                // A positive EditId leaves that stock_reference row out, so the receipt being
                // edited is not included in RcvdMtrs.
                if (EditId > 0)
                {
                    Sql += " and  SR_Id !=  " + EditId;
                }
                // Grouping by reference type, document and item means two lines of the same
                // document with the same item both receive the combined total. Example: receipts
                // of 30 and 20 metres for item 7 on document Id give RcvdMtrs 50 on every line of
                // item 7.
                Sql += "    group by SR_RefType,SR_RefId,SR_ItemId  ";
                // The join requires A.IM_Prefix to equal SR_RefType, so only stock rows that refer
                // back by this document's prefix are counted. Lines with none get RcvdMtrs 0
                // through ifnull.
                Sql += " ) B on A.IT_ItemId = B.SR_ItemId and A.IT_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType ";

                Sql += " order by A.IT_SrNo ";

                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Read_JobworkInMaterial_MST, but also returns MItemName, the item looked up
        /// through the master's IM_AgentId. It matches receipts per line serial number rather than
        /// per item alone.
        /// </summary>
        public DataTable Read_JobworkInMaterial(Int64 Id, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql += " select A.*,ifnull(B.RcvdMtrs,0) RcvdMtrs  from ";
                Sql += " ( select IM.*,IT.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName,UM.UM_unit Unit ,M.IM_Itemname MItemName ";
                Sql += "  from jobwork_master  IM ,jobwork_transaction IT,items I,account_master AM,unit_master UM  ,items M     ";
                // This inner join on IM_AgentId drops every line when the master's IM_AgentId has
                // no items row.
                Sql += " where   IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId and UM.UM_Id = IT.IT_UnitId  and IM.IM_AgentId = M.IM_ItemId";
                Sql += " and IM.IM_Prefix  = 'JO'  ";
                Sql += " and IT.IT_Id = " + Id + " ";
                Sql += " ) A left join ";
                Sql += "  (select sum(SR_Mtrs)  RcvdMtrs,SR_RefType,SR_RefId,SR_ItemId,SR_SrNo,SR_ProcessType ";
                Sql += " from stock_reference  where SR_JobType = '' and SR_Level =0";
                if (EditId > 0)
                {
                    Sql += " and  SR_Id !=  " + EditId;
                }
                Sql += "    group by SR_RefType,SR_RefId,SR_ItemId,SR_SrNo  ";
                // Lines are matched on IT_RefSrNo, not IT_SrNo, against SR_SrNo. Each line
                // therefore carries only the metres recorded for that serial number.
                Sql += " ) B on A.IT_ItemId = B.SR_ItemId and A.IT_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType and A.IT_RefSrNo = B.SR_SrNo ";

                Sql += " order by A.IT_SrNo ";

                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns every transaction line of document Id with item and unit names, ordered by
        /// serial number. Lines whose item or unit is missing from the lookup tables are left out
        /// by the inner joins.
        /// </summary>
        public DataTable Read_JobworkOutMaterial_Process2(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql = "select IT.*,I.IM_ItemName ItemName,UM.UM_Unit UnitName ";
                Sql += " from jobwork_transaction  IT ,items I ,unit_master UM";
                Sql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_UnitId = UM.UM_Id  ";
                    Sql +="   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";


                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Returns the lines of every document whose master IM_RefId equals Id, with item names,
        /// ordered by invoice number and then serial number. Document EditId is left out when
        /// EditId is positive.
        /// </summary>
        public DataTable Read_JobworkOutHistory_Process2(Int64 Id, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                Sql = "select IT.*,IM.*,I.IM_ItemName ItemName  ";
                Sql += " from jobwork_master IM, jobwork_transaction  IT ,items I ";
                Sql += " where IM.IM_id = IT.IT_Id and  IT.IT_ItemId = I.IM_ItemId   ";
                Sql += "   And IM.IM_RefId=" + Id + " ";
                if (EditId > 0)
                {
                    Sql += "   And IT.IT_Id != " + EditId + " ";
                }
                Sql+="  order by  IM.IM_InvNo,IT.IT_SrNo";


                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Returns the lines of document Id with prefix 'JO' and suffix 'P1' whose IT_FreeQty is
        /// above zero. Each line carries the total already received against it, the pending
        /// balance, and the columns of stock_reference row EditId for that line.
        /// </summary>
        public DataTable Read_JobworkInMaterial_Solmerex(Int64 Id, Int64 EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string Sql = "";

                DataTable dt = new DataTable();

                // TotalRcvd adds three sums from B, each treated as 0 when NULL. Example:
                // IT_FreeQty of 100 with Mtrs 60, damaged 5 and Faint 3 gives TotalRcvd 68 and
                // Pending 32.
                Sql = " select  A.*,C.*,(ifnull(B.Mtrs,0) + ifnull(B.damaged,0) + ifnull(B.faint,0)) TotalRcvd ," + System.Environment.NewLine;
                Sql += " (A.IT_FreeQty - (ifnull(B.Mtrs,0) + ifnull(B.damaged,0) + ifnull(B.faint,0)) ) Pending from (" + System.Environment.NewLine;
                Sql += " select IM.*,IT.*,I.IM_ItemName ItemName from jobwork_transaction IT, jobwork_master IM,Items I  " + System.Environment.NewLine;
                Sql += " where IT.IT_Id = " + Id + " and IM.IM_Prefix = 'JO' and IM.IM_Suffix = 'P1'  " + System.Environment.NewLine;
                Sql += " and IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId  and IT_Freeqty > 0  " + System.Environment.NewLine;
                Sql += " ) A left join  " + System.Environment.NewLine;
                // The aliases follow the columns as summed: Mtrs from SR_Mtrs, Faint from SR_Qty
                // and damaged from SR_Rate.
                Sql += " (select sum(SR_Mtrs) Mtrs,sum(SR_Qty) Faint,sum(SR_Rate) damaged, SR_RefType,SR_RefId,SR_ItemId,SR_SrNo  " + System.Environment.NewLine;
                // EditId is excluded unconditionally, so with 0 only a row whose SR_Id is 0 drops
                // out. Grouping by serial number keeps each line's totals separate.
                Sql += " from stock_reference where SR_Type = 'JI' and SR_Id != " + EditId + " group by SR_RefType,SR_RefId,SR_ItemId,SR_SrNo) B on " + System.Environment.NewLine;
                Sql += " A.IT_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType and A.IT_SrNo = B.SR_SrNo and A.IT_ItemId = B.SR_ItemId " + System.Environment.NewLine;
                Sql += " left join   ";
                // C is not aggregated, so if EditId has more than one stock_reference row for the
                // same line, that line appears once per row.
                Sql += " ( select * from stock_reference where SR_Type = 'JI' and SR_Id = " + EditId + " ) C on    ";
                Sql += " A.IT_Id = C.SR_RefId and A.IM_Prefix = C.SR_RefType and A.IT_SrNo = C.SR_SrNo and A.IT_ItemId = C.SR_ItemId    ";



                MySqlDataAdapter adap = new MySqlDataAdapter(Sql, cn);

                adap.Fill(dt);

                return dt;

            }
            catch (Exception eL)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                                                + "()  :   " + eL.Message + " Source : " + eL.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

    }
}
