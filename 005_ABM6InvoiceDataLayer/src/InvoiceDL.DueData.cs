/*
 * Builds the rows of the rpt_invoice report table from unsettled bills in the reference table, so
 * that a report can show what each bill was worth, what has been received against it and what is
 * still pending. Each method runs one query, fills a single rpt_invoice object from each row it
 * reads and hands that object to ObjAmiDL.Save with SaveFlag "New" to insert it. The methods share
 * the class fields cn, objCmp, oGlobal and ObjAmiDL. The first method needs a second pass that
 * writes city and agent into rows already saved, while the other two read city in the main query.
 * Every method returns 1 when it finishes and 0 after logging any exception.
 */
using System.Windows.Forms;
using System.Reflection;
using System;
using LorraTor;
using ABM6_reference;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region Recovery
        public int Insert_DueData_In_RptInvoice()
        {
            try
            {
                // One object is reused for every row read, so each field set in the loop
                // overwrites the value from the row before it.
                rpt_invoice objrptinvoice = new rpt_invoice();
                cn = objCmp.ConnectForReader(0);

                // R_Clear = 'F' keeps only bills not yet cleared. The inner join to account_master
                // drops any reference row whose R_AccId has no account.
                string qry = "select RM. *, AM.AM_AccName CustName from  reference RM ,account_master AM where RM.R_Type in ('I','IO') and  RM.R_AccId = AM.AM_AccId  and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    objrptinvoice.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    // Each saved row is stamped with the current machine id from oGlobal.
                    objrptinvoice.MacId__IM_MacId = oGlobal.MacId;
                    objrptinvoice.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objrptinvoice.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objrptinvoice.Type__IM_Type = dr["R_Type"].ToString();
                    objrptinvoice.InvoiceNumber__IM_InvoiceNo = dr["R_No"].ToString();
                    // A NULL column comes back from the reader as DBNull, whose ToString is empty,
                    // so the empty-string test is what skips a missing date.
                    if (!(dr["R_Date"] == null || dr["R_Date"].ToString() == ""))
                    {
                        objrptinvoice.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objrptinvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["R_AccId"].ToString());
                    // An empty agent id becomes 0 instead of failing.
                    if (!(dr["R_AgentId"] == null || dr["R_AgentId"].ToString() == ""))
                    {
                        objrptinvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    }
                    else
                    {
                        objrptinvoice.AgentId__IM_AgentId = 0;
                    }
                    objrptinvoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    // The agent name is looked up by id one bill at a time. An agent id of 0 is
                    // passed through as it is.
                    objrptinvoice.AgentName__IM_AgentName = GetAgentName(objrptinvoice.AgentId__IM_AgentId);
                    objrptinvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());

                    //Total_paid_AmountBy_RefID // amount received
                    long intrefID = objrptinvoice.Id__IM_Id;
                    long intAccId = objrptinvoice.CustomerId__IM_CustId;
                    string strreftype = dr["R_Type"].ToString();
                    referenceM objReferenceM = new referenceM(objCmp, oGlobal);
                    // The object built just above is replaced by the one this call returns. Only
                    // its received total and its date are used here.
                    objReferenceM = Read_TotalReceived_AmountBy_ReferemceId(intrefID, strreftype, intAccId);


                    objrptinvoice.ReceivedAmount = objReferenceM.TotalAmountRcvd;

                    // Rate and SubTotal hold copies of the received and pending amounts.
                    objrptinvoice.Rate__IT_Rate = objReferenceM.TotalAmountRcvd;
                    objrptinvoice.EntryDate__IM_EntryDate = objReferenceM.Date__R_Date;

                    // For example, a bill of 1000 with 250 received gives a pending amount of 750.
                    // A bill with nothing received keeps its full amount pending.
                    objrptinvoice.PendingAmount = objrptinvoice.BillAmt__IM_BillAmt - objrptinvoice.ReceivedAmount;
                    objrptinvoice.SubTotal__IT_SubTotal = objrptinvoice.PendingAmount;
                    objrptinvoice.Visible__IM_Visible = 'Y';

                    long Id = 0;
                    objrptinvoice.SaveFlag = "New";

                    AmiData objrptInvoiceAmi = new AmiData();
                    objrptInvoiceAmi = objrptinvoice;
                    // Each pass of the loop inserts one rpt_invoice row from the current state of
                    // the shared object.
                    Id = Convert.ToInt64(this.ObjAmiDL.Save(objrptInvoiceAmi));

                }
                dr.Close();




                // The second pass starts only after the first reader is closed, so that every
                // saved row is visible to the subquery on rpt_invoice.
                cn = objCmp.ConnectForReader(0);

                string strCustcity = "";
                string strAgentname = "";
                int intagentID = 0;

                int intCustId = 0;
                string strSql = "";
                strSql += " Select X.AM_AccId CustId, X.AD_City CustCity, X.AD_AgentId1 AgentId, A.AM_AccName AgentName from ";
                strSql += " (select AM.AM_AccId, AM.AM_AccName, AD.AD_City, AD.AD_AgentId1  ";
                strSql += " from account_master AM ,  account_detail AD  ";
                strSql += " where AM.AM_AccId=AD.AD_AccId and AM_AccId in ";
                // Only customers that already have rows in rpt_invoice are looked up, and a
                // customer appears once even when it has many bills.
                strSql += " (select distinct (IM_CustId) from rpt_invoice) ) X, account_master A ";
                // This is an inner join on the first agent id of account_detail. A customer whose
                // AD_AgentId1 matches no account row is not returned, so its rows keep the agent
                // set in the first pass and get no city.
                strSql += " where X.AD_AgentId1=A.AM_AccId ";

                MySqlCommand cmdCustCity = new MySqlCommand(strSql, cn);
                MySqlDataReader drCustCity = cmdCustCity.ExecuteReader();
                while (drCustCity.Read())
                {
                    strCustcity = "";
                    strAgentname = "";

                    intCustId = Int32.Parse(drCustCity["CustId"].ToString());
                    strCustcity = drCustCity["CustCity"].ToString();
                    strAgentname = drCustCity["AgentName"].ToString();
                    intagentID = Int32.Parse(drCustCity["AgentId"].ToString());

                    // The update is sent on the connection returned for argument 1 instead of the
                    // one the open drCustCity reader is using.
                    cn = objCmp.ConnectForReader(1);

                    // The update covers every rpt_invoice row of that customer, so city and agent
                    // are set once per customer, not once per bill.
                    string strUpdSql = "Update rpt_invoice Set IM_City=@City, IM_AgentId=" + intagentID + ", IM_AgentName=@AgentName where IM_CustId=" + intCustId;
                    MySqlCommand cmdUpdCustCity = new MySqlCommand(strUpdSql, cn);
                    cmdUpdCustCity.Parameters.AddWithValue("@City", strCustcity);
                    cmdUpdCustCity.Parameters.AddWithValue("@AgentName", strAgentname);
                    cmdUpdCustCity.ExecuteNonQuery();


                }
                drCustCity.Close();


                // 1 is returned once both passes have finished. The catch block returns 0 instead.
                return 1;

            }
            catch (Exception ex)
            {

                // Every failure is shown to the user in a message box and also written to the
                // exception log, and the method then returns 0 instead of throwing.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Like the unfiltered method, but limited to a date range and, when ID is positive, to one
        /// customer (Flag "C") or one agent (Flag "A"). Any other Flag, or an ID of 0 or less,
        /// applies no account filter.
        /// </summary>
        public int Insert_DueData_In_RptInvoiceNew(long ID, string Flag, DateTime FromDate, DateTime ToDate)
        {
            try
            {
                rpt_invoice objrptinvoice = new rpt_invoice();
                cn = objCmp.ConnectForReader(0);

                string strsql = "";

                // Dates are sent as yyyy-MM-dd text, so any time of day in FromDate or ToDate is
                // dropped.
                string sFromDate = FromDate.ToString("yyyy-MM-dd");
                string sToDate = ToDate.ToString("yyyy-MM-dd");


                // The inner join to account_detail supplies City directly, so no update pass is
                // needed afterwards. Bills whose account has no account_detail row are left out.
                strsql = "select RM. *, AM.AM_AccName CustName, AD.AD_City City from  reference RM ,account_master AM ,  account_detail AD where RM.R_Type in ('I','IO') and  RM.R_AccId = AM.AM_AccId and RM.R_AccId = AD.AD_AccId and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";
                // For example, ID 42 with Flag "A" appends "and RM.R_AgentId = 42", while ID 42
                // with Flag "X" appends nothing.
                if (ID > 0)
                {
                    if (Flag == "C")
                    {
                        strsql = strsql + " and  RM.R_AccId = " + ID + " ";
                    }

                    if (Flag == "A")
                    {
                        strsql = strsql + " and RM.R_AgentId = " + ID;
                    }
                }

                // BETWEEN includes both bounds, so bills dated on FromDate and on ToDate are both
                // selected.
                strsql = strsql + " and RM.R_Date BETWEEN ('" + sFromDate + "') and ('" + sToDate + "')";


                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    objrptinvoice.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objrptinvoice.MacId__IM_MacId = oGlobal.MacId;
                    objrptinvoice.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objrptinvoice.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objrptinvoice.Type__IM_Type = dr["R_Type"].ToString();
                    objrptinvoice.InvoiceNumber__IM_InvoiceNo = dr["R_No"].ToString();
                    if (!(dr["R_Date"] == null || dr["R_Date"].ToString() == ""))
                    {
                        objrptinvoice.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objrptinvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["R_AccId"].ToString());
                    // An empty agent id becomes 0 instead of failing, as in the unfiltered method
                    // above.
                    if (!(dr["R_AgentId"] == null || dr["R_AgentId"].ToString() == ""))
                    {
                        objrptinvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    }
                    else
                    {
                        objrptinvoice.AgentId__IM_AgentId = 0;
                    }




                    objrptinvoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objrptinvoice.City__IM_City = dr["City"].ToString();

                    string year = dr["R_Year"].ToString();

                    // The agent name is still looked up one bill at a time here, unlike the agency
                    // method below, which joins it in.
                    objrptinvoice.AgentName__IM_AgentName = GetAgentName(objrptinvoice.AgentId__IM_AgentId);
                    objrptinvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());

                    //Total_paid_AmountBy_RefID // amount received
                    long intrefID = objrptinvoice.Id__IM_Id;
                    long intAccId = objrptinvoice.CustomerId__IM_CustId;
                    string strreftype = dr["R_Type"].ToString();
                    referenceM objReferenceM = new referenceM(objCmp, oGlobal);
                    objReferenceM = Read_TotalReceived_AmountBy_ReferemceId(intrefID, strreftype, intAccId);

                    objrptinvoice.ReceivedAmount = objReferenceM.TotalAmountRcvd;

                    objrptinvoice.Rate__IT_Rate = objReferenceM.TotalAmountRcvd;
                    objrptinvoice.EntryDate__IM_EntryDate = objReferenceM.Date__R_Date;
                    objrptinvoice.PendingAmount = objrptinvoice.BillAmt__IM_BillAmt - objrptinvoice.ReceivedAmount;
                    objrptinvoice.SubTotal__IT_SubTotal = objrptinvoice.PendingAmount;

                    objrptinvoice.Visible__IM_Visible = 'Y';

                    long Id = 0;
                    objrptinvoice.SaveFlag = "New";
                    AmiData objrptInvoiceAmi = new AmiData();
                    objrptInvoiceAmi = objrptinvoice;
                    Id = Convert.ToInt64(this.ObjAmiDL.Save(objrptInvoiceAmi));

                }
                dr.Close();


                return 1;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion Recovery 

        #region Newly Added for Bank Payment For Agency Expenses 21/09/2016



        #region Insert_AgencyDueData_In_RptInvoiceNew

        /// <summary>
        /// Loads unsettled bills of one reference Type within a date range, optionally for one
        /// account (AccId) and one second account (Acc2Id). The received total, the date of payment
        /// and the payment remarks all come from the same query, so no further lookup runs per row.
        /// </summary>
        public int Insert_AgencyDueData_In_RptInvoiceNew(long AccId, long Acc2Id, string Flag, string Type, DateTime FromDate, DateTime ToDate)
        {
            try
            {
                rpt_invoice objrptinvoice = new rpt_invoice();
                cn = objCmp.ConnectForReader(0);

                string sFromDate = FromDate.ToString("yyyy-MM-dd");
                string sToDate = ToDate.ToString("yyyy-MM-dd");

                string strsql = "";


                string strSign = "";

                // The sign chosen here selects which side of the reference entries counts as a
                // payment for this Type.
                if (Type == "IS")
                {
                    strSign = "D";
                }
                else
                {
                    strSign = "C";
                }

                strsql = " select * from  ";
                strsql += " (select RM. *, AM.AM_AccName CustName , AM1.AM_AccName SuppName, AM2.AM_AccName AgentName, AD.AD_City City ";
                strsql += "  from  reference RM , account_master AM1 , account_master AM2  ,account_master AM ,  account_detail AD  ";
                // All joins here are inner joins, so a bill is included only if its R_AccId,
                // R_Acc2Id and R_AgentId all match account rows and its account has an
                // account_detail row.
                strsql = strsql + " where RM.R_Type = @Type and  RM.R_AccId = AM.AM_AccId and  RM.R_Acc2Id= AM1.AM_AccId ";
                strsql += " and RM.R_AgentId = AM2.Am_AccId and RM.R_AccId = AD.AD_AccId and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";


                // A value of 0 or less for AccId or Acc2Id leaves that account unfiltered, and
                // both filters can apply together.
                if (AccId > 0)
                {
                    strsql = strsql + " and  RM.R_AccId = " + AccId + " ";
                }
                if (Acc2Id > 0)
                {
                    strsql = strsql + " and  RM.R_Acc2Id = " + Acc2Id + " ";
                }
                strsql = strsql + " and RM.R_Date BETWEEN ('" + sFromDate + "') and ('" + sToDate + "')";

                // Subquery A is the filtered bill list. The left join keeps bills that have no
                // matching payment rows, with their B columns NULL.
                strsql += " order by AM.AM_AccName,RM.R_Date,RM.R_No ) A left join";
                strsql += " (Select R_Date RDate,R_RefId,R_AccId,R_RefType,R_Id Id ,sum(R_AMt)  RcdAmt ";
                // Received totals come from reference rows of the opposite side: for Type "IS" the
                // bill is matched against "D" rows, for every other Type against "C" rows. Each
                // group is one R_RefId, R_RefType and R_AccId, so RDate and Id come from an
                // arbitrary row of that group.
                strsql = strsql + " from reference where  R_Sign = '" + strSign + "' and R_RefType = @Type  group by R_RefId,R_RefType,R_AccId) B ";
                strsql += " on B.R_RefId =  A.R_Id and B.R_AccId = A.R_AccId and B.R_RefType = A.R_Type  ";
                // Only voucher lines with entry type PYMT and serial number 1 supply remarks,
                // matched on the id taken from the payment group.
                strsql += " left join ( select V_Remarks,V_Id from vouchers where V_EntryType = 'PYMT'and V_Srno=1  ) V on V.V_Id = B.Id ";
                // If more than one PYMT reference_details row has the matched voucher id, the bill
                // yields one output row for each match.
                strsql += " left join (select * from reference_details where RD_Type = 'PYMT') RD on RD.RD_Id = V.V_ID ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                // A null Type is sent as an empty string, which matches no bill unless some R_Type
                // is empty.
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    objrptinvoice.Id__IM_Id = Convert.ToInt64(dr["R_Id"].ToString());
                    objrptinvoice.MacId__IM_MacId = oGlobal.MacId;
                    objrptinvoice.RecordId__IM_RecId = Convert.ToInt32(dr["R_RecId"].ToString());
                    objrptinvoice.UserId__IM_UserId = Convert.ToInt32(dr["R_UserId"].ToString());
                    objrptinvoice.Type__IM_Type = dr["R_Type"].ToString();
                    objrptinvoice.InvoiceNumber__IM_InvoiceNo = dr["R_No"].ToString();
                    if (!(dr["R_Date"] == null || dr["R_Date"].ToString() == ""))
                    {
                        objrptinvoice.Date__IM_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    objrptinvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["R_AccId"].ToString());
                    if (!(dr["R_AgentId"] == null || dr["R_AgentId"].ToString() == ""))
                    {
                        objrptinvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["R_AgentId"].ToString());
                    }
                    else
                    {
                        objrptinvoice.AgentId__IM_AgentId = 0;
                    }

                    objrptinvoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objrptinvoice.City__IM_City = dr["City"].ToString();
                    // The agent name comes from the joined account row, so GetAgentName is not
                    // called here.
                    objrptinvoice.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    objrptinvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    objrptinvoice.SuppName__IM_SuppName = dr["SuppName"].ToString();

                    objrptinvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["R_Amt"].ToString());

                    long intrefID = objrptinvoice.Id__IM_Id;
                    long intAccId = objrptinvoice.CustomerId__IM_CustId;
                    string strreftype = dr["R_Type"].ToString();

                    // When no voucher or reference_details row matched, these columns are NULL and
                    // both remarks become empty strings.
                    objrptinvoice.Remarks1__IM_Remarks1 = dr["V_Remarks"].ToString();
                    objrptinvoice.Remarks2__IM_Remarks2 = dr["RD_DrawnOn"].ToString();
                    // A bill with no payment rows has a NULL RcdAmt, so its received amount is 0
                    // and it stays fully pending.
                    if (!(dr["RcdAmt"] == null || dr["RcdAmt"].ToString() == ""))
                    {
                        objrptinvoice.ReceivedAmount = Convert.ToDouble(dr["RcdAmt"].ToString());
                        objrptinvoice.Rate__IT_Rate = Convert.ToDouble(dr["RcdAmt"].ToString());
                    }
                    else
                    {
                        objrptinvoice.ReceivedAmount = 0;
                        objrptinvoice.Rate__IT_Rate = 0;
                    }
                    // ChallanDate is reset to its default when no payment exists, so it does not
                    // keep the value the shared row object held from the previous bill.
                    if (!(dr["RDate"] == null || dr["RDate"].ToString() == ""))
                    {
                        objrptinvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["RDate"].ToString());
                    }
                    else
                    {
                        objrptinvoice.ChallanDate__IM_ChallanDate = new rpt_invoice().ChallanDate__IM_ChallanDate;
                    }

                    // For example, a bill of 500 with payment rows that add up to 200 gives a
                    // pending amount of 300.
                    objrptinvoice.PendingAmount = objrptinvoice.BillAmt__IM_BillAmt - objrptinvoice.ReceivedAmount;
                    objrptinvoice.SubTotal__IT_SubTotal = objrptinvoice.PendingAmount;

                    objrptinvoice.Visible__IM_Visible = 'Y';

                    long Id = 0;
                    objrptinvoice.SaveFlag = "New";
                    AmiData objrptInvoiceAmi = new AmiData();
                    objrptInvoiceAmi = objrptinvoice;
                    Id = Convert.ToInt64(this.ObjAmiDL.Save(objrptInvoiceAmi));

                }
                dr.Close();


                // 1 is returned after every row has been saved, even when the query returned no
                // rows.
                return 1;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        #endregion Insert_AgencyDueData_In_RptInvoiceNew

        #endregion

    }
}
