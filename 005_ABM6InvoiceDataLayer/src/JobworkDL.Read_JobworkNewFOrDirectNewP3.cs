/*
 * Loads jobwork lines for one or more customers and returns them as Jobwork objects, one per
 * master/transaction pair, each carrying a single Item. A comma-separated id string becomes a
 * parameterised IN list. One query joins the master and transaction rows with account and item
 * names, keeping uncleared lines with prefix 'JI' and suffix 'P1', and left-joins the summed
 * pieces from 'jo-p'/'p3' rows that point back at each line. Rows are read through the class's
 * shared cn connection. On any error the method shows a message box, writes the log and returns
 * null, so callers must tell null (failure) apart from an empty list (no matching rows).
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
	public partial class JobworkDL
	{
		#region Variable



		#endregion

		#region Read aCQCR for New Order

		/// <summary>
		/// Id is a comma-separated list of customer ids, optionally single-quoted, such as "12,
		/// '15'". A master with three uncleared lines yields three objects whose header fields are
		/// identical and whose Item fields differ. A null Id throws inside the try and so returns
		/// null.
		/// </summary>
		public List<Jobwork> Read_JobworkNewFOrDirectNewP3(string Id)
		{
			// Declared outside the try so the catch block can close a reader that is still open.
			MySqlDataReader dr_FO = null;
			try
			{
				// Sets the class-level cn field, which is shared with the other members of this
				// partial class. This method does not close the connection.
				cn = objCmp.ConnectForReader(0);

				string WAC = "";
				string ID = "";

				List<Jobwork> objLst = new List<Jobwork>();

				// Split keeps empty entries, so an empty Id gives one element "" and the query
				// then runs with a single empty-string parameter.
				string[] CustIds = Id.Split(',');
				string InList = "";
				// Builds one placeholder per id. Three ids give "@CustId0,@CustId1,@CustId2", and
				// the loop that binds values below must produce the same names in the same order.
				for (int p = 0; p < CustIds.Length; p++)
				{
					InList = InList + (p > 0 ? "," : "") + "@CustId" + p;
				}

				// Derived table A uses inner joins only, so a line whose customer, account detail,
				// supplier-party item, sales account, item or raw-material item has no matching
				// row is dropped. A customer with several account_detail rows makes each line
				// appear once per detail row.
				WAC = WAC + " " +

                    "      SELECT * FROM (  select M.*,IT.*, A.Am_AccName WorkerName ,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName  " +

  " ,B.IM_ItemName SuppName, C.AD_City City,D.AM_AccName SalesAcc      " +
                    " from jobwork_master M,jobwork_transaction IT, account_master A, items B,account_detail C,account_master D ,items I,items I1  " +
                    " where  M.IM_CustId=A.AM_AccId   " +

  "  and M.IM_SpartyId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId   " +

  "  and M.IM_SalesAccId = D.AM_AccID AND  M.IM_ID = IT.IT_ID and IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId " +
                    " and M.IM_CustId  in (" + InList + ")   and IT.IT_CLEARED != 'T' AND M.IM_Prefix = 'JI' AND M.IM_Suffix = 'P1'  ) A";

                    // Derived table B sums IT_PCS over 'jo-p'/'p3' rows grouped by item, serial
                    // number and challan id. It matches A where that challan id equals A's
                    // transaction IT_ID and the item and serial also agree. Lines with no such
                    // rows still come through, with RCVDPcs as NULL.
                    WAC = WAC + " " + "    left join (SELECT SUM(JT.IT_PCS) RCVDPcs,JT.IT_challanID,MAX(JM.IM_ID AND JT.IT_ID) , JT.it_itemid,JT.it_refsrno FROM  " +

                          "  jobwork_transaction JT, jobwork_master JM WHERE JM.IM_ID = JT.IT_ID AND  JM.IM_SUFFIX = 'p3'  " +

                          "  and jm.im_prefix = 'jo-p'  GROUP BY JT.it_itemid,JT.it_refsrno,JT.it_CHALLANID)B ON B.IT_challanID = A.IT_ID  and B.it_itemid = A.IT_ItemId and B.it_refsrno = A.IT_Srno   ";

				MySqlCommand cmd_FO = new MySqlCommand(WAC, cn);
				for (int p = 0; p < CustIds.Length; p++)
				{
					// Whitespace is trimmed first and then surrounding single quotes, so " '15' "
					// binds as "15". Binding values as parameters keeps the ids out of the SQL
					// text.
					cmd_FO.Parameters.AddWithValue("@CustId" + p, CustIds[p].Trim().Trim('\''));
				}
				dr_FO = cmd_FO.ExecuteReader();

				while (dr_FO.Read())
				{

					Jobwork objAC = new Jobwork();

					// Numeric columns go through ToString before conversion, and a NULL reads as
					// "". Convert.ToInt64 and int.Parse throw on "", so a NULL in any unguarded
					// numeric column fails the whole call and it returns null.
					objAC.Id__IM_Id = Convert.ToInt64(dr_FO["IM_Id"].ToString());
					ID = ID + objAC.Id__IM_Id + ",";
					objAC.RecordId__IM_RecId = Convert.ToInt32(dr_FO["IM_RecId"].ToString());

					objAC.UserId__IM_UserId = Convert.ToInt32(dr_FO["IM_UserId"].ToString());
					objAC.Type__IM_Type = dr_FO["IM_Type"].ToString();
					objAC.Prefix__IM_Prefix = dr_FO["IM_Prefix"].ToString();
					objAC.Suffix__IM_Suffix = dr_FO["IM_Suffix"].ToString();
					objAC.InvNo__IM_InvNo = Convert.ToInt32(dr_FO["IM_InvNo"].ToString());

					// A NULL date reads as DBNull, whose ToString is "", so this guard leaves
					// Date__IM_Date at its default instead of throwing. The same pattern follows
					// for the entry, challan and LR dates.
					if (dr_FO["IM_Date"] != null && dr_FO["IM_Date"].ToString() != "")
					{
						objAC.Date__IM_Date = Convert.ToDateTime(dr_FO["IM_Date"].ToString());
					}

					objAC.InvoiceNumber__IM_InvoiceNo = dr_FO["IM_InvoiceNo"].ToString();

					if (dr_FO["IM_EntryDate"] != null && dr_FO["IM_EntryDate"].ToString() != "")
					{
						objAC.EntryDate__IM_EntryDate = Convert.ToDateTime(dr_FO["IM_EntryDate"].ToString());
					}

					objAC.OrderNo__IM_OrderNo = dr_FO["IM_OrderNo"].ToString();
					objAC.ChallanNo__IM_ChallanNo = dr_FO["IM_ChallanNo"].ToString();
					if (dr_FO["IM_ChallanDate"] != null && dr_FO["IM_ChallanDate"].ToString() != "")
					{
						objAC.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr_FO["IM_ChallanDate"].ToString());
					}
					objAC.LRNo__IM_LRNo = dr_FO["IM_LRNo"].ToString();

					if (dr_FO["IM_LRDate"] != null && dr_FO["IM_LRDate"].ToString() != "")
					{
						objAC.LRDate__IM_LRDate = Convert.ToDateTime(dr_FO["IM_LRDate"].ToString());
					}

					objAC.CustRefNo__IM_CustRefNo = dr_FO["IM_CustRefNo"].ToString();
					objAC.OtherRef__IM_OtherRef = dr_FO["IM_OtherRef"].ToString();
					objAC.BaleNo__IM_BaleNo = dr_FO["IM_BaleNo"].ToString();
					objAC.NoOFBale__IM_NoOfBale = int.Parse(dr_FO["IM_NoOfBale"].ToString());
					objAC.CashCredit__IM_CashCredit = dr_FO["IM_CashCredit"].ToString();

					objAC.PartyId__IM_CPartyId = Convert.ToInt32(dr_FO["IM_CPartyId"].ToString());
					objAC.CustomerAdd__IM_CustAdd = dr_FO["IM_CustAdd"].ToString();
					objAC.CustomerId__IM_CustId = int.Parse(dr_FO["IM_CustId"].ToString());
					// CustName is filled from the WorkerName alias, which is the account name
					// joined on IM_CustId.
					objAC.CustName = dr_FO["WorkerName"].ToString();
					objAC.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr_FO["IM_SPartyId"].ToString());
					// SalesAccName comes from the second account_master join, on IM_SalesAccId.
					objAC.SalesAccName = dr_FO["SalesAcc"].ToString();
					objAC.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr_FO["IM_SalesAccId"].ToString());
					objAC.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr_FO["IM_SalesDrAccId"].ToString());
					objAC.SuppId__IM_SuppId = Convert.ToInt32(dr_FO["IM_SuppId"].ToString());
					// SuppName is the item name joined on IM_SpartyId, not an account name looked
					// up from IM_SuppId.
					objAC.SuppName = dr_FO["SuppName"].ToString();
					objAC.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr_FO["IM_SubAgentId"].ToString());
					objAC.HasteId__IM_HasteId = Convert.ToInt32(dr_FO["IM_HasteId"].ToString());
					objAC.TransportName__IM_Transport = dr_FO["IM_Transport"].ToString();
					objAC.From__IM_From = dr_FO["IM_From"].ToString();
					objAC.To__IM_To = dr_FO["IM_To"].ToString();
					objAC.DeliveryAt__IM_DeliveryAt = dr_FO["IM_DeliveryAt"].ToString();
					objAC.Freight__IM_Freight = dr_FO["IM_Freight"].ToString();
					objAC.Weight__IM_Weight = dr_FO["IM_Weight"].ToString();
					objAC.Courier__IM_Courier = dr_FO["IM_Courier"].ToString();
					objAC.Insurance__IM_Insurance = dr_FO["IM_Insurance"].ToString();
					objAC.Rno__IM_RNo = dr_FO["IM_Rno"].ToString();
					objAC.Remarks1__IM_Remarks1 = dr_FO["IM_Remarks1"].ToString();
					objAC.Remarks2__IM_Remarks2 = dr_FO["IM_Remarks2"].ToString();
					objAC.Remarks3__IM_Remarks3 = dr_FO["IM_Remarks3"].ToString();
					objAC.Note1__IM_Note1 = dr_FO["IM_Note1"].ToString();
					objAC.Note2__IM_Note2 = dr_FO["IM_Note2"].ToString();
					objAC.Note3__IM_Note3 = dr_FO["IM_Note3"].ToString();
					// Total and amount columns are parsed as double, while the matching percentage
					// columns are kept as strings. Every charge and tax block below follows this
					// split.
					objAC.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr_FO["IM_TotalAmt01"].ToString());
					objAC.Charges01Desc__IM_Charges01Desc = dr_FO["IM_Charges01Desc"].ToString();
					objAC.Charges01Perc__IM_Charges01Perc = dr_FO["IM_Charges01Perc"].ToString();
					objAC.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr_FO["IM_Charges01Amt"].ToString());
					objAC.Charges02Desc__IM_Charges02Desc = dr_FO["IM_Charges02Desc"].ToString();
					objAC.Charges02Perc__IM_Charges02Perc = dr_FO["IM_Charges02Perc"].ToString();
					objAC.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr_FO["IM_Charges02Amt"].ToString());
					objAC.Charges03Desc__IM_Charges03Desc = dr_FO["IM_Charges03Desc"].ToString();
					objAC.Charges03Perc__IM_Charges03Perc = dr_FO["IM_Charges03Perc"].ToString();
					objAC.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr_FO["IM_Charges03Amt"].ToString());
					objAC.Charges04Desc__IM_Charges04Desc = dr_FO["IM_Charges04Desc"].ToString();
					objAC.Charges04Perc__IM_Charges04Perc = dr_FO["IM_Charges04Perc"].ToString();
					objAC.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr_FO["IM_Charges04Amt"].ToString());
					objAC.Charges05Desc__IM_Charges05Desc = dr_FO["IM_Charges05Desc"].ToString();
					objAC.Charges05Perc__IM_Charges05Perc = dr_FO["IM_Charges05Perc"].ToString();
					objAC.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr_FO["IM_Charges05Amt"].ToString());
					objAC.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr_FO["IM_TotalAmt02"].ToString());
					objAC.Tax01Desc__IM_Tax01Desc = dr_FO["IM_Tax01Desc"].ToString();
					objAC.Tax01Perc__IM_Tax01Perc = dr_FO["IM_Tax01Perc"].ToString();
					objAC.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr_FO["IM_Tax01Amt"].ToString());
					objAC.Tax02Desc__IM_Tax02Desc = dr_FO["IM_Tax02Desc"].ToString();
					objAC.Tax02Perc__IM_Tax02Perc = dr_FO["IM_Tax02Perc"].ToString();
					objAC.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr_FO["IM_Tax02Amt"].ToString());
					objAC.Tax03Des__IM_Tax03Desc = dr_FO["IM_Tax03Desc"].ToString();
					objAC.Tax03Perc__IM_Tax03Perc = dr_FO["IM_Tax03Perc"].ToString();
					objAC.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr_FO["IM_Tax03Amt"].ToString());
					objAC.Tax04Desc__IM_Tax04Desc = dr_FO["IM_Tax04Desc"].ToString();
					objAC.Tax04Perc__IM_Tax04Perc = dr_FO["IM_Tax04Perc"].ToString();
					objAC.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr_FO["IM_Tax04Amt"].ToString());
					objAC.Tax05Desc__IM_Tax05Desc = dr_FO["IM_Tax05Desc"].ToString();
					objAC.Tax05Perc__IM_Tax05Perc = dr_FO["IM_Tax05Perc"].ToString();
					objAC.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr_FO["IM_Tax05Amt"].ToString());
					objAC.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr_FO["IM_TotalAmt03"].ToString());
					objAC.Charges06Desc__IM_Charges06Desc = dr_FO["IM_Charges06Desc"].ToString();
					objAC.Charges06Perc__IM_Charges06Perc = dr_FO["IM_Charges06Perc"].ToString();
					objAC.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr_FO["IM_Charges06Amt"].ToString());
					objAC.Charges07Desc__IM_Charges07Desc = dr_FO["IM_Charges07Desc"].ToString();
					objAC.Charges07Perc__IM_Charges07Perc = dr_FO["IM_Charges07Perc"].ToString();
					objAC.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr_FO["IM_Charges07Amt"].ToString());
					objAC.Charges08Desc__IM_Charges08Desc = dr_FO["IM_Charges08Desc"].ToString();
					objAC.Charges08Perc__IM_Charges08Perc = dr_FO["IM_Charges08Perc"].ToString();
					objAC.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr_FO["IM_Charges08Amt"].ToString());
					objAC.Charges09Desc__IM_Charges09Desc = dr_FO["IM_Charges09Desc"].ToString();
					objAC.Charges09Perc__IM_Charges09Perc = dr_FO["IM_Charges09Perc"].ToString();
					objAC.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr_FO["IM_Charges09Amt"].ToString());
					objAC.Charges10Desc__IM_Charges10Desc = dr_FO["IM_Charges10Desc"].ToString();
					objAC.Charges10Perc__IM_Charges10Perc = dr_FO["IM_Charges10Perc"].ToString();
					objAC.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr_FO["IM_Charges10Amt"].ToString());
					objAC.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr_FO["IM_TotalAmt04"].ToString());
					objAC.tax06Desc__IM_Tax06Desc = dr_FO["IM_Tax06Desc"].ToString();
					objAC.Tax06Perc__IM_Tax06Perc = dr_FO["IM_Tax06Perc"].ToString();
					objAC.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr_FO["IM_Tax06Amt"].ToString());
					objAC.tax07Desc__IM_Tax07Desc = dr_FO["IM_Tax07Desc"].ToString();
					objAC.Tax07Perc__IM_Tax07Perc = dr_FO["IM_Tax07Perc"].ToString();
					objAC.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr_FO["IM_Tax07Amt"].ToString());
					objAC.tax08Desc__IM_Tax08Desc = dr_FO["IM_Tax08Desc"].ToString();
					objAC.Tax08Perc__IM_Tax08Perc = dr_FO["IM_Tax08Perc"].ToString();
					objAC.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr_FO["IM_Tax08Amt"].ToString());
					objAC.tax09Desc__IM_Tax09Desc = dr_FO["IM_Tax09Desc"].ToString();
					objAC.Tax09Perc__IM_Tax09Perc = dr_FO["IM_Tax09Perc"].ToString();
					objAC.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr_FO["IM_Tax09Amt"].ToString());
					objAC.tax10Desc__IM_Tax10Desc = dr_FO["IM_Tax10Desc"].ToString();
					objAC.Tax10Perc__IM_Tax10Perc = dr_FO["IM_Tax10Perc"].ToString();
					objAC.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr_FO["IM_Tax10Amt"].ToString());
					objAC.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr_FO["IM_TotalAmt05"].ToString());
					objAC.Charges11Desc__IM_Charges11Desc = dr_FO["IM_Charges11Desc"].ToString();
					objAC.Charges11Perc__IM_Charges11Perc = dr_FO["IM_Charges11Perc"].ToString();
					objAC.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr_FO["IM_Charges11Amt"].ToString());
					objAC.Charges12Desc__IM_Charges12Desc = dr_FO["IM_Charges12Desc"].ToString();
					objAC.Charges12Perc__IM_Charges12Perc = dr_FO["IM_Charges12Perc"].ToString();
					objAC.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr_FO["IM_Charges12Amt"].ToString());
					objAC.Charges13Desc__IM_Charges13Desc = dr_FO["IM_Charges13Desc"].ToString();
					objAC.Charges13Perc__IM_Charges13Perc = dr_FO["IM_Charges13Perc"].ToString();
					objAC.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr_FO["IM_Charges13Amt"].ToString());
					objAC.Charges14Desc__IM_Charges14Desc = dr_FO["IM_Charges14Desc"].ToString();
					objAC.Charges14Perc__IM_Charges14Perc = dr_FO["IM_Charges14Perc"].ToString();
					objAC.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr_FO["IM_Charges14Amt"].ToString());
					objAC.Charges15Desc__IM_Charges15Desc = dr_FO["IM_Charges15Desc"].ToString();
					objAC.Charges15Perc__IM_Charges15Perc = dr_FO["IM_Charges15Perc"].ToString();
					objAC.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr_FO["IM_Charges15Amt"].ToString());
					objAC.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr_FO["IM_TotalAmt06"].ToString());
					objAC.RoundOff__IM_RndOff = Convert.ToDouble(dr_FO["IM_RndOff"].ToString());
					objAC.BillAmt__IM_BillAmt = Convert.ToDouble(dr_FO["IM_BillAmt"].ToString());

					objAC.RefId__IM_RefId = Convert.ToInt64(dr_FO["IM_RefId"].ToString());
					objAC.AddInStock__IM_AddInStock = dr_FO["IM_AddInStock"].ToString();
					objAC.VoucherId__IM_VoucherId = Convert.ToInt64(dr_FO["IM_VoucherId"].ToString());
					objAC.PymtDays__IM_PymtDays = Convert.ToInt32(dr_FO["IM_PymtDays"].ToString());
					objAC.PaymentRemarks__IM_PaymentRemarks = dr_FO["IM_PaymentRemarks"].ToString();
					objAC.ChallanId__IM_ChallanIds = dr_FO["IM_ChallanIds"].ToString();
					objAC.Paid__IM_Paid = dr_FO["IM_Paid"].ToString();
					objAC.Cleared__IM_Cleared = dr_FO["IM_Cleared"].ToString();
					// The item fields are written through objAC.Item. If Jobwork does not provide
					// an Item after construction, this line throws and the whole call returns
					// null.
					objAC.Item.ItemId__IT_ItemId = Convert.ToInt64(dr_FO["IT_ItemId"].ToString());
					objAC.Item.ItemName = dr_FO["ItemName"].ToString();
					objAC.Item.StockQty__IT_StockQty = Convert.ToDouble(dr_FO["IT_StockQty"].ToString());
					objAC.NetAmt__IM_NetAmt = Convert.ToDouble(dr_FO["IM_NetAmt"].ToString());
					objAC.Item.Rate__IT_Rate = Convert.ToDouble(dr_FO["IT_Rate"].ToString());
					// SrNo, ItemId and the transaction IT_ID together are the keys B was matched
					// on, so RcvdPcs below belongs to this exact line.
					objAC.Item.SrNo__IT_SrNo = int.Parse(dr_FO["IT_SrNo"].ToString());
					// RCVDPcs is NULL when no 'jo-p'/'p3' row refers to this line, and RcvdPcs
					// then keeps its default. For example, two receipts of 4 and 6 pieces against
					// the same line give 10.
					if (dr_FO["RCVDPcs"] != null && dr_FO["RCVDPcs"].ToString() != "")
					{
						objAC.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr_FO["RCVDPcs"].ToString());
					}
					objLst.Add(objAC);
				}

				// Closes the reader on the success path. The connection in cn stays as
				// ConnectForReader left it.
				dr_FO.Close();

				return objLst;
			}
			catch (Exception Ex)
			{
				// The reader may be null if the failure came before ExecuteReader, or already
				// closed, hence both checks.
				if (dr_FO != null && !dr_FO.IsClosed)
					dr_FO.Close();
                // The log line holds the class name, the method name, the exception message and
                // its source, separated by "~" and ":".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the calling thread waits here until the user
                // dismisses it, and only then is the log written.
                MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				// Null signals failure. A query that matches nothing returns an empty list
				// instead.
				return null;
			}
		}

		#endregion

		
	}
}
