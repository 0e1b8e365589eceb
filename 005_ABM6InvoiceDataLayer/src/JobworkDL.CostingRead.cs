/*
 * Reads jobwork costing data from MySQL: a received-quantity total for a reference, the extra
 * lines of one transaction document, and three lists in which each row becomes one Jobwork with
 * its Item filled from that row. Each method opens its reader with objCmp.ConnectForReader(0) and
 * stores the connection in the shared cn field. It then runs its SQL (two queries for the quantity
 * total) and maps every column by converting its string form. On any exception a method shows a
 * message box, writes to oGlobal.objLog and returns 0 or null instead of throwing, so callers must
 * check list results for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using ABM6_Invoice.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns the received plus damaged total that other jobwork records hold against
        /// reference RefId, and passes back the figures of record Id itself through Pcs and Damage.
        /// FieldName and FieldName1 are placed straight into the SQL text as column names, so they
        /// must name columns of jobwork_master. Example: two other records with 30 and 10 received
        /// and 2 damaged return 42.
        /// </summary>
        public double Read_RcvdPcs_ColorWise(long  RefId, long Id, string FieldName,string FieldName1, ref double Pcs,ref double Damage)
        {
            try
            {
                double Rcvd = 0;
                cn = objCmp.ConnectForReader(0);
                // Leaving out IM_Id = Id keeps the record being edited out of the returned total,
                // since its own figures come from the second query.
                string Query = " select sum(" + FieldName + ") Rcvd,sum(" + FieldName1 + ") Damage from jobwork_master where IM_RefId  = " + RefId + " and IM_Id != " + Id + " ";
               MySqlCommand cmd = new MySqlCommand(Query, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {
                    // SUM over no matching rows yields NULL, which reads as DBNull and turns into
                    // an empty string, so the guard leaves the total at 0 instead of failing in
                    // Convert.
                    if (Reader["Rcvd"] != null && Reader["Rcvd"].ToString() != "")
                    {
                        Rcvd = Convert.ToDouble(Reader["Rcvd"].ToString());
                    }
                    if (Reader["Damage"] != null && Reader["Damage"].ToString() != "")
                    {
                        // The damage sum is added onto the received sum, so the return value is
                        // one combined figure rather than received pieces alone.
                        Rcvd = Rcvd + Convert.ToDouble(Reader["Damage"].ToString());
                    }
                }
                // The first reader is closed before the second query, since a MySQL connection
                // allows only one open data reader at a time.
                Reader.Close();




                // For Id 0 or less this query is skipped and Pcs and Damage keep whatever the
                // caller passed in; when the sums are NULL the guards below also leave them
                // unchanged.
                if (Id > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    Query = " select sum(" + FieldName + ") Rcvd,sum(" + FieldName1 + ") Damage from jobwork_master where IM_Id = " + Id + " ";
                    cmd = new MySqlCommand(Query, cn);
                    Reader = cmd.ExecuteReader();

                    while (Reader.Read())
                    {
                        if (Reader["Rcvd"] != null && Reader["Rcvd"].ToString() != "")
                        {
                            Pcs  = Convert.ToDouble(Reader["Rcvd"].ToString());
                        }
                        if (Reader["Damage"] != null && Reader["Damage"].ToString() != "")
                        {
                            Damage = Convert.ToDouble(Reader["Damage"].ToString());
                        }
                    }
                    Reader.Close();
                }
                return Rcvd;

            }
            catch (Exception Err)
            {
                // The caller only receives 0 here, and Pcs or Damage may already have been set
                // before the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }



        /// <summary>
        /// Returns the extra lines ('E' in IT_RMExtra1) of transaction document Id, each with its
        /// item name and the name of the group item reached through I.IM_GrpNo. The list is empty
        /// when nothing matches and null after an error.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Extra(long  Id,string NotInFlag)
        {
            MySqlDataReader Reader = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Query = "";
                List<JobworkTransaction> List = new List<JobworkTransaction>();
                Query += " select IT.*,I.IM_ItemName ItemName,G.IM_ItemId GrpId,G.IM_ITemName GrpName  ";
                Query += " from jobwork_transaction  IT ,items I,items G";
                Query += " where IT.IT_ItemId = I.IM_ItemId and G.IM_ItemId = I.IM_GrpNo  and IT.IT_RMExtra1 = 'E' ";
                Query += " and IT.IT_Id = " + Id + " ";
                // NotInFlag "T" keeps only lines marked 'T' in IT_RMExtra2; any other value, null
                // included, keeps the rest. Under SQL comparison rules a line whose IT_RMExtra2 is
                // NULL matches neither branch.
                if (NotInFlag =="T")
                {
                    Query = Query + " and IT.IT_RMExtra2 = '" + NotInFlag + "' ";
                }
                else
                {
                    Query += " and IT.IT_RMExtra2 != 'T' ";
                }
              
                Query += " order by IT.IT_SrNo  ";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {

                    JobworkTransaction Transaction = new JobworkTransaction();
                    // A NULL in any numeric column read here becomes an empty string that Convert
                    // rejects, so one such row sends the whole call to the catch block and null is
                    // returned.
                    Transaction.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    Transaction.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    Transaction.ItemName = Reader["ItemName"].ToString();
                    Transaction.SrNo__IT_SrNo = int.Parse(Reader["IT_SRNo"].ToString());
                    Transaction.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());
                    Transaction.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    Transaction.RMExtra2__IT_RMExtra2 = Reader["IT_RMExtra2"].ToString();
                    Transaction.RMExtra3__IT_RMExtra3 = Reader["IT_RMExtra3"].ToString();
                    Transaction.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    Transaction.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                    Transaction.GrpName = Reader["GrpName"].ToString();

                    List.Add(Transaction);
                }

                Reader.Close();
                return List;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (Reader != null) Reader.Close();
                return null;
            }
        }

        /// <summary>
        /// Loads stock_reference rows with SR_Id equal to Ids and SR_Type equal to SType, one
        /// Jobwork per row, joined to the worker account, the jobwork master with that id, and the
        /// items named by SR_ItemId and IM_HasteId. Ids is bound as a single parameter value, so it
        /// must hold one id, not a list.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew_Costing_Quavalia(string Ids, string SType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Jobwork> List = new List<Jobwork>();
                string Query = " ";
                // The master's IM_CommAmt and IM_CommPer are selected under the aliases Qty and
                // Rate and stored back into CommAmt and CommPer.
                Query += " select SR.*,IM.IM_HasteId,I.IM_ItemName RItemName,I1.IM_ItemName ItemName,AM.AM_AccName WorkerName ,IM.IM_CommAmt Qty ,IM.IM_CommPer Rate,IM.IM_BillAmt BillAmt  ";
                Query += " from stock_reference SR,items I,account_master AM,jobwork_master IM,Items I1 ";
                Query += " where SR.SR_Id =IM.IM_Id and SR.SR_ItemId = I.IM_ITemId and IM.IM_HasteId = I1.IM_ITemId and SR.SR_AccId = AM.AM_AccId  ";
                Query += " and SR_Id = @Ids and SR_Type = @SType; ";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Ids", Ids);
                // A null SType is sent as an empty string, which matches only rows whose SR_Type
                // is empty.
                cmd.Parameters.AddWithValue("@SType", SType ?? "");
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {

                    Jobwork obj = new Jobwork();
                   

                    obj.CustomerId__IM_CustId = Convert.ToInt32(Reader["SR_AccId"].ToString());
                    obj.CustName = Reader["WorkerName"].ToString();
                    obj.CommAmt__IM_CommAmt = Convert.ToDouble(Reader["Qty"].ToString());
                    obj.CommPer__IM_CommPer = Convert.ToDouble(Reader["Rate"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(Reader["BillAmt"].ToString());
                    obj.HasteName = Reader["ItemName"].ToString();

                    // The code relies on new Jobwork() already holding an Item object, because its
                    // fields are set without creating one.
                    obj.Item.ItemName = Reader["RItemName"].ToString();
                    obj.Item.ItemId__IT_ItemId = Convert.ToInt32(Reader["SR_ItemId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(Reader["IM_HasteId"].ToString());

                    obj.Item.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["SR_Mtrs"].ToString());
                    obj.Item.SrNo__IT_SrNo = Convert.ToInt32(Reader["SR_SRNo"].ToString());
                    // When SR_Rate is NULL the rate keeps the value the new Item starts with, and
                    // the subtotal below uses that value.
                    if (Reader["SR_Rate"] != null && Reader["SR_Rate"].ToString() != "")
                    {
                        obj.Item.Rate__IT_Rate = Convert.ToDouble(Reader["SR_Rate"].ToString());
                    }
                    // The subtotal is computed here rather than read from the table: 12.5 metres
                    // at rate 8 gives 100.
                    obj.Item.SubTotal__IT_SubTotal = obj.Item.Rate__IT_Rate * obj.Item.Mtrs__IT_Mtrs;
                    List.Add(obj);
                }
                Reader.Close();

                return List;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Loads one Jobwork per jobwork_transaction line whose IT_OrderId equals Ids and whose
        /// master's IM_OtherRef equals RefNo, ordered by IM_Prefix. The customer account AM
        /// supplies CustName and the sales account S supplies SalesAccName. Master fields repeat on
        /// every line of the same document.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew_Costing_Quavalia1(string Ids,string RefNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Jobwork> List = new List<Jobwork>();
                string Query = " select IM.*,IT.*,I.IM_ItemName ItemName,AM.AM_AccName WorkerName,S.AM_AccName SalesAccName ";
                Query += " from jobwork_master IM,jobwork_transaction IT ,Items I,account_master S,account_master AM ";
                Query += " where IM.IM_SalesAccId = S.AM_AccId and IM.IM_CustId = AM.AM_AccId and IM.IM_Id = IT.IT_Id and I.IM_ITemId = IT.IT_ItemId ";
                Query += " and IT.IT_ORderId  =@Ids and IM_OtherRef = @RefNo ";
                Query += "  order by IM_Prefix ; ";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Ids", Ids);
                cmd.Parameters.AddWithValue("@RefNo", RefNo ?? "");
                MySqlDataReader Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {

                    Jobwork obj = new Jobwork();
                    obj.CustomerId__IM_CustId = Convert.ToInt32(Reader["IM_CustId"].ToString());
                    obj.CustName = Reader["WorkerName"].ToString();
                    obj.SalesAccName = Reader["SalesAccName"].ToString();
                    obj.Item.ItemName = Reader["ItemName"].ToString();
                    obj.Item.ItemId__IT_ItemId  = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    obj.Id__IM_Id  = Convert.ToInt64 (Reader["IM_Id"].ToString());
                    obj.Prefix__IM_Prefix = Reader["IM_Prefix"].ToString();
                    // The piece count IT_PCs is stored in the item's Mtrs field.
                    obj.Item.Mtrs__IT_Mtrs  = Convert.ToDouble(Reader["IT_PCs"].ToString());
                    obj.Item.SrNo__IT_SrNo  = Convert.ToInt32(Reader["IT_srNo"].ToString());
                    if (Reader["IT_Rate"] != null && Reader["IT_Rate"].ToString() != "")
                    {
                        obj.Item.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    }
                    // Unlike the stock_reference reader above, the subtotal is taken from the
                    // stored IT_SubTotal and not recomputed from rate and quantity.
                    obj.Item.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                    List.Add(obj);
                }
                Reader.Close();

                return List;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Loads the jobwork lines of every order id in the comma-separated Ids with master,
        /// customer, sales account, raw material and haste names, and attaches the matching
        /// purchase stock reference when one exists. A null Ids or SType throws inside the try, so
        /// the call then returns null.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew_CostingBELSAREX(string Ids,string SType)
        {
            MySqlDataReader Reader = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> List = new List<Jobwork>();
                // Each id gets its own placeholder: "5, 7" yields "in (@Id0,@Id1)", bound to "5"
                // and "7" after Trim. An empty Ids still produces one placeholder, bound to an
                // empty string.
                string[] IdList = Ids.Split(',');
                string[] IdParams = new string[IdList.Length];
                for (int Index = 0; Index < IdList.Length; Index++)
                {
                    IdParams[Index] = "@Id" + Index;
                }
                string Query = "select * from  (";
                Query += " select IM.*,IT.* ,Rw.IM_ItemName RowMaterial,I.IM_ItemName ItemName,AM.AM_AccName CustName,S.AM_AccName SalesAccName ";
                Query += " from jobwork_master IM,jobwork_transaction IT, Items RW,Items I,account_master AM,account_master S ";
                Query += " where  IM.IM_Id =  IT.IT_Id and IT.IT_ITemId   = RW.IM_Itemid and IM.IM_HasteId = I.IM_ItemId ";
                Query += " and IM.IM_CustId = AM.AM_AccId and IM.IM_SalesAccId = S.AM_AccId ";
                Query += " and  IM_OrderId in (" + string.Join(",", IdParams) + ")  ";

                // An empty SType leaves out the IT_RMExtra1 filter, so lines of every kind come
                // back; the parameter is added below under the same test so placeholder and value
                // stay in step.
                if (SType.Length > 0)
                {
                    Query = Query + "  and IT.IT_RMExtra1 = @SType ";
                }

                Query += " order by IM_Id,IT.IT_SrNo ";
                // The left join keeps every line of A even when no stock_reference row of type 'P'
                // matches its IT_RefId, item and IT_RefSrNo, and the SR columns are then NULL. The
                // outer ORDER BY sets the final order by document and serial number.
                Query += " ) A  left join";
                Query += " (select * from stock_reference ) B ON A.IT_RefId = B.Sr_Id  ";
                Query += " and B.Sr_Type = 'P' and A.IT_ItemId = B.SR_ItemId and A.IT_RefSrNo = B.SR_SrNO ";
                Query += " order by A.IM_Id,A.IT_SrNo ";
                MySqlCommand cmd = new MySqlCommand(Query, cn);
                for (int Index = 0; Index < IdList.Length; Index++)
                {
                    cmd.Parameters.AddWithValue(IdParams[Index], IdList[Index].Trim());
                }
                if (SType.Length > 0)
                {
                    cmd.Parameters.AddWithValue("@SType", SType);
                }
                Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {

                    Jobwork Jobwork = new Jobwork();
                    Jobwork.Id__IM_Id = Convert.ToInt64(Reader["IM_Id"].ToString());
                    Jobwork.MacId__IM_MacId = Convert.ToInt32(Reader["IM_MacId"].ToString());
                    Jobwork.RecordId__IM_RecId = Convert.ToInt32(Reader["IM_RecId"].ToString());
                    Jobwork.UserId__IM_UserId = Convert.ToInt32(Reader["IM_UserId"].ToString());
                    Jobwork.Type__IM_Type = Reader["IM_Type"].ToString();
                    Jobwork.Prefix__IM_Prefix = Reader["IM_Prefix"].ToString();
                    Jobwork.Suffix__IM_Suffix = Reader["IM_Suffix"].ToString();
                    Jobwork.InvNo__IM_InvNo = Convert.ToInt32(Reader["IM_InvNo"].ToString());
                    Jobwork.Year__IM_Year = Reader["IM_Year"].ToString();

                    // A NULL IM_Date leaves Date at the value the new Jobwork starts with, and
                    // NULL charge amounts below are treated the same way.
                    if (Reader["IM_Date"] != null && Reader["IM_Date"].ToString() != "")
                    {
                        Jobwork.Date__IM_Date = Convert.ToDateTime(Reader["IM_Date"].ToString());
                    }

                    Jobwork.InvoiceNumber__IM_InvoiceNo = Reader["IM_InvoiceNo"].ToString();
                    Jobwork.CustomerId__IM_CustId = int.Parse(Reader["IM_CustId"].ToString());

                    Jobwork.CustName = Reader["CustName"].ToString();
                    Jobwork.SalesAccName = Reader["SalesAccName"].ToString();
                    Jobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(Reader["IM_SalesAccId"].ToString());
                    Jobwork.Remarks1__IM_Remarks1 = Reader["IM_Remarks1"].ToString();
                    Jobwork.RoundOff__IM_RndOff = Convert.ToDouble(Reader["IM_RndOff"].ToString());
                    Jobwork.BillAmt__IM_BillAmt = Convert.ToDouble(Reader["IM_BillAmt"].ToString());

                    if (Reader["IM_Chrg1Amt"] != null && Reader["IM_Chrg1Amt"].ToString() != "")
                    {
                        Jobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Reader["IM_Chrg1Amt"].ToString());
                    }
                    if (Reader["IM_Chrg5Amt"] != null && Reader["IM_Chrg5Amt"].ToString() != "")
                    {
                        Jobwork.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Reader["IM_Chrg5Amt"].ToString());
                    }

                    Jobwork.Item.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    Jobwork.Item.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    Jobwork.Item.RMName = Reader["RowMaterial"].ToString();
                    Jobwork.Item.SrNo__IT_SrNo = int.Parse(Reader["IT_SRNo"].ToString());
                    Jobwork.HasteName = Reader["ItemName"].ToString();
                    Jobwork.HasteId__IM_HasteId = int.Parse(Reader["IM_HasteId"].ToString());
                    Jobwork.Item.Cut__IT_Cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    Jobwork.Item.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());

                    // For SType "M" the rate comes from the matched purchase reference and falls
                    // back to the line's own IT_Rate when no reference matched; every other SType
                    // uses IT_Rate.
                    if (SType == "M")
                    {
                        if (Reader["SR_Rate"] != null && Reader["SR_Rate"].ToString() != "")
                        {
                            Jobwork.Item.Rate__IT_Rate = Convert.ToDouble(Reader["SR_Rate"].ToString());
                        }
                        else
                        {
                            Jobwork.Item.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                        }
                    }
                    else
                    {
                        Jobwork.Item.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    }

                    Jobwork.Item.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    // The subtotal is the stored IT_SubTotal, so it is not recomputed from the
                    // rate chosen above.
                    Jobwork.Item.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());

                    List.Add(Jobwork);
                }
                Reader.Close();
                return List;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader is closed here too, so a failure during row mapping does not leave it
                // open.
                if (Reader != null) Reader.Close();
                return null;
            }
        }

     }
}
