/*
 * Reads outstanding agency references, invoice commission rows and on-account payment totals from
 * MySQL for given customer and supplier accounts, returning them as referenceM lists, a DataTable
 * or a single total. Most queries turn comma-separated id strings into numbered parameters through
 * AddIdListParameters and splice the returned placeholder list into an IN clause. Each method
 * first opens a reader connection with objCmp.ConnectForReader(0) into the shared field cn, then
 * builds its SQL, executes it and closes the reader. On any exception a method builds LogMessage,
 * shows it in a message box, writes it to the exception log and returns null, or 0 for the total.
 */
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.Versioning;
using System.Windows.Forms;

namespace ABM6_reference
{
    public partial class referenceM : AmiData
    {
        private string AddIdListParameters(List<MySqlParameter> parameters, string prefix, string ids)
        {
            List<string> names = new List<string>();
            // A null input is treated as "", and splitting "" still yields one empty item, so the
            // result always has at least one placeholder, here bound to an empty string.
            string[] items = (ids ?? "").Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string name = "@" + prefix + i.ToString();
                names.Add(name);
                // Trimming lets callers pass ids with spaces after the commas; each value is bound
                // as a string, not converted to a number.
                parameters.Add(new MySqlParameter(name, items[i].Trim()));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Returns uncleared references (R_Clear and R_ManualClear both 'F') of types IC, IS or IO
        /// for the given comma-separated account ids, each joined to its second account's name and
        /// its invoice_master commission percent, ordered by date then number.
        /// </summary>
        public List<referenceM> Read_Pending_Agencyreferences(string CustId, string SuppId, string strFlag)
        {
            try
            {
                var sType = "'IC','IS','IO'";
                // This is true when strFlag is "I" or "P", and false for anything else. sType
                // holds the invoice types for every flag.
                var multipleBill = strFlag == "I" ? strFlag == "I" : strFlag == "P";
                if (multipleBill == true)
                    sType = "'IC','IS','IO'";
                else
                {
                    if (strFlag == "P")
                        sType = "'IC','IS','IO'";
                }

                // The connection is kept in the shared field cn, and the command below runs on it.
                cn = objCmp.ConnectForReader(0);
                string sSql = "";
                List<referenceM> referenceList = new List<referenceM>();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // Both id lists are turned into parameters before a query is chosen, so the
                // command always carries the cust and supp parameters, whichever placeholders the
                // chosen SQL uses.
                string custIds = AddIdListParameters(parameters, "cust", CustId);
                string suppIds = AddIdListParameters(parameters, "supp", SuppId);
                // With flag "I" the customer ids are matched on R_AccId and the supplier ids, when
                // given, on R_Acc2Id.
                if (strFlag == "I")
                {               
                    if (SuppId != "")
                        sSql = "select RM.*, AM.AM_AccName,IM.IM_CommPer from reference RM, account_master AM , invoice_master IM "
                                + "  where RM.R_Acc2Id = AM.AM_AccId and RM.R_Id = IM.IM_Id and RM.R_AccId in  (" + custIds + " ) and RM.R_Acc2Id in (" + suppIds + ") and RM.R_Type IN (" + sType + ") and RM.R_Clear='F' and RM.R_ManualClear='F' order by RM.R_Date,RM.R_No";
                    else
                        sSql = "select RM.*, AM.AM_AccName,IM.IM_CommPer from reference RM, account_master AM , invoice_master IM "
                                + "  where RM.R_Acc2Id = AM.AM_AccId and RM.R_Id = IM.IM_Id and RM.R_AccId  in (" + custIds + ") and RM.R_Type IN (" + sType + ") and RM.R_Clear='F' and RM.R_ManualClear='F' order by RM.R_Date,RM.R_No";
                }
                else
                {
                    // For any other flag the roles swap: supplier ids are matched on R_AccId and
                    // customer ids, when given, on R_Acc2Id.
                    if (CustId != "")
                        sSql = "select RM.*, AM.AM_AccName,IM.IM_CommPer from reference RM, account_master AM , invoice_master IM "
                                + "  where RM.R_Acc2Id = AM.AM_AccId and RM.R_Id = IM.IM_Id and RM.R_AccId  in (" + suppIds + ") and RM.R_Acc2Id in  (" + custIds + ") and RM.R_Type IN (" + sType + ") and RM.R_Clear='F' and RM.R_ManualClear='F' order by RM.R_Date,RM.R_No";
                    else
                        sSql = "select RM.*, AM.AM_AccName,IM.IM_CommPer from reference RM, account_master AM , invoice_master IM "
                                + "  where RM.R_Acc2Id = AM.AM_AccId and RM.R_Id = IM.IM_Id and RM.R_AccId  in (" + suppIds + ") and RM.R_Type IN (" + sType + ") and RM.R_Clear='F' and RM.R_ManualClear='F' order by RM.R_Date,RM.R_No";
                }
                MySqlCommand cm = new MySqlCommand(sSql, cn);
                cm.Parameters.AddRange(parameters.ToArray());
                MySqlDataReader dr;
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    referenceM referenceM = new referenceM(objCmp, oGlobal);
                    // Columns are converted from their text form; a NULL column reads as DBNull,
                    // whose text is empty, so Parse or Convert throws and the catch block returns
                    // null for the whole list.
                    referenceM.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    referenceM.MacId__R_MacId = Int32.Parse(dr["R_MacId"].ToString());
                    referenceM.RecId__R_RecId = Int32.Parse(dr["R_RecId"].ToString());
                    referenceM.UserId__R_UserId = Int32.Parse(dr["R_UserId"].ToString());
                    referenceM.Type__R_Type = dr["R_Type"].ToString();
                    referenceM.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    referenceM.RefType__R_RefType = dr["R_RefType"].ToString();
                    referenceM.No__R_No = dr["R_No"].ToString();
                    // Because a NULL column gives empty text, this empty-text test is what leaves
                    // Date unset for a NULL R_Date.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        referenceM.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    referenceM.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    referenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    referenceM.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    // Convert.ToChar on a string needs exactly one character, so R_Sign must hold
                    // a single character.
                    referenceM.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    referenceM.Clear__R_Clear = dr["R_Clear"].ToString();
                    referenceM.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    referenceM.AccName = dr["AM_AccName"].ToString();
                    if (dr["IM_CommPer"] != null && dr["IM_CommPer"].ToString() != "")
                    {
                        referenceM.CommPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
                    }
                    // Each row makes a further GetAmtRcvd call, with its id and its type wrapped
                    // in single quotes, for example 'IC'.
                    referenceM.TotalAmountRcvd = referenceM.GetAmtRcvd(referenceM.Id__R_Id, "'" + referenceM.Type__R_Type + "'");
                    // For example an amount of 1000 with 400 received leaves 600 pending.
                    referenceM.AmountPending = referenceM.Amount__R_Amt - referenceM.TotalAmountRcvd;
                    // CommAmt stays 0 unless flag "P" lets GetCommAmtRcvd fill it through the ref
                    // argument; for other flags CommRcvdAmt is not assigned here.
                    double CommAmt = 0;
                    if (strFlag == "P")
                    { 
                        referenceM.CommRcvdAmt = referenceM.GetCommAmtRcvd(referenceM.Id__R_Id, ref CommAmt);
                    }
                    referenceM.CommAmt = CommAmt;
                    // Rows are not filtered by AmountPending, so references with nothing left
                    // pending are still returned.
                    referenceList.Add(referenceM);
                }
                dr.Close();

                return referenceList;
            }
            catch (Exception ex)
            {
                // The caller gets null rather than an empty list on error and must check for it.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns invoice_master rows for commission tracking, filtered by supplier, optionally by
        /// customer, and, when ImId is positive, by the invoice they refer to.
        /// </summary>
        public List<referenceM> Read_Pending_CommFrom_invoice_master(Int64 CustId, Int64 SuppId,string SFlag,string CFlag,Int64 ImId)
        {
            try
            {
                var Values = "";
                // A positive ImId also includes rows whose IM_CommFlag is 'T', not only the 'F'
                // rows.
                if (ImId > 0)
                {
                    Values = "('F','T')";
                }
                else
                {
                    Values = "('F')";
                }
                cn = objCmp.ConnectForReader(0);
                string sSql = "";
                List<referenceM> referenceList = new List<referenceM>();
                // The account table is joined twice: AM1 on the counter party (aliased CustName)
                // and AM2 on IM_CustId (aliased AM_AccName).
                sSql = " Select  IM.*,AM1.AM_AccName CustName,AM2.AM_AccName AM_AccName from invoice_master IM ,account_master AM1 ,account_master Am2 "
                            + "where  AM1.Am_AccId =  IM.IM_CPartyId and AM2.Am_AccId =  IM.IM_CustId "
                            + " and  IM.IM_CommFlag in " + Values + "  ";
                // SFlag "Y" filters on IM_SpartyId, and any other value on IM_SuppId.
                if (SFlag == "Y")
                {
                    // The id is spliced into the text as a number; this filter is always applied,
                    // so a SuppId of 0 matches only rows holding 0.
                    sSql = sSql + " and  IM.IM_SpartyId= " + SuppId + "  ";
                }
                else
                {
                    sSql = sSql + " and  IM.IM_SuppId= " + SuppId + " ";
                }
                // A CustId of 0 or less adds no customer filter; CFlag "Y" then picks IM_CpartyId
                // over IM_CustId.
                if (CustId > 0)
                {
                    if (CFlag == "Y")

                    {
                        sSql = sSql + " and  IM.IM_CpartyId= " + CustId + "   ";
                    }
                    else
                    {
                        sSql = sSql + " and  IM.IM_CustId= " + CustId + " ";
                    }
                }
                if (ImId > 0)
                {
                    // With a positive ImId, only rows whose IM_RefId equals it are kept, excluding
                    // any whose IM_VId equals it.
                    sSql = sSql + " and IM.IM_VId not in (" + ImId + ") and  IM.IM_RefId =" + ImId + " ";
                }

                MySqlCommand cm = new MySqlCommand(sSql, cn);
                MySqlDataReader dr;
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    referenceM referenceM = new referenceM(objCmp, oGlobal);
                    referenceM.Id__R_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    referenceM.MacId__R_MacId = Int32.Parse(dr["IM_MacId"].ToString());
                    referenceM.RecId__R_RecId = Int32.Parse(dr["IM_RecId"].ToString());
                    referenceM.No__R_No = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        referenceM.Date__R_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // The customer id goes to AccId and the IM_SPartyId value to Acc2Id, whichever
                    // columns the filters above used.
                    referenceM.AccId__R_AccId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    referenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    referenceM.Amount__R_Amt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // AM_AccName here is the name of the IM_CustId account from AM2; the CustName
                    // column is not read.
                    referenceM.AccName = dr["AM_AccName"].ToString();
                    if (dr["IM_CommPer"] != null && dr["IM_CommPer"].ToString() != "")
                    {
                        referenceM.CommPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
                    }
                    if (dr["IM_CommRcvd"] != null && dr["IM_CommRcvd"].ToString() != "")
                    {
                        referenceM.CommRcvdAmt = Convert.ToDouble(dr["IM_CommRcvd"].ToString());
                    }
                    if (dr["IM_CommDue"] != null && dr["IM_CommDue"].ToString() != "")
                    {
                        referenceM.CommAmt = Convert.ToDouble(dr["IM_CommDue"].ToString());
                    }
                    if (dr["IM_CommFlag"] != null && dr["IM_CommFlag"].ToString() != "")
                    {
                        // Only the single character of IM_CommFlag is kept; a longer value makes
                        // Convert.ToChar throw and the method return null.
                        referenceM.CommClearFlag = Convert.ToChar(dr["IM_CommFlag"].ToString());
                    }
                    referenceList.Add(referenceM);
                }
                dr.Close();

                return referenceList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns uncleared IC, IS and IO references for the supplier ids on R_AccId, optionally
        /// the customer ids on R_Acc2Id, with the amount already received computed in SQL and only
        /// references still having a positive pending amount.
        /// </summary>
        public List<referenceM> Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(string CustId, string SuppId)
        {
            try
            {
                var sType = "";
                sType = "'IC','IS','IO'";
                cn = objCmp.ConnectForReader(0);
                List<referenceM> referenceList = new List<referenceM>();
                string sSql = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // Both id lists become parameters here, even when the customer filter below is
                // skipped.
                string suppIds = AddIdListParameters(parameters, "supp", SuppId);
                string custIds = AddIdListParameters(parameters, "cust", CustId);

                // The inner union lists each reference once with 0 received and once more with the
                // sum of the reference rows pointing back to it; the outer query groups by R_Id
                // and adds them, so a 1000 reference with receipts of 300 and 200 yields RcvdAmt
                // 500.
                sSql = sSql + " select *,sum(RcvdAmt1) RcvdAmt from ( " + Environment.NewLine;
                sSql = sSql + " select RM.*, AM.AM_AccName Acc1Name ,AM1.AM_AccName AccName ,0 RcvdAmt1 " + Environment.NewLine;
                sSql = sSql + " from reference RM, account_master AM ,account_master AM1  " + Environment.NewLine;
                sSql = sSql + " where RM.R_Acc2Id = AM.AM_AccId and RM.R_AccId = AM1.AM_AccID and RM.R_AccId in (" + suppIds + ")  " + Environment.NewLine;
                // A CustId of "" or "0" leaves out the customer filter, so all second accounts of
                // the supplier are included.
                if (CustId != "" && CustId != "0")
                    sSql = sSql + "  and RM.R_Acc2Id in (" + custIds + ") ";
                sSql = sSql + "    and RM.R_Type IN (" + sType + ")  and RM.R_Clear='F' and RM.R_ManualClear='F'  " + Environment.NewLine;
                sSql = sSql + " union " + Environment.NewLine;
                sSql = sSql + " select RM.*, AM.AM_AccName Acc1Name ,AM1.AM_AccName AccName ,sum(R.R_amt) RcvdAmt1 " + Environment.NewLine;
                sSql = sSql + " from reference RM, account_master AM ,account_master AM1 ,reference R " + Environment.NewLine;
                sSql = sSql + " where RM.R_Acc2Id = AM.AM_AccId and RM.R_AccId = AM1.AM_AccID and RM.R_AccId in (" + suppIds + ")  " + Environment.NewLine;
                if (CustId != "" && CustId != "0")
                    sSql = sSql + "  and RM.R_Acc2Id in (" + custIds + ") ";
                // A received row is a reference whose R_RefId equals this row's R_Id and whose
                // R_RefType equals its R_Type; their R_amt values are summed per reference.
                sSql = sSql + "     and RM.R_Id =  R.R_RefId and RM.R_Type = R.R_RefType " + Environment.NewLine;
                sSql = sSql + "     and RM.R_Type IN (" + sType + ")  and RM.R_Clear='F' and RM.R_ManualClear='F'  " + Environment.NewLine;
                sSql = sSql + "     group by R.R_RefId,R.R_RefType " + Environment.NewLine;
                // References with no matching receipt appear only in the first branch, so their
                // RcvdAmt is 0.
                sSql = sSql + "     ) A group by R_Id " + Environment.NewLine;
                sSql = sSql + " order by A.R_Date,A.R_No ";
                
                MySqlCommand cm = new MySqlCommand(sSql, cn);
                cm.Parameters.AddRange(parameters.ToArray());
                MySqlDataReader dr;
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    referenceM referenceM = new referenceM(objCmp, oGlobal);
                    referenceM.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    referenceM.MacId__R_MacId = Int32.Parse(dr["R_MacId"].ToString());
                    referenceM.RecId__R_RecId = Int32.Parse(dr["R_RecId"].ToString());
                    referenceM.UserId__R_UserId = Int32.Parse(dr["R_UserId"].ToString());
                    referenceM.Type__R_Type = dr["R_Type"].ToString();
                    referenceM.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    referenceM.RefType__R_RefType = dr["R_RefType"].ToString();
                    referenceM.No__R_No = dr["R_No"].ToString();
                    referenceM.Remarks__R_Remarks = dr["R_Remarks"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        referenceM.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    referenceM.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    referenceM.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    referenceM.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    referenceM.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    referenceM.Clear__R_Clear = dr["R_Clear"].ToString();
                    referenceM.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    // AgentId receives R_AgentId in this method.
                    referenceM.AgentId__R_AgentId = Convert.ToInt64(dr["R_AgentId"].ToString());
                    referenceM.Acc1Name = dr["Acc1Name"].ToString();
                    referenceM.AccName = dr["AccName"].ToString();

                    // The empty-text test skips a NULL sum and leaves TotalAmountRcvd at its prior
                    // value.
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        referenceM.TotalAmountRcvd = Convert.ToDouble(dr["RcvdAmt"].ToString());
                    }
                    referenceM.AmountPending = referenceM.Amount__R_Amt - referenceM.TotalAmountRcvd;
                    // Only references with a positive balance are kept; fully received or overpaid
                    // ones are dropped.
                    if (referenceM.AmountPending > 0)
                    {
                        referenceList.Add(referenceM);
                    }
                }
                dr.Close();

                return referenceList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Runs the same union query as the list version and returns the raw result as a DataTable,
        /// including the RcvdAmt and RcvdAmt1 columns.
        /// </summary>
        public System.Data.DataTable Read_Pending_AgencyreferencesBRIBERIO_08_03_2021_dt(string CustId, string SuppId)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                var sType = "";
                sType = "'IC','IS','IO'";
                cn = objCmp.ConnectForReader(0);
                
                string sSql = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string suppIds = AddIdListParameters(parameters, "supp", SuppId);
                string custIds = AddIdListParameters(parameters, "cust", CustId);

                sSql = sSql + " select *,sum(RcvdAmt1) RcvdAmt from ( " + Environment.NewLine;
                sSql = sSql + " select RM.*, AM.AM_AccName Acc1Name ,AM1.AM_AccName AccName ,0 RcvdAmt1 " + Environment.NewLine;
                sSql = sSql + " from reference RM, account_master AM ,account_master AM1  " + Environment.NewLine;
                sSql = sSql + " where RM.R_Acc2Id = AM.AM_AccId and RM.R_AccId = AM1.AM_AccID and RM.R_AccId in (" + suppIds + ")  " + Environment.NewLine;
                if (CustId != "" && CustId != "0")
                    sSql = sSql + "  and RM.R_Acc2Id in (" + custIds + ") ";
                sSql = sSql + "    and RM.R_Type IN (" + sType + ")  and RM.R_Clear='F' and RM.R_ManualClear='F'  " + Environment.NewLine;
                sSql = sSql + " union " + Environment.NewLine;
                sSql = sSql + " select RM.*, AM.AM_AccName Acc1Name ,AM1.AM_AccName AccName ,sum(R.R_amt) RcvdAmt1 " + Environment.NewLine;
                sSql = sSql + " from reference RM, account_master AM ,account_master AM1 ,reference R " + Environment.NewLine;
                sSql = sSql + " where RM.R_Acc2Id = AM.AM_AccId and RM.R_AccId = AM1.AM_AccID and RM.R_AccId in (" + suppIds + ")  " + Environment.NewLine;
                if (CustId != "" && CustId != "0")
                    sSql = sSql + "  and RM.R_Acc2Id in (" + custIds + ") ";
                sSql = sSql + "     and RM.R_Id =  R.R_RefId and RM.R_Type = R.R_RefType " + Environment.NewLine;
                sSql = sSql + "     and RM.R_Type IN (" + sType + ")  and RM.R_Clear='F' and RM.R_ManualClear='F'  " + Environment.NewLine;
                sSql = sSql + "     group by R.R_RefId,R.R_RefType " + Environment.NewLine;
                sSql = sSql + "     ) A group by R_Id " + Environment.NewLine;
                sSql = sSql + " order by A.R_Date,A.R_No ";
                // The adapter runs the query on the same cn connection, with the same parameters,
                // through its SelectCommand.
                MySqlDataAdapter cm = new MySqlDataAdapter(sSql, cn);
                cm.SelectCommand.Parameters.AddRange(parameters.ToArray());
                cm.Fill( dt);
                // No pending-amount filter is applied here, so fully received references are also
                // in the table.
                return dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the total unused on-account amount of PYMT vouchers for the given
        /// comma-separated supplier ids on V_AccId and customer ids on V_Acc2Id.
        /// </summary>
        public double Read_Pending_OnAcc_PYMT(string CustId, string SuppId, string strFlag,ref double onAccSR)
        {
            try
            {
                double onAccPYMT = 0;
                cn = objCmp.ConnectForReader(0);
                string sSql = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                sSql += "  select sum(V_onAccAmt) onAccAmt from vouchers "; 
                // Only positive on-account amounts count; a NULL V_Extra2 makes the != 'T' test
                // unknown in SQL, so such vouchers are excluded too.
                sSql += "  where  V_EntryType = 'PYMT'  and V_onAccAmt > 0 and V_Extra2 != 'T' ";
                // Each filter, and its parameters, is added only for a non-empty id string; with
                // both empty the total covers every matching voucher.
                if (SuppId != "")
                    sSql = sSql + "  and  V_AccId in (" + AddIdListParameters(parameters, "supp", SuppId) + ")";
                if (CustId != "")
                    sSql = sSql + "  and  V_Acc2Id in (" + AddIdListParameters(parameters, "cust", CustId) + ")";
                // The sum is grouped per account pair, and the loop adds up every group's
                // value. onAccSR is not assigned here.
                sSql += " group by V_AccId,V_Acc2Id ";
                MySqlCommand cm = new MySqlCommand(sSql, cn);
                cm.Parameters.AddRange(parameters.ToArray());
                MySqlDataReader dr;
                dr = cm.ExecuteReader();
                while (dr.Read())
                {
                    // Every group has at least one positive amount, so its sum is never NULL; no
                    // rows leaves the total at 0.
                    onAccPYMT += Convert.ToDouble(dr["onAccAmt"].ToString());
                }
                dr.Close();
                return onAccPYMT;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // On error the method returns 0, the same value as when no vouchers match.
                return 0;
            }
        }
    }
}
