/*
 * Lists the bills in the reference table that still have an unpaid balance, so that an existing
 * payment voucher can be edited. It also checks whether a record is pointed to by other rows, and
 * copies agent ids from account_detail into 'IO' rows. The two union-based readers each return one
 * row per bill. The first branch of the union gives every qualifying bill a received amount of 0.
 * The second branch sums the allocations made by other vouchers, and the outer GROUP BY R_Id adds
 * the two together. Each row is mapped to a referenceM, its item detail is loaded through
 * referenceT.ReadAllNew, and AmountPending is set to R_Amt minus the received total. ToIdList
 * turns id lists into plain integers before they are spliced into SQL. On any exception the
 * readers return null and the validators return false, after showing and logging the message.
 */
using System;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_reference
{
    public partial class referenceM : LorraTor.AmiData
    {
        public List<referenceM> Read_Pending_references_EditAgencyPYMTSVT(string strSuppId, string strCustId, string strFlag, string strvchType, Int64 Vid, Int64 OrderId)
        {
            try
            {
                string strvchtype;
                strvchtype = "";
                // Any flag other than "I" or "P" leaves the list empty. The resulting "IN ()" is
                // not valid MySQL, so the command throws and the method returns null.
                if (strFlag == "I")
                    strvchtype = "'IS','IO'";
                else if (strFlag == "P")
                    strvchtype = "'P','PO'";

                // Int64.Parse throws on an empty or non-numeric part, so an empty supplier list
                // ends in the catch. The customer list is parsed only when it is not "" or "0",
                // because those two values mean no customer filter.
                strSuppId = ToIdList(strSuppId);
                if ((strCustId != "") && (strCustId != "0"))
                    strCustId = ToIdList(strCustId);

                // The connection is kept in the inherited field cn, which the command built below
                // runs on.
                cn = objCmp.ConnectForReader(1);
                List<referenceM> List_references = new List<referenceM>();

                string strsql;
                strsql = "";

                // The outer query sums RcvdAmt1 over both union branches per R_Id. For example, a
                // bill of 1000 with other vouchers allocating 300 and 200 gives 0 + 500, so
                // RcvdAmt is 500 and AmountPending is 500.
                strsql = strsql + "  select *,sum(RcvdAmt1) RcvdAmt from (  " + Environment.NewLine;
                // This first branch adds every qualifying bill with a received amount of 0, so
                // bills that nothing has been allocated against still appear in the result.
                strsql = strsql + "  select R.*,AM.AM_AccName AccName,AM1.AM_AccName Acc1Name,0 RcvdAmt1   " + Environment.NewLine;
                strsql = strsql + "  from reference R ,account_master AM,account_master AM1   " + Environment.NewLine;
                strsql = strsql + "  where   R.R_AccId = AM.AM_AccId and R.R_Acc2Id = AM1.AM_AccId " + Environment.NewLine;
                strsql = strsql + "  and  R.R_AccId in (" + strSuppId.ToString() + ")   " + Environment.NewLine;

                if ((strCustId != "") && (strCustId != "0"))
                {
                    strsql = strsql + "  and R.R_Acc2Id in (" + strCustId.ToString() + ") ";
                }
                if(OrderId > 0)
                {
                    strsql = strsql + " and R.R_OrderID = " + OrderId + "  ";
                }

                strsql = strsql + "  and R.R_Type IN (" + strvchtype + ")  and  " + Environment.NewLine;
                // AND binds tighter than OR. A bill therefore qualifies when both clear flags are
                // 'F', or when voucher Vid of type @vchType refers to it, so bills that this
                // voucher has already settled stay visible while it is edited.
                strsql = strsql + "  ( R.R_Clear='F' and R.R_ManualClear='F'  " + Environment.NewLine;
                strsql = strsql + "  " + Environment.NewLine;
                // The referenced id and the referenced type are matched through two separate
                // subqueries on the rows of voucher Vid.
                strsql = strsql + " or  (R.R_Id in (Select R_RefId from reference where  R_Id= " + Vid + " and R_Type=@vchType )" + Environment.NewLine;
                strsql = strsql + "  and R.R_Type in (Select R_RefType from reference where R_Id=" + Vid + " and R_Type=@vchType)) " + Environment.NewLine;

                strsql = strsql + "  ) " + Environment.NewLine;

                strsql = strsql + " union " + Environment.NewLine;

                // This second branch joins each bill to the allocation rows R1 whose R_RefId and
                // R_RefType point at it, and sums their R_amt per bill.
                strsql = strsql + "  select R.*,AM.AM_AccName AccName,AM1.AM_AccName Acc1Name,sum(R1.R_amt) RcvdAmt1   " + Environment.NewLine;
                strsql = strsql + "  from reference R ,account_master AM,account_master AM1  ,reference R1 " + Environment.NewLine;
                strsql = strsql + "  where   R.R_AccId = AM.AM_AccId and R.R_Acc2Id = AM1.AM_AccId " + Environment.NewLine;
                // Leaving out the rows of voucher Vid means the amount it had already applied
                // counts as unpaid again, so it can be re-allocated during the edit.
                strsql = strsql + "      and R.R_Id =  R1.R_RefId and R.R_Type = R1.R_RefType and  R1.R_Id != " + Vid + "  " + Environment.NewLine;
                strsql = strsql + "  and  R.R_AccId in (" + strSuppId.ToString() + ")    " + Environment.NewLine;

                if ((strCustId != "") && (strCustId != "0"))
                {
                    strsql = strsql + "  and R.R_Acc2Id in (" + strCustId.ToString() + ") ";
                }
                if (OrderId > 0)
                {
                    strsql = strsql + " and R.R_OrderID = " + OrderId + "  ";
                }
                strsql = strsql + "  and R.R_Type IN (" + strvchtype + ")  and  " + Environment.NewLine;
                strsql = strsql + "  ( R.R_Clear='F' and R.R_ManualClear='F'  " + Environment.NewLine;
                strsql = strsql + "  " + Environment.NewLine;
                strsql = strsql + " or  (R.R_Id in (Select R_RefId from reference where  R_Id= " + Vid + " and R_Type=@vchType )" + Environment.NewLine;
                strsql = strsql + "  and R.R_Type in (Select R_RefType from reference where R_Id=" + Vid + " and R_Type=@vchType)) " + Environment.NewLine;

                strsql = strsql + "  ) " + Environment.NewLine;
                // Grouping on the referenced id and type gives one summed row per bill. The outer
                // query then merges that row with the zero row from the first branch.
                strsql = strsql + "     group by R1.R_RefId,R1.R_RefType  " + Environment.NewLine;

                strsql += "  ) A  group by R_Id order by A.R_Date,A.R_No";

                MySqlCommand cmdreference;
                MySqlDataReader drreference;
                referenceT objreferenceT;
                objreferenceT = new referenceT(objCmp,oGlobal);


                cmdreference = new MySqlCommand(strsql, cn);
                // @vchType is the only bound parameter. It is used by all four subqueries, and the
                // ids are spliced in as text.
                cmdreference.Parameters.AddWithValue("@vchType", strvchType);
                drreference = cmdreference.ExecuteReader();

                

                while (drreference.Read())
                {
                    referenceM obj;
                    obj = new referenceM(objCmp,oGlobal);

                    // DBNull.ToString() gives "", which int.Parse and Convert.ToInt64 reject. A
                    // NULL in any of these columns therefore aborts the whole read and returns
                    // null.
                    obj.Id__R_Id = Convert.ToInt64(drreference["R_Id"].ToString());
                    obj.MacId__R_MacId = int.Parse(drreference["R_MacId"].ToString());
                    obj.RecId__R_RecId = int.Parse(drreference["R_RecId"].ToString());
                    obj.UserId__R_UserId = int.Parse(drreference["R_UserId"].ToString());
                    obj.Type__R_Type = drreference["R_Type"].ToString();
                    obj.RefId__R_RefId = Convert.ToInt64(drreference["R_RefId"].ToString());
                    obj.RefType__R_RefType = drreference["R_RefType"].ToString();
                    obj.No__R_No = drreference["R_No"].ToString();
                    // The indexer returns DBNull rather than null, so it is the empty-string test
                    // that skips a NULL date and leaves Date__R_Date unchanged.
                    if (drreference["R_Date"] != null)
                        if (drreference["R_Date"].ToString() != "")
                            obj.Date__R_Date = Convert.ToDateTime(drreference["R_Date"].ToString());
                    
                    obj.AccId__R_AccId = Convert.ToInt32(drreference["R_AccId"].ToString());
                    obj.Acc2Id__R_Acc2Id = Convert.ToInt32(drreference["R_Acc2Id"].ToString());
                    obj.Amount__R_Amt = Convert.ToDouble(drreference["R_Amt"].ToString());
                    // Convert.ToChar(string) accepts exactly one character, so an empty or longer
                    // R_Sign throws.
                    obj.Sign__R_Sign = Convert.ToChar(drreference["R_Sign"].ToString());
                    obj.Clear__R_Clear = drreference["R_Clear"].ToString();
                    obj.ManualClear__R_ManualClear = drreference["R_ManualClear"].ToString();

                    if (drreference["AccName"] != null)
                        if (drreference["AccName"].ToString() != "")
                            obj.AccName = drreference["AccName"].ToString();

                    if (drreference["Acc1Name"] != null)
                        if (drreference["Acc1Name"].ToString() != "")
                            obj.Acc1Name = drreference["Acc1Name"].ToString();

                    // RcvdAmt always includes the 0 from the first branch, because every bill that
                    // the second branch sums also passes the first branch's filters.
                    if (drreference["RcvdAmt"] != null)
                        if (drreference["RcvdAmt"].ToString() != "")
                            obj.TotalAmountRcvd = Convert.ToDouble(drreference["RcvdAmt"].ToString());


                    // Item detail is loaded for each row read, including rows that are dropped
                    // next because nothing is left to pay.
                    obj.ItemDetail = objreferenceT.ReadAllNew(Vid, obj.Id__R_Id, obj.Amount__R_Amt, obj.Type__R_Type, "");

                    // A bill of 1000 with 1000 received gives 0 and is dropped, and an overpaid
                    // bill with a negative balance is dropped as well.
                    obj.AmountPending = obj.Amount__R_Amt - obj.TotalAmountRcvd;
                    if (obj.AmountPending > 0)
                        List_references.Add(obj);

                }

                drreference.Close();

                return List_references;
            }
            catch (Exception ex)
            {
                // The message names the class and the method. It is shown in a box and written to
                // the exception log, and the null return tells callers that the read failed.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same pending-bill query as the BRIBERIO variant, but the bill types are fixed to
        /// 'IC','IS','IO' and the edited voucher is matched as type 'PYMT'. This overload applies
        /// no order filter.
        /// </summary>
        public List<referenceM> Read_Pending_references_EditAgencyPYMTVMA(string Id, string strFlag, Int64 Vid, Int64 OrderId, string CustId)
        {
            try
            {
                string strvchtype = "";

                // The type list is fixed, so strFlag has no effect on this query.
                strvchtype = "'IC','IS','IO'";

                // The id lists are parsed as in the other reader. A CustId of "" or "0" means no
                // customer filter, and a non-numeric part throws into the catch.
                Id = ToIdList(Id);
                if ((CustId != "") && (CustId != "0"))
                    CustId = ToIdList(CustId);

                cn = objCmp.ConnectForReader(1);
                List<referenceM> List_references = new List<referenceM>();

                string strsql;
                strsql = "";

                strsql = strsql + "  select *,sum(RcvdAmt1) RcvdAmt from (  " + Environment.NewLine;
                strsql = strsql + "  select R.*,AM.AM_AccName AccName,AM1.AM_AccName Acc1Name,0 RcvdAmt1   " + Environment.NewLine;
                strsql = strsql + "  from reference R ,account_master AM,account_master AM1   " + Environment.NewLine;
                strsql = strsql + "  where   R.R_AccId = AM.AM_AccId and R.R_Acc2Id = AM1.AM_AccId " + Environment.NewLine;
                strsql = strsql + "  and  R.R_AccId in (" + Id.ToString() + ")   " + Environment.NewLine;

                if ((CustId != "") && (CustId != "0"))
                {
                    strsql = strsql + "  and R.R_Acc2Id in (" + CustId.ToString() + ") ";
                }

                strsql = strsql + "  and R.R_Type IN (" + strvchtype + ")  and  " + Environment.NewLine;
                strsql = strsql + "  ( R.R_Clear='F' and R.R_ManualClear='F'  " + Environment.NewLine;
                strsql = strsql + "  " + Environment.NewLine;
                // The edited voucher's rows are found through the literal type 'PYMT' in place of
                // a bound parameter.
                strsql = strsql + " or  (R.R_Id in (Select R_RefId from reference where  R_Id= " + Vid + " and R_Type='PYMT' )" + Environment.NewLine;
                strsql = strsql + "  and R.R_Type in (Select R_RefType from reference where R_Id=" + Vid + " and R_Type='PYMT')) " + Environment.NewLine;

                strsql = strsql + "  ) " + Environment.NewLine;

                strsql = strsql + " union " + Environment.NewLine;

                strsql = strsql + "  select R.*,AM.AM_AccName AccName,AM1.AM_AccName Acc1Name,sum(R1.R_amt) RcvdAmt1   " + Environment.NewLine;
                strsql = strsql + "  from reference R ,account_master AM,account_master AM1  ,reference R1 " + Environment.NewLine;
                strsql = strsql + "  where   R.R_AccId = AM.AM_AccId and R.R_Acc2Id = AM1.AM_AccId " + Environment.NewLine;
                // Leaves the edited voucher's own allocations out of the received sum, as in the
                // BRIBERIO variant.
                strsql = strsql + "      and R.R_Id =  R1.R_RefId and R.R_Type = R1.R_RefType and  R1.R_Id != " + Vid + "  " + Environment.NewLine;
                strsql = strsql + "  and  R.R_AccId in (" + Id.ToString() + ")    " + Environment.NewLine;

                if ((CustId != "") && (CustId != "0"))
                {
                    strsql = strsql + "  and R.R_Acc2Id in (" + CustId.ToString() + ") ";
                }

                strsql = strsql + "  and R.R_Type IN (" + strvchtype + ")  and  " + Environment.NewLine;
                strsql = strsql + "  ( R.R_Clear='F' and R.R_ManualClear='F'  " + Environment.NewLine;
                strsql = strsql + "  " + Environment.NewLine;
                strsql = strsql + " or  (R.R_Id in (Select R_RefId from reference where  R_Id= " + Vid + " and R_Type='PYMT' )" + Environment.NewLine;
                strsql = strsql + "  and R.R_Type in (Select R_RefType from reference where R_Id=" + Vid + " and R_Type='PYMT')) " + Environment.NewLine;

                strsql = strsql + "  ) " + Environment.NewLine;
                strsql = strsql + "     group by R1.R_RefId,R1.R_RefType  " + Environment.NewLine;

                strsql += "  ) A  group by R_Id order by A.R_Date,A.R_No";

                MySqlCommand cmdreference;
                MySqlDataReader drreference;
                referenceT objreferenceT;
                objreferenceT = new referenceT(objCmp,oGlobal);


                cmdreference = new MySqlCommand(strsql, cn);
                // No parameters are added, because every value in this query is either spliced in
                // or a literal.
                drreference = cmdreference.ExecuteReader();


                while (drreference.Read())
                {
                    referenceM obj;
                    obj = new referenceM(objCmp,oGlobal);


                    obj.Id__R_Id = Convert.ToInt64(drreference["R_Id"].ToString());
                    obj.MacId__R_MacId = int.Parse(drreference["R_MacId"].ToString());
                    obj.RecId__R_RecId = int.Parse(drreference["R_RecId"].ToString());
                    obj.UserId__R_UserId = int.Parse(drreference["R_UserId"].ToString());
                    obj.Type__R_Type = drreference["R_Type"].ToString();
                    obj.RefId__R_RefId = Convert.ToInt64(drreference["R_RefId"].ToString());
                    obj.RefType__R_RefType = drreference["R_RefType"].ToString();
                    obj.No__R_No = drreference["R_No"].ToString();
                    if (drreference["R_Date"] != null)
                        if (drreference["R_Date"].ToString() != "")
                            obj.Date__R_Date = Convert.ToDateTime(drreference["R_Date"].ToString());

                    obj.AccId__R_AccId = Convert.ToInt32(drreference["R_AccId"].ToString());
                    obj.Acc2Id__R_Acc2Id = Convert.ToInt32(drreference["R_Acc2Id"].ToString());
                    obj.Amount__R_Amt = Convert.ToDouble(drreference["R_Amt"].ToString());
                    obj.Sign__R_Sign = Convert.ToChar(drreference["R_Sign"].ToString());
                    // This reader also copies R_Remarks. DBNull gives an empty string here rather
                    // than an exception.
                    obj.Remarks__R_Remarks = drreference["R_Remarks"].ToString();
                    
                    obj.Clear__R_Clear = drreference["R_Clear"].ToString();
                    obj.ManualClear__R_ManualClear = drreference["R_ManualClear"].ToString();

                    if (drreference["AccName"] != null)
                        if (drreference["AccName"].ToString() != "")
                            obj.AccName = drreference["AccName"].ToString();

                    if (drreference["Acc1Name"] != null)
                        if (drreference["Acc1Name"].ToString() != "")
                            obj.Acc1Name = drreference["Acc1Name"].ToString();

                    // As in the first reader, this sum always has at least the 0 row, so
                    // TotalAmountRcvd is always set.
                    if (drreference["RcvdAmt"] != null)
                        if (drreference["RcvdAmt"].ToString() != "")
                            obj.TotalAmountRcvd = Convert.ToDouble(drreference["RcvdAmt"].ToString());

                    obj.ItemDetail = objreferenceT.ReadAllNew(Vid, obj.Id__R_Id, obj.Amount__R_Amt, obj.Type__R_Type, "");

                    obj.AmountPending = obj.Amount__R_Amt - obj.TotalAmountRcvd;
                    // Only bills with a positive balance are kept, so settled and overpaid bills
                    // are left out of the list.
                    if (obj.AmountPending > 0)
                        List_references.Add(obj);

                }

                drreference.Close();

                return List_references;
            }
            catch (Exception ex)
            {
                // Failures are shown, logged and returned as null, so callers must check the
                // result before using it.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Lists the open bills of the accounts in Id that belong to exactly order OrderId, with no
        /// union and no customer filter. The received amount of each row is computed separately
        /// through GetAmtRcvd_Edit.
        /// </summary>
        public List<referenceM> Read_Pending_references_EditAgencyPYMTSVTAdvPymt(string Id, string strFlag, Int64 Vid, Int64 OrderId)
        {
            try
            {
                string strvchtype;
                strvchtype = "";
                // "OA" chooses the type 'OA', alongside the "I" and "P" sets. Any other flag
                // leaves the IN list empty, and the query throws into the catch.
                if (strFlag == "I")
                    strvchtype = "'IS','IO'";
                else if(strFlag == "P")
                    strvchtype = "'P','PO'";
                else if (strFlag == "OA")
                {
                    strvchtype = "'OA'";
                }

                Id = ToIdList(Id);

                cn = objCmp.ConnectForReader(0);
                List<referenceM> List_references = new List<referenceM>();

                string strsql;
                strsql = "";
                strsql = strsql + "select R.*,AM.AM_AccName AccName,AM1.AM_AccName Acc2Name  ";
                strsql = strsql + " from reference R,account_master AM,account_master AM1  ";
                strsql = strsql + " where R.R_AccId = AM.AM_AccId and R.R_Acc2Id = AM1.AM_AccId ";
                // R_OrderID is always compared, even when OrderId is 0, so only rows stored with
                // that exact order id match.
                strsql = strsql + " and (R_AccId in (" + Id.ToString() + ") and R_Type IN (" + strvchtype + ") and R_OrderID = " + OrderId + " and R_Clear='F' and R_ManualClear='F')";
                strsql = strsql + " order by R_Date,R_No";

                MySqlCommand cmdreference;
                MySqlDataReader drreference;
                referenceT objreferenceT;
                objreferenceT = new referenceT(objCmp,oGlobal);


                cmdreference = new MySqlCommand(strsql, cn);
                drreference = cmdreference.ExecuteReader();



                while (drreference.Read())
                {
                    referenceM obj;
                    obj = new referenceM(objCmp,oGlobal);

                    obj.Id__R_Id = Convert.ToInt64(drreference["R_Id"].ToString());
                    obj.MacId__R_MacId = int.Parse(drreference["R_MacId"].ToString());
                    obj.RecId__R_RecId = int.Parse(drreference["R_RecId"].ToString());
                    obj.UserId__R_UserId = int.Parse(drreference["R_UserId"].ToString());
                    obj.Type__R_Type = drreference["R_Type"].ToString();
                    obj.RefId__R_RefId = Convert.ToInt64(drreference["R_RefId"].ToString());
                    obj.RefType__R_RefType = drreference["R_RefType"].ToString();
                    obj.No__R_No = drreference["R_No"].ToString();
                    if (drreference["R_Date"] != null)
                        if (drreference["R_Date"].ToString() != "")
                            obj.Date__R_Date = Convert.ToDateTime(drreference["R_Date"].ToString());
                    obj.AccId__R_AccId = Convert.ToInt32(drreference["R_AccId"].ToString());
                    obj.Acc2Id__R_Acc2Id = Convert.ToInt32(drreference["R_Acc2Id"].ToString());
                    obj.Amount__R_Amt = Convert.ToDouble(drreference["R_Amt"].ToString());
                    obj.Sign__R_Sign = Convert.ToChar(drreference["R_Sign"].ToString());
                    obj.Clear__R_Clear = drreference["R_Clear"].ToString();
                    obj.ManualClear__R_ManualClear = drreference["R_ManualClear"].ToString();
                    obj.AccName = drreference["AccName"].ToString();
                    // The second account name is read from the alias Acc2Name but stored in
                    // Acc1Name, the property the other readers fill.
                    obj.Acc1Name = drreference["Acc2Name"].ToString();
                    
                    // One call is made per row, and Vid is passed in. No grouped sum is computed
                    // in SQL here.
                    obj.TotalAmountRcvd = obj.GetAmtRcvd_Edit(obj.Id__R_Id, obj.Type__R_Type, Vid,"",0);

                    obj.ItemDetail = objreferenceT.ReadAllNew(Vid, obj.Id__R_Id, obj.Amount__R_Amt, obj.Type__R_Type, "");

                    obj.AmountPending = obj.Amount__R_Amt - obj.TotalAmountRcvd;
                    // Every row is added, including those whose AmountPending is zero or negative.
                    List_references.Add(obj);

                }

                drreference.Close();

                return List_references;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns true when at least one reference row points to Id through R_RefId with an
        /// R_RefType in Flag. The catch also returns false, so a failure looks the same as having
        /// no referencing rows.
        /// </summary>
        public bool Validate_Delete(Int64 Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strsql;
                MySqlCommand cmdreference = new MySqlCommand();
                cmdreference.Connection = cn;
                // Flag is split into numbered parameters, for example "IS','IO" becomes
                // @RefType0,@RefType1. Id is a long, so it is spliced in as digits.
                strsql = "select count(*) from reference where R_RefType in (" + AddTextListParameters(cmdreference, "@RefType", Flag) + ") and R_RefId = " + Id + " ";
                cmdreference.CommandText = strsql;
                // ExecuteScalar on count(*) always yields a row, so the parse only fails if the
                // query itself does.
                Int32 cntrecord = int.Parse(cmdreference.ExecuteScalar().ToString());

                if (cntrecord == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Runs the same count query as Validate_Delete and gives the same result, true when any
        /// row refers to Id with a type from Flag.
        /// </summary>
        public bool Validate_EditRecord(Int64 Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string strsql;
                MySqlCommand cmdreference = new MySqlCommand();
                cmdreference.Connection = cn;
                // The types are bound as parameters, as in Validate_Delete, and the numeric Id is
                // spliced in.
                strsql= "select count(*) from reference where R_RefType in (" + AddTextListParameters(cmdreference, "@RefType", Flag) + ") and R_RefId = " + Id + " ";
                cmdreference.CommandText = strsql;
                Int32 cntrecord = int.Parse(cmdreference.ExecuteScalar().ToString());
                
                if (cntrecord == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }



        /// <summary>
        /// Sets R_AgentId on every 'IO' reference row to the AD_AgentId1 of its account, then
        /// reports how many rows were updated.
        /// </summary>
        public void TransferAgentId_reference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int32 i;
                i = 0;

                string strsql;
                strsql = "select * from reference where R_Type = 'IO'";
                MySqlCommand cmdreference = new MySqlCommand(strsql, cn);
                MySqlDataReader drreference;
                drreference = cmdreference.ExecuteReader();

                // The id pairs are buffered and the reader is closed before any update, because
                // the per-row commands run on the same cn and a MySQL connection allows only one
                // open reader.
                List<Int64[]> rows = new List<Int64[]>();
                while (drreference.Read())
                    rows.Add(new Int64[] { Convert.ToInt64(drreference["R_Id"].ToString()), Convert.ToInt64(drreference["R_AccId"].ToString()) });
                drreference.Close();

                foreach (Int64[] row in rows)
                {
                    Int64 AgentId, barikeyid, AccId;

                    barikeyid = row[0];
                    AccId = row[1];

                    strsql = " select * from  account_detail where AD_AccId = " + AccId;

                    MySqlCommand cmdacc = new MySqlCommand(strsql, cn);
                    MySqlDataReader dracc;
                    dracc = cmdacc.ExecuteReader();

                    // Only the first account_detail row is used. If the account has none, Read
                    // returns false and the indexer throws, which stops the loop and leaves the
                    // earlier updates in place.
                    dracc.Read();

                    AgentId = Convert.ToInt64(dracc["AD_AgentId1"].ToString());

                    dracc.Close();

                    // The update matches on R_Id, type 'IO' and account together, all taken from
                    // the buffered row.
                    strsql = "update reference set R_AgentId= " + AgentId + "  where R_Id = " + barikeyid + " and R_Type ='IO' and R_AccId = " + AccId;
                    cmdreference = new MySqlCommand(strsql, cn);
                    cmdreference.ExecuteNonQuery();

                    i = i + 1;
                }
                drreference.Close();



                // The count shown is the number of update commands run, not the number of rows the
                // database changed.
                MessageBox.Show("Update AgentId In reference: " + i);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Normalizes a comma-separated id list, so that " 12, 7" becomes "12,7". Any empty or
        /// non-numeric part throws, so only integers reach the SQL text.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = Int64.Parse(parts[i].Trim()).ToString();
            return string.Join(",", parts);
        }

        private static string AddTextListParameters(MySqlCommand cmd, string name, string values)
        {
            string[] parts = (values ?? "").Split(new string[] { "','" }, StringSplitOptions.None);
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Appending the index gives each part its own parameter name within the command.
                names[i] = name + i;
                cmd.Parameters.AddWithValue(names[i], parts[i]);
            }
            return string.Join(",", names);
        }

    }


}
