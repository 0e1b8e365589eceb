/*
 * Loads and saves rows of the reference table for referenceM, a partial class built on AmiData.
 * The save methods walk a list of referenceM items in order. They stamp machine, year, user and
 * flag fields on each item as needed, then pass it to ObjAmiDL.Save one at a time. The read
 * methods open a reader through objCmp into the shared cn field and map each row's R_ columns onto
 * a new referenceM. Some of them also work out received and pending amounts from the reference
 * table or from reference_transaction. Every method catches any exception, shows it in a message
 * box and writes it through objLog; those that return a value return 0 or null in that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using Weldano;
using ClassLibrary1;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_reference
{
    public partial class referenceM : AmiData
    {
        /// <summary>
        /// Prepares each item as a brand-new record before saving it. It copies the machine id from
        /// oGlobal and the current year from objCmp, forces user id 1 and derives RecId from the
        /// negated Id. It then replaces Id with the value from the two-argument GetId overload,
        /// using that RecId. Items are saved in list order. An exception stops the loop, so earlier
        /// items stay saved and later ones are never attempted.
        /// </summary>
        public void SaveNew(List<referenceM> lstref, ABM6_Global oGlobal)
        {
            try
            {
                AmiData oData = new AmiData();
                referenceM objref = new referenceM(objCmp, oGlobal);               

                // Items are changed in place, so the caller's objects hold the stamped values once
                // the call returns.
                for (int i = 0; i < lstref.Count; i++)
                {
                    lstref[i].MacId__R_MacId = oGlobal.MacId;
                    // RecId is the negated incoming Id, so Id 15 gives RecId -15. An Id whose
                    // negation falls outside the int range makes int.Parse throw
                    // OverflowException, which the catch below reports.
                    lstref[i].RecId__R_RecId = int.Parse(((-1) * lstref[i].Id__R_Id).ToString());
                    lstref[i].Year__R_Year = objCmp.CurrentYear;
                    lstref[i].UserId__R_UserId = 1;
                    // This must come after the RecId assignment, because the lookup is keyed on
                    // that RecId. It also overwrites the Id that RecId was derived from.
                    lstref[i].Id__R_Id = GetId(lstref[i].RecId__R_RecId, oGlobal);
                    lstref[i].SaveFlag = "New";
                    // The amount is spelled out through AmiGridView.CurrencyToWord, with an empty
                    // second argument, and stored beside the numeric amount.
                    lstref[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(lstref[i].Amount__R_Amt, "");
                    oData = lstref[i];
                    int NewId = ObjAmiDL.Save(oData);
                }

            }
            catch (Exception e)
            {
                // The logged text has the form "Err ~ TypeName ~ MethodName() : message Source :
                // source". The same text is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves items as they are, only setting SaveFlag to New and filling in the amount in
        /// words. Machine, year, user, id and RecId fields must already be set by the caller, since
        /// nothing here assigns them.
        /// </summary>
        public void Save_Reference(List<referenceM> lstref, ABM6_Global oGlobal)
        {
            try
            {
                AmiData oData = new AmiData();

                for (int i = 0; i < lstref.Count; i++)
                {
                    lstref[i].SaveFlag = "New";
                    lstref[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(lstref[i].Amount__R_Amt, "");
                    oData = lstref[i];
                    int NewId = ObjAmiDL.Save(oData);
                }


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stamps machine id, current year and user id 1 on each item and saves it as New. It keeps
        /// whatever Id and RecId the items already carry and leaves AmtInWords untouched.
        /// </summary>
        public void Transferreference(List<referenceM> lstref, ABM6_Global oGlobal)
        {
            try
            {
                AmiData oData = new AmiData();
                referenceM objref = new referenceM(objCmp,oGlobal);
        
                for (int i = 0; i < lstref.Count; i++)
                {
                    lstref[i].MacId__R_MacId = oGlobal.MacId;
                    lstref[i].Year__R_Year = objCmp.CurrentYear;
                    lstref[i].UserId__R_UserId = 1;              
                    lstref[i].SaveFlag = "New";
                    oData = lstref[i];
                    int NewId = ObjAmiDL.Save(oData);
                }

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds R_Id for a reference by type, number and account. Type and number are passed as
        /// command parameters, with null turned into an empty string; AccId is written straight
        /// into the SQL text. The result is 0 both when no row matches and when an exception is
        /// caught.
        /// </summary>
        public Int64 GetId(string No, string strType, Int64 AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = " select R_Id from reference where R_Type = @R_Type and R_No = @R_No and R_AccId = " + AccId + "";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@R_Type", strType ?? "");
                cmd.Parameters.AddWithValue("@R_No", No ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                Int64 Id = 0;
                // If several rows match, each one overwrites Id, so the last row the reader
                // returns wins.
                while (dr.Read())
                {
                    Id = Int64.Parse(dr["R_Id"].ToString());
                }
                dr.Close();

                return Id;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Runs the same steps as Transferreference. Machine id, current year, user id 1 and
        /// SaveFlag New are set on each item, and the items are saved in list order.
        /// </summary>
        public void Clearreference_AfterTransferData(List<referenceM> lstref, ABM6_Global oGlobal)
        {
            try
            {
                AmiData oData = new AmiData();
                referenceM objref = new referenceM(objCmp, oGlobal);

                for (int i = 0; i < lstref.Count; i++)
                {
                    lstref[i].MacId__R_MacId = oGlobal.MacId;
                    lstref[i].Year__R_Year = objCmp.CurrentYear;
                    lstref[i].UserId__R_UserId = 1;
                    lstref[i].SaveFlag = "New";
                    oData = lstref[i];
                    int NewId = ObjAmiDL.Save(oData);
                }

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads one row by R_Id into a new referenceM. If no row matches, the object still comes
        /// back, holding whatever its constructor set. Null is returned only when an exception is
        /// caught.
        /// </summary>
        public referenceM Read(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "select * from reference where R_Id = "+Id;
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                referenceM objreference = new referenceM(objCmp, oGlobal);

                while (dr.Read())
                {
                    objreference.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objreference.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objreference.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objreference.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    objreference.Type__R_Type = dr["R_Type"].ToString();
                    objreference.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objreference.RefType__R_RefType = dr["R_RefType"].ToString();
                    objreference.No__R_No = dr["R_No"].ToString();
                    // A DBNull date gives an empty string from ToString. Empty or NULL dates are
                    // therefore skipped and the constructor's value stays.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objreference.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objreference.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objreference.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    // Convert.ToChar on a string needs exactly one character. An empty or longer
                    // R_Sign throws, which sends the whole read to the catch.
                    objreference.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    objreference.Clear__R_Clear = dr["R_Clear"].ToString();
                    objreference.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                }
                dr.Close();
                return objreference;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Lists the IO and PO references for an account. It recalculates each one's clear status
        /// from the total that other reference rows apply against it, instead of trusting the
        /// stored R_Clear.
        /// </summary>
        public List<referenceM> ReadCustomerRef(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                List<referenceM> lstref = new List<referenceM>();
                // Inner query A keeps one row per R_No for the account. Query B totals R_Amt of
                // every reference row, grouped by the R_RefId and R_RefType it points at. The left
                // join attaches that total, as Rcvd, to the A row whose id and type match.
                string strSql = "select * from (select * from reference  where R_AccId = " + Id.ToString() + " and R_Type in ('IO','PO') group by R_No) A  ";
                strSql += "Left Join (select sum(R_Amt) Rcvd,R_RefId,R_RefType from reference Group by R_RefId,R_RefType)B ON A.R_Id = B.R_RefId and A.R_Type = B.R_RefType  ";
                strSql += "order by A.R_Id ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    referenceM objreference = new referenceM(objCmp,oGlobal);
                    objreference.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objreference.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objreference.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objreference.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    objreference.Type__R_Type = dr["R_Type"].ToString();
                    objreference.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objreference.RefType__R_RefType = dr["R_RefType"].ToString();
                    objreference.No__R_No = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objreference.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objreference.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objreference.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    objreference.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    objreference.Clear__R_Clear = dr["R_Clear"].ToString();
                    objreference.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    // R_AgentId is copied only when it is non-empty; otherwise the constructor's
                    // value stays.
                    if (dr["R_AgentId"] != null && dr["R_AgentId"].ToString() != "")
                    {
                        objreference.AgentId__R_AgentId = int.Parse(dr["R_AgentId"].ToString());
                    }
                    double rcvd = 0;
                    // Rcvd is NULL when no row refers to this reference. It then reads as an empty
                    // string, so rcvd stays 0.
                    if (dr["Rcvd"] != null && dr["Rcvd"].ToString() != "")
                    {
                        rcvd = double.Parse(dr["Rcvd"].ToString());
                    }
                    // Amount 1000 with Rcvd 1000 gives T. Rcvd 400 on a row stored as F gives P.
                    // Rcvd 0 gives F. A row stored as T with Rcvd 400 also ends as F, and an
                    // amount of 0 with nothing received equals rcvd and becomes T. The test is
                    // exact double equality.
                    if (objreference.Amount__R_Amt == rcvd)
                    {
                        objreference.Clear__R_Clear = "T";
                    }
                    else if (rcvd > 0 && objreference.Clear__R_Clear == "F")
                    {
                        objreference.Clear__R_Clear = "P";
                    }
                    else
                    {
                        objreference.Clear__R_Clear = "F";
                    }
                    lstref.Add(objreference);

                }
                dr.Close();
                return lstref;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        public List<referenceM> Read_Pending_CustomerRef(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<referenceM> lstref = new List<referenceM>();
                string strSql = "select * from reference where R_AccId = " + Id.ToString() + " and R_Type IN('IO','I') and R_Clear='F' order by R_Date,R_No";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    referenceM objreference = new referenceM(objCmp, oGlobal);
                    objreference.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objreference.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objreference.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objreference.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    objreference.Type__R_Type = dr["R_Type"].ToString();
                    objreference.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objreference.RefType__R_RefType = dr["R_RefType"].ToString();
                    objreference.No__R_No = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objreference.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objreference.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objreference.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    objreference.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    objreference.Clear__R_Clear = dr["R_Clear"].ToString();
                    objreference.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                   
                    lstref.Add(objreference);
                }
                dr.Close();
                return lstref;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Adds to the caller's DataTable the account's open references for the type group chosen
        /// by strFlag, each with RcvdAmt and Pending columns. The adapter's Fill adds rows to
        /// whatever dt already holds. An EditId above 0 marks an existing PYMTO voucher being
        /// edited.
        /// </summary>
        public void Read_Pending_references_CALRIVIO(ref DataTable dt, Int64 AccId, Int64 EditId, string strFlag)
        {
            try
            {
                string strType = "";

                // I, P and D each pick a fixed list of R_Type codes. Any other flag leaves strType
                // empty, which produces an empty IN list that MySQL rejects, and the catch reports
                // the error.
                if (strFlag == "I")
                    strType = "'I','IO','PYMT'";
                else if (strFlag == "P")
                    strType = "'P','PO','T','TO','AC','SC','RCPT','SR'";
                else if (strFlag == "D")
                    strType = "'D','R'";

                cn = objCmp.ConnectForReader();
                List<referenceM> lstref = new List<referenceM>();
                // Pending is R_Amt minus the amount received, with ifnull counting no transactions
                // as 0. For example, R_Amt 1000 with transactions of 300 and 200 gives RcvdAmt 500
                // and Pending 500. If the 200 row belongs to EditId it is left out, giving 300 and
                // 700.
                string strSql = "select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,(A.R_Amt - ifnull(B.RcvdAmt,0))  Pending   from " + Environment.NewLine;
                strSql = strSql + " ( select * from reference where R_AccId=" + AccId.ToString() + " and R_Type IN (" + strType + ") " + Environment.NewLine;
                // A row qualifies if it is open and not manually cleared. While editing, it also
                // qualifies if it is the row the PYMTO voucher EditId points to through R_RefId
                // and R_RefType, so it still appears even if it is no longer open.
                strSql = strSql + " and  ( R_Clear='F' and R_ManualClear !='T' " + Environment.NewLine;
                if (EditId > 0)
                {
                    strSql = strSql + " or ( R_Id in (Select R_RefId from reference where  ";
                    strSql = strSql + " R_Id=" + EditId.ToString() + " and R_Type='PYMTO' )" + Environment.NewLine;
                    strSql = strSql + " and R_Type in (Select R_RefType from reference where R_Id=" + EditId.ToString() + " and R_Type='PYMTO' )) " + Environment.NewLine;
                    
                }

                // This closes the OR group, so R_RefId = 0 applies to both branches. Only rows
                // that do not themselves point at another reference are listed.
                strSql = strSql + " ) and R_RefId = 0  ) A Left Join" + Environment.NewLine;                
                // B totals reference_transaction amounts per R_RefId and R_RefType. When editing,
                // rows with R_Id equal to EditId are left out, so the voucher's earlier allocation
                // does not count against the amounts it can reallocate.
                strSql = strSql + "  (select Sum(R_Amt) RcvdAmt,R_RefId,R_RefType from reference_transaction   " + Environment.NewLine;
                if (EditId > 0)
                {
                    strSql = strSql + " where R_Id != " + EditId + " ";
                }
                strSql = strSql + " group by R_RefId ,R_RefType) B  ON A.R_Id = B.R_RefId and A.R_Type = B.R_RefType " + Environment.NewLine;
                strSql += "order by A.R_Date,A.R_No ";                
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists open references for the account in the type group picked by strFlag, with received
        /// and pending amounts attached to each row.
        /// </summary>
        public List<referenceM> Read_Pending_referencesForComm(Int64 Id, string strFlag)
        {
            try
            {
                string strType = "";

                // COMR and P each pick their own list. Any other value, including null, falls back
                // to AC and ACP, so the type list here is never empty.
                if (strFlag == "COMR")
                    strType = "'COMR'";
                else if (strFlag == "P")
                    strType = "'P','PO','T','TO','AC','ACP','SC'";
                else
                    strType = "'AC','ACP'";

                cn = objCmp.ConnectForReader();
                List<referenceM> lstref = new List<referenceM>();
                // Both R_Clear and R_ManualClear must be F. This is stricter than the "not T" test
                // on R_ManualClear in Read_Pending_references_CALRIVIO.
                string strSql = "select * from reference where R_AccId=" + Id.ToString() + " and R_Type IN (" + strType + ") and R_Clear='F' and R_ManualClear='F' order by R_Date,R_No";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    referenceM objreference = new referenceM(objCmp, oGlobal);
                    objreference.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());

                    objreference.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objreference.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objreference.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    objreference.Type__R_Type = dr["R_Type"].ToString();
                    objreference.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objreference.RefType__R_RefType = dr["R_RefType"].ToString();
                    objreference.No__R_No = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objreference.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objreference.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objreference.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    objreference.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    objreference.Clear__R_Clear = dr["R_Clear"].ToString();
                    objreference.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();

                    // GetAmtRcvd receives the type already wrapped in single quotes. Pending is
                    // the row amount minus that total, so an amount of 800 with 300 received
                    // leaves 500.
                    objreference.TotalAmountRcvd = objreference.GetAmtRcvd(objreference.Id__R_Id, "'" + objreference.Type__R_Type + "'");
                    objreference.AmountPending = objreference.Amount__R_Amt - objreference.TotalAmountRcvd;

                    lstref.Add(objreference);
                }
                dr.Close();
                return lstref;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Builds the list used when editing the RCPTC voucher Vid. It returns the account's open
        /// references plus the reference Vid points at through R_RefId and R_RefType, even if that
        /// one is already cleared, so its existing allocation can be shown and changed.
        /// </summary>
        public List<referenceM> Read_Pending_references_EditRCPT_ForComm(Int64 Id, string strFlag, Int64 Vid)
        {
            try
            {
                string strType = "";

                if (strFlag == "COMR")
                    strType = "'COMR'";
                else if (strFlag == "P")
                    strType = "'P','PO','T','TO','AC','ACP','SC'";
                else
                    strType = "'AC','ACP'";

                cn = objCmp.ConnectForReader();
                List<referenceM> lstref = new List<referenceM>();
                string strSql = "select * from reference where ";
                strSql = strSql + " (R_AccId=" + Id.ToString() + " and R_Type IN (" + strType + ") and R_Clear='F' and R_ManualClear='F')";
                // The second branch repeats the account filter but not the type or clear filters,
                // so the referenced row is listed whatever its status.
                strSql += " or ( R_Id in (Select R_RefId from reference where ";
                strSql = strSql + " R_Id=" + Vid.ToString() + " and R_Type='RCPTC')";
                strSql = strSql + " and R_Type in (Select R_RefType from reference where R_Id=" + Vid.ToString() + " and R_Type='RCPTC') ";
                strSql = strSql + " and R_AccId = " + Id.ToString() + "  )";
                strSql += " order by R_Date,R_No";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // One referenceT object is created once and reused for every row's detail lookup.
                referenceT objreferenceT = new referenceT(objCmp, oGlobal);
                while (dr.Read())
                {
                    referenceM objreference = new referenceM(objCmp, oGlobal);
                    objreference.Id__R_Id = Convert.ToInt64(dr["R_Id"].ToString());

                    objreference.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    objreference.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    objreference.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    objreference.Type__R_Type = dr["R_Type"].ToString();
                    objreference.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    objreference.RefType__R_RefType = dr["R_RefType"].ToString();
                    objreference.No__R_No = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objreference.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objreference.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    objreference.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    objreference.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    objreference.Clear__R_Clear = dr["R_Clear"].ToString();
                    objreference.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();

                    // TotalAmountRcvd comes from GetAmtRcvd_Edit, given the unquoted type, Vid, an
                    // empty string and 0. ItemDetail comes from referenceT.ReadAllNew with Vid,
                    // the row's id, amount and type. Pending is the amount minus the received
                    // total.
                    objreference.TotalAmountRcvd = objreference.GetAmtRcvd_Edit(objreference.Id__R_Id, objreference.Type__R_Type, Vid,"",0);
                    objreference.ItemDetail = objreferenceT.ReadAllNew(Vid, objreference.Id__R_Id, objreference.Amount__R_Amt, objreference.Type__R_Type, "");
                    objreference.AmountPending = objreference.Amount__R_Amt - objreference.TotalAmountRcvd;

                    lstref.Add(objreference);
                }
                dr.Close();
                return lstref;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
