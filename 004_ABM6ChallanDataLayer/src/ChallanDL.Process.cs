/*
 * Runs MySQL queries for challans. The reads fill a caller-supplied DataTable with pending
 * job-work lines, with filtered challan lists or with one challan's lines; one method deletes a
 * challan together with its stock rows, and the save methods store lists one item at a time
 * through ObjAmiDL.Save. Each method connects through objCmp into the shared cn field. On any
 * exception a method builds LogMessage, shows it in a message box and writes it to oGlobal.objLog,
 * and int-returning methods then return 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {

	/// <summary>
	/// Fills dt with lines of the jobs in JobId that are not cleared, adds what other challans have
	/// already issued as OutPcs, and sets PendingPcs = TotalMtrs - OutPcs. For example, 100 total
	/// with 40 issued gives 60 pending, and with no issued rows OutPcs is 0 and PendingPcs is 100.
	/// When flag is true, lines are grouped per item and job, with colours concatenated and
	/// quantities summed, and issues are matched by item only. When flag is false, each line is
	/// kept and is also matched on IT_SrNo against IT_Flag.
	/// </summary>
	public void ReadAll_PendingProcess3(ref DataTable dt, long EditId, string JobId, bool flag)
	{
		try
		{
			cn = objCmp.ConnectForReader(0);
			// JobId is reduced to numeric ids because it is spliced into both IN lists. A null or
			// empty JobId leaves an empty IN list, which MySQL rejects, so the call ends in the
			// catch block with dt unfilled.
			JobId = ToSafeIdList(JobId);
			string sSql = "";
			sSql = "  select A.*,ifnull(B.OutPcs,0) OutPcs,A.TotalMtrs -ifnull(B.OutPcs,0) PendingPcs  from (  ";
			sSql += "  select IM_Id,IM_ChallanNo,IM_InvoiceNo,IM_CustRefNo,IM_CustId,AM_AccName CustName,IM_Note2 ,I.IM_ItemName ItemName , G.IM_ItemName GrpName,IT.*,Q.IM_ItemName Quality,IM.IM_HasteId ";
			MySql.Data.MySqlClient.MySqlDataAdapter da;
			if (flag)
			{
				sSql += "  ,group_concat(distinct(IT_Desc1)) Color,sum(IT_StockQty) TotalMtrs ";
			}
			else
			{
				sSql += "  ,IT_Desc1 Color,IT_StockQty TotalMtrs ";
			}
			sSql += " from jobwork_master IM, account_master AM,jobwork_transaction IT,Items I ,Items G,Items Q ";
			sSql += " where IM.IM_CustId = AM.AM_AccId and IT.IT_Id = IM.IM_Id and IT.IT_ItemId = I.IM_ItemId and IM.IM_HasteId = Q.IM_ItemId  and I.IM_GrpNo = G.IM_ITemId ";
			sSql += "  and ( IT.IT_Cleared != 'T' ";
			if (EditId > 0)
			{
				// While editing, jobs already referenced by the edited challan are kept even when
				// their lines are marked cleared.
				sSql += " or IM_Id in (select IT_refId from challan_transaction where IT_Id = " + EditId + ")  ";
			}
			sSql += " )";
			sSql += "   and  IM.IM_Prefix  = 'P3'  and  IM.IM_Id  in ( " + JobId + " )";

			if (flag)
			{
				sSql += "  group by IT_ItemId ,IT_Id";
			}

			sSql += " ) A  left join ";
			sSql += "(select sum(IT_StockQty) OutPcs ,IT_RefId RefId,IT_ItemId ItemId,IT_Flag SrNo ";
			// Rows of the challan being edited are left out of OutPcs, so its own quantities count
			// as pending again.
			sSql += " from challan_transaction where IT_RefId in (" + JobId + ") and IT_Id != " + EditId + " group by IT_RefId,IT_ItemId ";
			if (flag == false)
			{
				sSql += " ,IT_Flag ";
			}
			sSql += "  ) B on A.IM_Id = B.RefId and A.IT_ItemId =B.ITemId ";

			if (flag == false)
			{
				sSql += "  and A.IT_SrNo = B.SrNo";
			}
			da = new MySql.Data.MySqlClient.MySqlDataAdapter(sSql, cn);
			da.Fill(dt);
			cn.Close();
		}
		catch (Exception ex)
		{
			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
		}
	}

	/// <summary>
	/// Splits on commas, trims spaces and single quotes from each part, and keeps only the parts
	/// that parse as long. For example, "12, '15',abc" becomes "12,15". Null or empty input is
	/// returned unchanged.
	/// </summary>
	private static string ToSafeIdList(string ids)
	{
		if (string.IsNullOrEmpty(ids))
		{
			return ids;
		}
		List<string> parts = new List<string>();
		foreach (string part in ids.Split(','))
		{
			long id;
			if (long.TryParse(part.Trim(' ', '\''), out id))
			{
				parts.Add(id.ToString());
			}
		}
		return string.Join(",", parts);
	}

	/// <summary>
	/// Fills dt with challan master rows joined to customer, supplier, quality item and sales
	/// account names, narrowed by each filter field that is set. It then left-joins invoice_master
	/// on IM_ChallanIds, so InvNo is null where no invoice matches.
	/// </summary>
	public void ReadAll_Challan_Process(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
	{
		try
		{
			cn = objCmp.ConnectForReader(0);
			string sSql = "";
			string fDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
			string tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
			MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
			sSql = "   SELECT * FROM ( ";

			sSql += " select M.*, A.Am_AccName CustName ,B.AM_AccName SuppName,I.IM_ItemName Quality,S.AM_AccName SalesAcc";
			sSql += "  from challan_master M, account_master A, account_master B,items I,account_master S";
			sSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId   and I.IM_ItemId = M.IM_HasteId  and S.AM_AccId = M.IM_SalesAccId ";
			if (ObjInvoiceFilter.CustId > 0)
			{
				sSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
			}
			if (ObjInvoiceFilter.HasteId > 0)
			{
				sSql += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId;
			}
			if (ObjInvoiceFilter.ItemGrpNo > 0)
			{
				sSql += " and I.IM_GrpNo =" + ObjInvoiceFilter.ItemGrpNo;
			}

			if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
			{
				// The range bounds come from strStartNum and strEndNum as parameters, although the
				// presence check looks at InvoiceNo.
				sSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
				cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
				cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
			}
			if (ObjInvoiceFilter.ChallanNo != null && ObjInvoiceFilter.ChallanNo.ToString() != "")
			{
                sSql += " and M.IM_CustRefNo like @ChallanNo";
				cmd.Parameters.AddWithValue("@ChallanNo", "%" + ObjInvoiceFilter.ChallanNo + "%");
			}
			// 'T' keeps only cleared challans and 'F' keeps all others; any other value adds no
			// condition.
			if (ObjInvoiceFilter.Cleared.ToString() != "")
			{
				if (ObjInvoiceFilter.Cleared == 'T')
				{
					sSql += " and M.IM_Cleared = 'T' ";
				}
				else if (ObjInvoiceFilter.Cleared == 'F')
				{
					sSql += " and M.IM_Cleared != 'T' ";
				}
			}

			if (ObjInvoiceFilter.SalesId > 0)
			{
				sSql += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
			}

			// A set EditId selects that single challan and skips the year and date conditions.
			if (ObjInvoiceFilter.EditId > 0)
			{
				sSql += " and M.IM_Id = " + ObjInvoiceFilter.EditId + "";
			}
			else
			{

				// The year condition is added only when the whole filter range lies inside the
				// company's FromDate..ToDate. The date range compares date(IM_Date) and includes
				// both ends.
				if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
				{
					sSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
				}
				sSql += "  and  date(M.IM_Date) BETWEEN  ('" + fDate + "') and ('" + tDate + "') ";
			}
			sSql += " Order by M.IM_Date,M.IM_InvNo ";
			sSql += " )A left join   (select IM_InvoiceNo InvNo,IM_Id from invoice_master )IM ON A.IM_ChallanIds = IM.IM_Id ";
			sSql += " Order by A.IM_Date,A.IM_InvNo ";
			cmd.CommandText = sSql;
			cmd.Connection = cn;
			MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd);
			da.Fill(dt);
			cn.Close();
		}
		catch (Exception ex)
		{
			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
		}
	}

	/// <summary>
	/// Deletes the master and transaction rows for Id in one command. It then reads the distinct
	/// items of that Id's stock_master rows of voucher type 'C', deletes those rows, and reruns the
	/// opening/closing stock update for each item. Last, it calls Clear_Process when RefId is
	/// non-empty. It returns 1 on success and 0 on any exception, and the catch does no rollback of
	/// steps already run.
	/// </summary>
	public int DeleteChallan_Process(long Id, string RefId, string ItemFlag)
	{
		try
		{

			cn = objCmp.ConnectForReader(0);
			string qry = "";
			qry = "   delete from challan_master where IM_Id = " + Id + "  ; " + System.Environment.NewLine;
			qry += "  delete from challan_transaction  where IT_Id = " + Id + " ; ";
			MySql.Data.MySqlClient.MySqlCommand cmds = new MySql.Data.MySqlClient.MySqlCommand(qry, cn);
			cmds.ExecuteNonQuery();

			cn = objCmp.ConnectForReader(0);
			string str;
			// The item ids must be read before the delete below removes the rows; grouping by
			// S_ItemId gives one row per item, so each item is updated once.
			str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C'  group by S_ItemId  ";
			MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(str, cn);
			DataTable dtIT = new DataTable();
			da.Fill(dtIT);
			cn = objCmp.ConnectForReader(0);
			str = "delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'";
			cmds = new MySql.Data.MySqlClient.MySqlCommand(str, cn);
			cmds.ExecuteNonQuery();
			int T;
			for (T = 0; T <= dtIT.Rows.Count - 1; T++)
			{
				long ItId = long.Parse(dtIT.Rows[T]["S_ItemId"].ToString());
				ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItId, objCmp, oGlobal, ObjAmiDL);
			}
			// A null RefId throws here after all deletes have run, so the method returns 0.
			if (RefId.Length > 0)
			{
				Clear_Process(RefId, 0, ItemFlag);
			}
			return 1;
		}
		catch (Exception ex)
		{

			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
			return 0;
		}
	}

	/// <summary>
	/// Fills dt with the lines of challan Id in IT_SrNo order, each with its item name, group
	/// number and group name. The inner join with challan_master drops lines that have no master
	/// row.
	/// </summary>
	public void Read_Trnsaction_Challan(long Id, string RefId, ref DataTable dt)
	{
		try
		{
			cn = objCmp.ConnectForReader(0);
			string sSql = "";
			sSql = " select IT.*,I.IM_ItemName ItemName ,I.IM_GrpNo GrpNo,G.IM_ItemName GrpName from  ";
			sSql += " challan_transaction IT ,challan_master IM ,Items I,Items G  ";
			sSql += "where IT.IT_Id = IM.IM_Id and IT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId ";

			sSql += "and IT.IT_Id = " + Id + " ";


			sSql += " order by IT.IT_SrNo";
			MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(sSql, cn);
			da.Fill(dt);
			cn.Close();
		}
		catch (Exception ex)
		{

			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
		}
	}

	/// <summary>
	/// Returns the highest IT_flag among invoice_transaction rows for order Id, plus one; for
	/// example, a maximum of 3 returns 4, and no rows returns 1. A null maximum or a value outside
	/// the Int16 range makes the conversion throw, so the method returns 0.
	/// </summary>
	public int GetTotalSRFlagForZENVATEC(long Id)
	{
		try
		{
			cn = objCmp.ConnectForReader(1);
			string qry = "select  max(IT_flag) TotalFlag from invoice_transaction  WHERE IT_ORDERId = " + Id + " GROUP BY IT_ORDERId ";
			MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(qry, cn);
			Int32 SrFlg = 0;
			MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();
			if (dr.HasRows)
			{
				dr.Read();
				SrFlg = Convert.ToInt16(dr["TotalFlag"].ToString());
			}
			SrFlg += 1;
			dr.Close();

			return SrFlg;
		}
		catch (Exception ex)
		{
			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
			return 0;
		}
	}
	/// <summary>
	/// For each challan, sets SaveFlag to "New", takes the machine id from oGlobal and writes
	/// BillAmt in words before saving. An exception stops the loop, leaving earlier items saved and
	/// later ones unsaved.
	/// </summary>
	public void SaveFromAccessToSql_ChallanMaster(List<ABM6_Challan.Defination.Challan> LstInvoice)
	{
		try
		{
			int msg;
			for (var i = 0; i <= LstInvoice.Count - 1; i++)
			{
				LorraTor.AmiData dt = new LorraTor.AmiData();
				LstInvoice[i].SaveFlag = "New";
				LstInvoice[i].MacId__IM_MacId = oGlobal.MacId;
				LstInvoice[i].AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(LstInvoice[i].BillAmt__IM_BillAmt, "");
				dt = LstInvoice[i];
				msg = ObjAmiDL.Save(dt);
			}
		}
		catch (Exception ex)
		{
			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
		}
	}

	/// <summary>
	/// Works like the master save, marking each line "New" before saving, but does not set a
	/// machine id or amount in words.
	/// </summary>
	public void SaveFromAccessToSql_ChallanTansaction(List<ChallanTransaction> LstInvoice)
	{
		try
		{
			int msg;
			for (var i = 0; i <= LstInvoice.Count - 1; i++)
			{

			    LorraTor.AmiData dt = new LorraTor.AmiData();
                LstInvoice[i].SaveFlag = "New";
				dt = LstInvoice[i];
				msg = ObjAmiDL.Save(dt);
			}
		}
		catch (Exception ex)
		{
			LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			System.Windows.Forms.MessageBox.Show(LogMessage);
			oGlobal.objLog.WriteExceptionLog(LogMessage);
		}
	}


    }
}
