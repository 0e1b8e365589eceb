/*
 * Builds invoice report data from MySQL in two ways: a commission-list table of sales invoices,
 * and report records copied from uncleared purchase invoices. The first method runs a light query
 * for matching IM_Id values under the filter, then a second query that joins account names and
 * payment totals only for those ids, and hands the result back through its ref table. The second
 * method reads purchase invoices with their received totals, maps each row onto an Rpt_InvoiceCMP,
 * and hands each one to ObjAmiDL.Save. Both use the shared cn field, opening it before each fill
 * and closing it after. Both catch their own exceptions, showing and logging the message without
 * rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Item;
using System.Text.RegularExpressions;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Reference;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
	{
	public partial class InvoiceDL
		{
		#region N E W

		/// <summary>
		/// Works in two passes: pass one applies every filter to invoice_master and collects
		/// matching ids, and pass two runs the heavy join restricted to those ids. The caller's dt
		/// is replaced only when pass one finds at least one id.
		/// </summary>
		public void ReadAllInvoice_AgencyList_CommList_Datatable_Fast(InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag, ref DataTable dt)
		{
		try
		{
		string d1 =ObjInvoiceFilter.FromDate.Day.ToString();
		string m1 = ObjInvoiceFilter.FromDate.Month.ToString();
		string y1 = ObjInvoiceFilter.FromDate.Year.ToString();
		string d2 =ObjInvoiceFilter.ToDate.Day.ToString();
		string m2 = ObjInvoiceFilter.ToDate.Month.ToString();
		string y2 = ObjInvoiceFilter.ToDate.Year.ToString();

		// yyyy-MM-dd strings are placed into the SQL as quoted date literals for the BETWEEN
		// range.
		string cd1 = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
		string cd2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
		// cn is a class field shared with the other method; it is closed once the fill finishes.
		cn = objCmp.ConnectForReader(0);

		// Pass one selects ids and party ids only, and drops every invoice whose prefix is 'AC'.
		string  strSql = " select   IM_Id,IM_CustId,IM_SuppId,IM_SPartyId,IM_CPartyId,IM_AgentId  from invoice_master M  where     IM_Prefix != 'AC' ";
		string UsingDate = "";

		// DateType picks the date column that the range tests; the three names must match exactly.
		if (DateType.ToString() == "InvoiceDate") { UsingDate = "M.IM_Date"; }
		if (DateType.ToString() == "EntryDate") { UsingDate = "M.IM_EntryDate"; }
		if (DateType.ToString() == "DeliverDate") { UsingDate = "M.IM_DeliverDate"; }

		// A null LastYearFlag, or any value other than "T", gives a plain inclusive date range
		// between cd1 and cd2.
		if (ObjInvoiceFilter.LastYearFlag != null)
		{
		// With "T" the year is ignored, and month and day are tested together as one range. For
		// example, 15 Jan to 10 Mar keeps every date from 15 Jan to 10 Mar of any year.
		if (ObjInvoiceFilter.LastYearFlag == "T")
		{
		// Each date becomes month*100+day; for example, 15 Jan gives 115 and 10 Mar gives 310, so
		// a row dated 20 Feb gives 220 and is kept.
		strSql += "  and (month(" + UsingDate + ") * 100 + day(" + UsingDate + "))  between (" + (ObjInvoiceFilter.FromDate.Month * 100 + ObjInvoiceFilter.FromDate.Day) + ") and (" + (ObjInvoiceFilter.ToDate.Month * 100 + ObjInvoiceFilter.ToDate.Day) + ")   ";
		}
		else
		{
		strSql += " And " + UsingDate + " BETWEEN ('" + cd1 + "') and ('" + cd2 + "')";
		}
		}
		else
		{
		strSql += " And " + UsingDate + " BETWEEN ('" + cd1 + "') and ('" + cd2 + "')";
		}
		// For the id filters, zero means no filter; the numeric ids are placed into the SQL as
		// literals.
		if (ObjInvoiceFilter.PartyId!= 0) strSql += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
		if (ObjInvoiceFilter.CustId != 0) strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
		if (ObjInvoiceFilter.Cust2Id != 0) strSql += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
		if (ObjInvoiceFilter.SuppId != 0) strSql += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
		if (ObjInvoiceFilter.SuppPartyId != 0) strSql += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
		// "--All--" turns the station filter off; any other value must equal IM_Remarks2.
		if (ObjInvoiceFilter.StationType.ToString() != "--All--") strSql = strSql + " and M.IM_Remarks2=@StationType";
		if (ObjInvoiceFilter.AgentId != 0) strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
		// An empty InvoiceNo skips this filter; otherwise the invoice number must match exactly.
		if (ObjInvoiceFilter.InvoiceNo != "") strSql =strSql +" and M.IM_InvoiceNo=@InvoiceNo";
		// A non-empty Suffix drops invoices whose IM_Prefix equals it.
		if( ObjInvoiceFilter .Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
			strSql = strSql +" and M.IM_Prefix !=@Suffix"; 						  
		// A null or empty CommFlag leaves invoices of every commission flag in the result.
		if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag != "" )
			strSql = strSql + " and M.IM_CommFlag  = @CommFlag";
		// -1 means no bound, and both bounds are inclusive; for example, AmountFrom 1000 with
		// AmountTo -1 keeps bills of 1000 and more.
		if (ObjInvoiceFilter.AmountFrom != -1) strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
		if (ObjInvoiceFilter.AmountTo != -1) strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
		if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
		{
		// The due date is IM_Date plus IM_PymtDays days; for example, 1 Mar plus 30 days is 31
		// Mar, which is kept when DueDate is 5 Apr. Other BillType values add no condition.
		if (ObjInvoiceFilter.BillType == "Due Bills") strSql = strSql +" and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '"+ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'" + Environment.NewLine;
		}
		// Only a positive UserId filters by user.
		if (ObjInvoiceFilter.UserId > 0) strSql += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;

		MySqlDataAdapter aptr = new MySqlDataAdapter(strSql, cn);
		// All four parameters are bound every time; a parameter whose name is not in the SQL text
		// has no effect on the query.
		aptr.SelectCommand.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
		aptr.SelectCommand.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
		aptr.SelectCommand.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
		aptr.SelectCommand.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
		DataTable dt1 = new DataTable();
		aptr.Fill(dt1);
		cn.Close();
					// Ids becomes a comma list for the IN clauses; for example, rows 7, 9 and 12
					// give "7,9,12," and the trailing comma is cut below.
					string Ids = "";
					for (int k = 0; k < dt1.Rows.Count; k++)
					{
						Ids += dt1.Rows[k]["IM_Id"].ToString() + ",";
					}

					// With no matching ids, pass two is skipped and dt keeps whatever the caller
					// passed in.
					if (Ids.Length > 0)
					{
						Ids = Ids.Substring(0, Ids.Length - 1);

						// A fresh table is created, so earlier contents of the caller's table are
						// not mixed with the new rows.
						dt = new DataTable();
						cn = objCmp.ConnectForReader(0);

						// ACID is the IT_RefId found in the IT join, or 0 when none exists.
						// NetAmount treats a missing bank or cash total as 0; for example, bank
						// 500 with no cash rows gives 500.
						strSql = "  select *,ifnull(IT.IT_REFId,0)ACID, (ifnull(BankAmt,0)+ifnull(CashAmt,0)) NetAmount from ( " + Environment.NewLine;
						strSql = strSql + "select M.*, A.Am_AccName CustMain, B.Am_AccName CustName ,C.Am_AccName SuppMain ,D.Am_AccName SuppName, E.Am_AccName AgentName" + Environment.NewLine;
						// These are inner joins, so an invoice is dropped if any of its party,
						// customer, supplier party, supplier or agent ids has no account_master
						// row.
						strSql += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,account_master E";
						strSql += " where  M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId and  IM_Prefix != 'AC'";
						strSql = strSql + " AND M.IM_Id in (" + Ids + ") ";
						strSql = strSql + " ) A" + Environment.NewLine;
						// IT lists, once per invoice, each id referenced by an 'AC'
						// invoice_transaction row; the GROUP BY keeps an invoice with several such
						// rows from being repeated.
						strSql = strSql + "     left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC'  and    IT_RefId  in (" + Ids + ")  group by IT_RefId) IT on ";
						strSql += "  A.IM_Id = IT.IT_RefId ";
						// B sums reference amounts of type 'IS' for each invoice. The explicit "is
						// null" keeps rows with no flag, because NOT IN on a null flag gives no
						// match. This subquery is not limited to Ids, and R_Clear, R_Date and R_No
						// are not aggregated.
						strSql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No  from reference where ";
						strSql += " R_RefType = 'IS' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B On B.R_RefId = A.IM_Id ";
						// P adds up the PYMT amounts posted to any account in the bank group
						// oGlobal.GrpBank, giving one total per invoice.
						strSql = strSql + " left join (select R_RefId RefIdB ,sum(R_Amt) BankAmt from reference_transaction   " + Environment.NewLine;
						strSql = strSql + " WHERE R_Type = 'PYMT' and R_AccId in(select AM_AccId from account_master where AM_GrpNo = " + oGlobal.GrpBank + ")" + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId) P ON A.IM_ID = P.RefIdB" + Environment.NewLine;
						// Q totals PYMT amounts posted to the single cash account,
						// oGlobal.cashAcc.
						strSql = strSql + " left join (SELECT R_RefId RefIdC,sum(R_Amt) CashAmt from reference_transaction   " + Environment.NewLine;
						strSql = strSql + " WHERE  R_Type = 'PYMT' and R_AccId = " + oGlobal.cashAcc + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId,R_AccId) Q ON A.IM_ID = Q.RefIdC" + Environment.NewLine;
						// R, S, T, U and V each total PYMT amounts for one charge account (chrg2,
						// chrg3, chrg4, chrg5, chrg9) into their own column. Each gives at most
						// one row per invoice, and the column stays NULL when nothing was posted.
						strSql = strSql + " left join (select R_RefId RefId2,sum(R_Amt) Charg2Amt from reference_transaction   " + Environment.NewLine;
						strSql = strSql + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg2 + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId,R_AccId) R ON A.IM_ID = R.RefId2" + Environment.NewLine;
						strSql = strSql + " left join (select R_RefId RefId3,sum(R_Amt) Charg3Amt from reference_transaction   " + Environment.NewLine;
						strSql = strSql + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg3 + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId,R_AccId) S ON A.IM_ID = S.RefId3" + Environment.NewLine;
						strSql = strSql + " left join (select R_RefId RefId4,sum(R_Amt) Charg4Amt from reference_transaction   " + Environment.NewLine;
						strSql = strSql + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg4 + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId,R_AccId) T ON A.IM_ID = T.RefId4" + Environment.NewLine;
						strSql = strSql + " left join (select R_RefId RefId5,sum(R_Amt) Charg5Amt from reference_transaction   " + Environment.NewLine;
						strSql = strSql + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg5 + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId,R_AccId) U ON A.IM_ID = U.RefId5" + Environment.NewLine;
						strSql = strSql + " left join (select R_RefId RefId9,sum(R_Amt) Charg9Amt from reference_transaction    " + Environment.NewLine;
						strSql = strSql + " where  R_Type = 'PYMT' and R_AccId = " + oGlobal.chrg9 + Environment.NewLine;
						strSql = strSql + " And R_RefId  in (" + Ids + ")  ";
						strSql = strSql + " group by R_RefId,R_AccId) V ON A.IM_ID = V.RefId9" + Environment.NewLine;
						MySqlDataAdapter aptr1 = new MySqlDataAdapter(strSql, cn);
						aptr1.Fill(dt);
						cn.Close();
					}
				}

		catch (Exception ex) { LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage); }
		}


		/// <summary>
		/// Copies uncleared purchase invoices in a date range into report records, one Save per
		/// row. A non-empty DBName reads from that database instead and stamps CmpName on each
		/// record.
		/// </summary>
		public void InsertData_FromPurchaseInvoice_ToRptInvoice(InvoiceFilter ObjFilter, string DBName, string CmpName)
			{
			try
				{
					DataTable dt = new DataTable();
					string cd1 = ObjFilter.FromDate.ToString("yyyy-MM-dd");
					string cd2 = ObjFilter.ToDate.ToString("yyyy-MM-dd");

					// An empty DBName means the default connection, and later the global company
					// name.
					if (DBName == "")
					{
						cn = objCmp.ConnectForReader(0);
					}
					else
					{
						cn = objCmp.ConnectForNewConnection(DBName);
					}

					String strSql = "";
					// The outer query adds received totals to each purchase, using 0 where no
					// matching row exists.
					strSql = strSql + " select A.*,ifnull(B.RcvdAmt,0) RcvdAmt,ifnull(R1.TotalRcvd,0) TotalRcvd,ifnull(V.VchAmt,0) VchAmt ,B.R_Date  " + Environment.NewLine;
					strSql = strSql + " from ( " + Environment.NewLine;
					strSql = strSql + " select IM.*,AM.AM_AccName CustName,AM1.AM_AccName Agentname,AD.AD_City CustCity  " + Environment.NewLine;
					strSql = strSql + "  from  purchase_master IM,reference R ,   account_master AM  , account_master AM1 ,  account_detail AD " + Environment.NewLine;
					strSql = strSql + "  WHERE   IM.IM_CUstId = AM.AM_AccId and IM.IM_AgentId = AM1.AM_AccId " + Environment.NewLine;
					// The inner join to reference keeps only purchases with an R_Type 'P' row
					// whose R_Clear is not 'T'. A NULL R_Clear also fails the != test. A purchase
					// with several such rows appears once per row.
					strSql = strSql + "  and IM.IM_CUstId = AD.AD_AccId AND  IM.IM_Id =R.R_Id   AND  R.R_Type = 'P' AND R.R_Clear != 'T'" + Environment.NewLine;
					if (ObjFilter.CustId > 0) { strSql = strSql + " and IM.IM_CustId = " + ObjFilter.CustId; }
					if (ObjFilter.AgentId > 0) { strSql = strSql + " and IM.IM_AgentId = " + ObjFilter.AgentId; }
					// A non-empty City limits the result to customers whose account_detail city
					// matches.
					if (ObjFilter.City.Length > 0) { strSql = strSql + " and AD.AD_City = @City"; }
					// date() drops the time part, so purchases at any time on the last day are
					// included.
					strSql = strSql + "  and date(IM.IM_Date) BETWEEN ('" + cd1 + "') and ('" + cd2 + "')";
					strSql = strSql + "  ORDER BY IM.IM_Date, IM.IM_InvoiceNo) A " + Environment.NewLine;
					strSql = strSql + " left join " + Environment.NewLine;
					// B gives the total received per purchase; R_Date is not aggregated and comes
					// from one row of the group.
					strSql = strSql + " (select Sum(R_Amt) RcvdAmt,R_RefId,R_Date from reference where R_RefType = 'P' " + Environment.NewLine;
					strSql = strSql + "  group by R_RefId ) B On " + Environment.NewLine;
					strSql = strSql + "  A.IM_Id = B.R_RefId " + Environment.NewLine;
					strSql = strSql + "  left join  " + Environment.NewLine;
					// V and R1 are totals per customer account, not per invoice, so every purchase
					// of the same customer carries the same VchAmt and TotalRcvd.
					strSql = strSql + "  (select Sum(V_Amt) VchAmt,V_AccId  from vouchers " + Environment.NewLine;
					strSql = strSql + "  where V_EntryType = 'PYMT'  Group by V_AccId) V " + Environment.NewLine;
					strSql = strSql + " on A.IM_CustId = V.V_ACCId " + Environment.NewLine;
					strSql = strSql + " left join  " + Environment.NewLine;
					strSql = strSql + " (select Sum(R_Amt) TotalRcvd,R_AccId  from reference " + Environment.NewLine;
					strSql = strSql + "  where R_Type = 'PYMT'  Group by R_AccId) R1 " + Environment.NewLine;
					strSql = strSql + " on A.IM_CustId = R1.R_AccId " + Environment.NewLine;



					MySqlDataAdapter aptr = new MySqlDataAdapter(strSql, cn);
					// @City is bound even when the City filter was not added; it then has no
					// effect.
					aptr.SelectCommand.Parameters.AddWithValue("@City", ObjFilter.City);
					aptr.Fill(dt);
					cn.Close();

					// Each row becomes one Rpt_InvoiceCMP, tagged with the same oGlobal.MacId.
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						Rpt_InvoiceCMP ObjIM = new Rpt_InvoiceCMP();

						// Columns without a guard are converted directly. An empty or DBNull value
						// throws, which ends the loop in the catch and leaves earlier rows saved.
						ObjIM.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
						ObjIM.MacId__IM_MacId = oGlobal.MacId;
						ObjIM.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[i]["IM_RecId"].ToString());
						ObjIM.UserId__IM_UserId = Convert.ToInt32(dt.Rows[i]["IM_UserId"].ToString());
						ObjIM.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();

						// Guarded columns skip the assignment when empty, so the property keeps
						// its default.
						if (dt.Rows[i]["IM_TaxTypeId"] != null && dt.Rows[i]["IM_TaxTypeId"].ToString() != "")
						{
							ObjIM.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
						}

						if (dt.Rows[i]["IM_InvoiceTypeId"] != null && dt.Rows[i]["IM_InvoiceTypeId"].ToString() != "")
						{
							ObjIM.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt.Rows[i]["IM_InvoiceTypeId"].ToString());
						}

						ObjIM.InvNo__IM_InvNo = Convert.ToInt32(dt.Rows[i]["IM_InvNo"].ToString());

						if (dt.Rows[i]["IM_Date"] != null && dt.Rows[i]["IM_Date"].ToString() != "")
						{
							ObjIM.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
						}
						ObjIM.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();

						// The company INI setting is read once per row and defaults to "T". With
						// "T", prefix "PB" and number "12" give "PB - 12".
						if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceList", "SetPrefix", "T") == "T")
						{
							string pref = dt.Rows[i]["IM_Prefix"].ToString();
							ObjIM.InvoiceNumber__IM_InvoiceNo = pref + " - " + ObjIM.InvoiceNumber__IM_InvoiceNo;
						}

						// A non-empty suffix is appended the same way; for example, "PB - 12" with
						// suffix "A" becomes "PB - 12 - A".
						if (dt.Rows[i]["IM_Suffix"] != null && dt.Rows[i]["IM_Suffix"].ToString() != "")
						{
							string suff = dt.Rows[i]["IM_Suffix"].ToString();
							ObjIM.InvoiceNumber__IM_InvoiceNo = ObjIM.InvoiceNumber__IM_InvoiceNo + " - " + suff;
						}
						else
						{
							ObjIM.InvoiceNumber__IM_InvoiceNo = ObjIM.InvoiceNumber__IM_InvoiceNo;
						}

						if (dt.Rows[i]["IM_EntryDate"] != null && dt.Rows[i]["IM_EntryDate"].ToString() != "")
						{
							ObjIM.EntryDate__IM_EntryDate = Convert.ToDateTime(dt.Rows[i]["IM_EntryDate"].ToString());
						}

						ObjIM.OrderNo__IM_OrderNo = dt.Rows[i]["IM_OrderNo"].ToString();
						if (dt.Rows[i]["IM_OrderDate"] != null && dt.Rows[i]["IM_OrderDate"].ToString() != "")
						{
							ObjIM.OrderDate__IM_OrderDate = Convert.ToDateTime(dt.Rows[i]["IM_OrderDate"].ToString());
						}
						ObjIM.ChallanNo__IM_ChallanNo = dt.Rows[i]["IM_ChallanNo"].ToString();
						if (dt.Rows[i]["IM_ChallanDate"] != null && dt.Rows[i]["IM_ChallanDate"].ToString() != "")
						{
							ObjIM.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt.Rows[i]["IM_ChallanDate"].ToString());
						}
						ObjIM.LRNo__IM_LRNo = dt.Rows[i]["IM_LRNo"].ToString();
						if (dt.Rows[i]["IM_LRDate"] != null && dt.Rows[i]["IM_LRDate"].ToString() != "")
						{
							ObjIM.LRDate__IM_LRDate = Convert.ToDateTime(dt.Rows[i]["IM_LRDate"].ToString());
						}
						ObjIM.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
						ObjIM.OtherRef__IM_OtherRef = dt.Rows[i]["IM_OtherRef"].ToString();
						ObjIM.BaleNo__IM_BaleNo = dt.Rows[i]["IM_BaleNo"].ToString();
						ObjIM.NoOfBale__IM_NoOfBale = dt.Rows[i]["IM_NoOfBale"].ToString();
						ObjIM.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();

						ObjIM.PartyId__IM_CPartyId = Convert.ToInt32(dt.Rows[i]["IM_CPartyId"].ToString());
						ObjIM.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["IM_CustId"].ToString());

						if (dt.Rows[i]["IM_DeliverDate"] != null && dt.Rows[i]["IM_DeliverDate"].ToString() != "")
						{
							ObjIM.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt.Rows[i]["IM_DeliverDate"].ToString());
						}

						ObjIM.CustomerAddress1__IM_CustAdd1 = dt.Rows[i]["IM_CustAdd"].ToString();
						ObjIM.PartyId__IM_CPartyId = Convert.ToInt32(dt.Rows[i]["IM_CPartyId"].ToString());
						ObjIM.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt.Rows[i]["IM_SPartyId"].ToString());
						ObjIM.SuppId__IM_SuppId = Convert.ToInt32(dt.Rows[i]["IM_SuppId"].ToString());
						ObjIM.CustCity__IM_CustCity = dt.Rows[i]["CustCity"].ToString();
						ObjIM.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesDrAccId"].ToString());
						ObjIM.AgentId__IM_AgentId = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
						ObjIM.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt.Rows[i]["IM_SubAgentId"].ToString());
						ObjIM.HasteId__IM_HasteId = Convert.ToInt32(dt.Rows[i]["IM_HasteId"].ToString());
						// The name is resolved through GetAgentName for each row, using the
						// HasteId just read.
						ObjIM.HasteName__IM_HasteName = GetAgentName(ObjIM.HasteId__IM_HasteId);
						ObjIM.TransportName__IM_Transport = dt.Rows[i]["IM_Transport"].ToString();
						ObjIM.From__IM_From = dt.Rows[i]["IM_From"].ToString();
						ObjIM.To__IM_To = dt.Rows[i]["IM_To"].ToString();
						ObjIM.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_DeliveryAt"].ToString();
						ObjIM.Freight__IM_Freight = dt.Rows[i]["IM_Freight"].ToString();
						ObjIM.Weight__IM_Weight = dt.Rows[i]["IM_Weight"].ToString();
						ObjIM.Courier__IM_Courier = dt.Rows[i]["IM_Courier"].ToString();
						ObjIM.Insurance__IM_Insurance = dt.Rows[i]["IM_Insurance"].ToString();
						ObjIM.Rno__IM_RNo = dt.Rows[i]["IM_Rno"].ToString();
						ObjIM.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
						ObjIM.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
						ObjIM.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
						ObjIM.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
						ObjIM.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
						ObjIM.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();
						ObjIM.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
						ObjIM.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
						// NetAmt receives the received total from B, not a bill figure; ifnull
						// turns a missing total into 0, so this branch always assigns.
						if (dt.Rows[i]["RcvdAmt"] != null && dt.Rows[i]["RcvdAmt"].ToString() != "")
						{
							ObjIM.NetAmt__IM_NetAmt = Convert.ToDouble(dt.Rows[i]["RcvdAmt"].ToString());
						}
						// R_Date is NULL when no 'P' reference row exists, and RcvdDate then stays
						// unset.
						if (dt.Rows[i]["R_Date"] != null && dt.Rows[i]["R_Date"].ToString() != "")
						{
							ObjIM.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dt.Rows[i]["R_Date"].ToString());
						}
						ObjIM.AddInStock__IM_AddInStock = dt.Rows[i]["IM_AddInStock"].ToString();
						ObjIM.VoucherId__IM_VoucherId = Convert.ToInt64(dt.Rows[i]["IM_VoucherId"].ToString());
						ObjIM.PymtDays__IM_PymtDays = Convert.ToInt32(dt.Rows[i]["IM_PymtDays"].ToString());
						ObjIM.PaymentRemarks__IM_PaymentRemarks = dt.Rows[i]["IM_PaymentRemarks"].ToString();

						if (dt.Rows[i]["IM_ChallanIds"] != null && dt.Rows[i]["IM_ChallanIds"].ToString() != "")
						{
							ObjIM.ChallanId__IM_ChallanIds = dt.Rows[i]["IM_ChallanIds"].ToString();
						}

						ObjIM.Paid__IM_Paid = dt.Rows[i]["IM_Paid"].ToString();
						ObjIM.Cleared__IM_Cleared = dt.Rows[i]["IM_Cleared"].ToString();
						ObjIM.PymtDays__IM_PymtDays = Convert.ToInt32(dt.Rows[i]["IM_PymtDays"].ToString());

						if (dt.Rows[i]["IM_NetPymtDays"] != null && dt.Rows[i]["IM_NetPymtDays"].ToString() != "")
						{
							ObjIM.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt.Rows[i]["IM_NetPymtDays"].ToString());
						}

						AmiGridView Obj = new AmiGridView();
						// The bill amount is turned into words by AmiGridView.CurrencyToWord, and
						// " only /-" is added to the end.
						string BillAmountWords = AmiGridView.CurrencyToWord(ObjIM.BillAmt__IM_BillAmt, "");
						ObjIM.BillAmountInWords__IM_BillAountInWords = BillAmountWords + " only /-";
						ObjIM.CustomerName__IM_CustName = dt.Rows[i]["CustName"].ToString();
						ObjIM.AgentName__IM_AgentName = dt.Rows[i]["Agentname"].ToString();

						// The company name follows the connection choice: the global name for the
						// default database, or the name passed in for DBName.
						if (DBName == "")
						{
							ObjIM.CmpName__IM_CmpName = oGlobal.CmpName;
						}
						else
						{
							ObjIM.CmpName__IM_CmpName = CmpName;
						}
						// Each record is flagged "New" and passed to ObjAmiDL.Save as an AmiData.
						ObjIM.SaveFlag = "New";
						AmiData ObjData = new AmiData();
						ObjData = ObjIM;
						ObjAmiDL.Save(ObjData);
					}

				}

			catch (Exception ex)
				{
				// The message is shown, logged and not rethrown, so the caller gets no signal of
				// failure.
				LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
				}
			}

		#endregion
		}
	}
