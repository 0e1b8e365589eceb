/*
 * Copies selected invoice master rows into a report table and posts or deletes the voucher rows
 * that an agency invoice adds to the ledgers. Insert_Data_In_RptInvoiceTdS_Agency joins each
 * invoice to account_master twice and to account_detail once, then saves one rpt_invoice per row
 * through ObjAmiDL.Save. Save_SalesReturnToVoucher_Agency writes two pairs of voucher rows for one
 * invoice. DeleteAgency_FromVoucher removes voucher rows by id and entry type. Both voucher
 * methods call UpdateOP.UpdateopeningClosing_Transaction for each account they touch. All three
 * reopen the shared cn field from objCmp, and each reports errors by message box and exception log
 * without rethrowing.
 */
using ABM6_Account;
using ABM6_Challan.Defination;
using LorraTor;
using ABM6_Voucher;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
	public partial class InvoiceDL
	{
		/// <summary>
		/// Returns 0 once every matched invoice has been copied, or -1 if any step throws; rows
		/// saved before a failure are not removed here. WithAdd is stored in the Visible field of
		/// every row and AccName in its Note3.
		/// </summary>
		public int Insert_Data_In_RptInvoiceTdS_Agency(string strInvList, char WithAdd, string AccName)
		{
			int result;
			// Declared outside the try so the catch can close the reader when the query or a row
			// conversion fails.
			MySqlDataReader mySqlDataReader = null;
          
            try
			{
				// A fresh report object is created for every row. Each field is set per row, and
				// SaveFlag is set to "New" before each Save.
				rpt_invoice rpt_invoice = new rpt_invoice();
				this.cn = this.objCmp.ConnectForReader(0L);
				MySqlCommand mySqlCommand = new MySqlCommand();
				mySqlCommand.Connection = this.cn;
				string cmdText = "";
				// IM.* supplies every IM_ column read below. CustName is the account name matched
				// by IM_SuppId, SalesAccName is matched by IM_SalesAccId, and City and PanNo come
				// from account_detail. The joins are inner, so an invoice with no matching
				// account_master or account_detail row is left out of the report.
				cmdText += "select  IM.*, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, AD.AD_City City ,  AD.AD_PANNO PanNo ";
                cmdText += " from invoice_master IM ,account_master AM , account_master AM1 ,account_detail AD";
                cmdText += " where   IM.IM_SuppId = AM.AM_AccId ";
                cmdText += " and  IM.IM_SalesAccId = AM1.AM_AccId  and  IM.IM_SuppId = AD.AD_AccId ";
                // strInvList is passed to AddInListParameters together with this command, and only
                // the text it returns is placed inside IN (...).
                cmdText = cmdText + " and IM.IM_Id in (" + InvoiceDL.AddInListParameters(mySqlCommand, strInvList, "InvId") + ")";
				mySqlCommand.CommandText = cmdText;
				mySqlDataReader = mySqlCommand.ExecuteReader();
				while (mySqlDataReader.Read())
				{
					rpt_invoice = new rpt_invoice();
					// Numeric columns go through ToString and then Convert, so a NULL column
					// becomes an empty string, the conversion throws, and the whole batch ends in
					// the catch with -1.
					rpt_invoice.Id__IM_Id = Convert.ToInt64(mySqlDataReader["IM_Id"].ToString());
					// MacId is taken from the running session, not from the invoice row.
					rpt_invoice.MacId__IM_MacId = this.oGlobal.MacId;
					rpt_invoice.RecordId__IM_RecId = Convert.ToInt32(mySqlDataReader["IM_RecId"].ToString());
					rpt_invoice.UserId__IM_UserId = Convert.ToInt32(mySqlDataReader["IM_UserId"].ToString());
					rpt_invoice.Type__IM_Type = mySqlDataReader["IM_Type"].ToString();
					rpt_invoice.InvNo__IM_InvNo = Convert.ToInt32(mySqlDataReader["IM_InvNo"].ToString());
					// Date columns are assigned only when they are present, so a NULL date keeps
					// the default value of the new report object.
					if (mySqlDataReader["IM_Date"] != null && mySqlDataReader["IM_Date"].ToString() != "")
					{
						rpt_invoice.Date__IM_Date = Convert.ToDateTime(mySqlDataReader["IM_Date"].ToString());
					}
					rpt_invoice.InvoiceNumber__IM_InvoiceNo = mySqlDataReader["IM_InvoiceNo"].ToString();
					if (mySqlDataReader["IM_EntryDate"] != null && mySqlDataReader["IM_EntryDate"].ToString() != "")
					{
						rpt_invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(mySqlDataReader["IM_EntryDate"].ToString());
					}
					rpt_invoice.OrderNo__IM_OrderNo = mySqlDataReader["IM_OrderNo"].ToString();
					if (mySqlDataReader["IM_OrderDate"] != null && mySqlDataReader["IM_OrderDate"].ToString() != "")
					{
						rpt_invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(mySqlDataReader["IM_OrderDate"].ToString());
					}
					rpt_invoice.ChallanNo__IM_ChallanNo = mySqlDataReader["IM_ChallanNo"].ToString();
					if (mySqlDataReader["IM_ChallanDate"] != null && mySqlDataReader["IM_ChallanDate"].ToString() != "")
					{
						rpt_invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mySqlDataReader["IM_ChallanDate"].ToString());
					}
					rpt_invoice.LRNo__IM_LRNo = mySqlDataReader["IM_LRNo"].ToString();
					if (mySqlDataReader["IM_LRDate"] != null && mySqlDataReader["IM_LRDate"].ToString() != "")
					{
						rpt_invoice.LRDate__IM_LRDate = Convert.ToDateTime(mySqlDataReader["IM_LRDate"].ToString());
					}
					rpt_invoice.CustRefNo__IM_CustRefNo = mySqlDataReader["IM_CustRefNo"].ToString();
					rpt_invoice.OtherRef__IM_OtherRef = mySqlDataReader["IM_OtherRef"].ToString();
					rpt_invoice.BaleNo__IM_BaleNo = mySqlDataReader["IM_BaleNo"].ToString();
					
					rpt_invoice.CashCredit__IM_CashCredit = mySqlDataReader["IM_CashCredit"].ToString();
					rpt_invoice.PartyId__IM_CPartyId = Convert.ToInt32(mySqlDataReader["IM_CPartyId"].ToString());
					rpt_invoice.CustomerId__IM_CustId = Convert.ToInt32(mySqlDataReader["IM_CustId"].ToString());
					rpt_invoice.CustomerName__IM_CustName = mySqlDataReader["CustName"].ToString();
					rpt_invoice.City__IM_City = mySqlDataReader["City"].ToString();
					rpt_invoice.Note3__IM_Note3 = AccName.ToString();
					rpt_invoice.PanNo__IM_PanNo = mySqlDataReader["PanNo"].ToString();
					rpt_invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(mySqlDataReader["IM_SPartyId"].ToString());
					rpt_invoice.SuppId__IM_SuppId = Convert.ToInt32(mySqlDataReader["IM_SuppId"].ToString());
					rpt_invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(mySqlDataReader["IM_SalesAccId"].ToString());
					rpt_invoice.SalesAccName__IM_SalesAccName = mySqlDataReader["SalesAccName"].ToString();
					rpt_invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mySqlDataReader["IM_SalesDrAccId"].ToString());
					rpt_invoice.AgentId__IM_AgentId = Convert.ToInt32(mySqlDataReader["IM_AgentId"].ToString());
					rpt_invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(mySqlDataReader["IM_SubAgentId"].ToString());
                    rpt_invoice.HasteId__IM_HasteId = Convert.ToInt32(mySqlDataReader["IM_HasteId"].ToString());
                    rpt_invoice.TransportName__IM_Transport = mySqlDataReader["IM_Transport"].ToString();
					rpt_invoice.Remarks1__IM_Remarks1 = mySqlDataReader["IM_Remarks1"].ToString();
					rpt_invoice.Remarks2__IM_Remarks2 = mySqlDataReader["IM_Remarks2"].ToString();
					rpt_invoice.Remarks3__IM_Remarks3 = mySqlDataReader["IM_Remarks3"].ToString();
					rpt_invoice.Note1__IM_Note1 = mySqlDataReader["IM_Note1"].ToString();
					rpt_invoice.Note2__IM_Note2 = mySqlDataReader["IM_Note2"].ToString();
					rpt_invoice.Note3__IM_Note3 = mySqlDataReader["IM_Note3"].ToString();
					rpt_invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt01"].ToString());
					rpt_invoice.Charges01Desc__IM_Charges01Desc = mySqlDataReader["IM_Charges01Desc"].ToString();
					rpt_invoice.Charges01Perc__IM_Charges01Perc = mySqlDataReader["IM_Charges01Perc"].ToString();
					rpt_invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mySqlDataReader["IM_Charges01Amt"].ToString());
					rpt_invoice.Charges02Desc__IM_Charges02Desc = mySqlDataReader["IM_Charges02Desc"].ToString();
					rpt_invoice.Charges02Perc__IM_Charges02Perc = mySqlDataReader["IM_Charges02Perc"].ToString();
					rpt_invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mySqlDataReader["IM_Charges02Amt"].ToString());
					rpt_invoice.Charges03Desc__IM_Charges03Desc = mySqlDataReader["IM_Charges03Desc"].ToString();
					rpt_invoice.Charges03Perc__IM_Charges03Perc = mySqlDataReader["IM_Charges03Perc"].ToString();
					rpt_invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mySqlDataReader["IM_Charges03Amt"].ToString());
					rpt_invoice.Charges04Desc__IM_Charges04Desc = mySqlDataReader["IM_Charges04Desc"].ToString();
					rpt_invoice.Charges04Perc__IM_Charges04Perc = mySqlDataReader["IM_Charges04Perc"].ToString();
					rpt_invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mySqlDataReader["IM_Charges04Amt"].ToString());
					rpt_invoice.Charges05Desc__IM_Charges05Desc = mySqlDataReader["IM_Charges05Desc"].ToString();
					rpt_invoice.Charges05Perc__IM_Charges05Perc = mySqlDataReader["IM_Charges05Perc"].ToString();
					// A non-empty Charges05Perc is cut down to the text after the first comma at
					// index 2 or later, with its last four characters dropped, and is then shown
					// with a percent sign. Example: "A,B,5.00XXXX" becomes "A,B,5.00"; the comma
					// is found at index 3, num2 is 8 - 3 = 5, and Substring(4, 4) gives "5.00", so
					// the stored value is "5.00 %".
					string text = mySqlDataReader["IM_Charges05Perc"].ToString();
					if (text != "")
					{
						int length = text.Length;
						// A value shorter than four characters makes Substring throw, which sends
						// the whole batch to the catch.
						text = text.Substring(0, length - 4);
						// If no comma sits at index 2 or later, num is -1 and num2 is the length
						// plus one, so the Substring below keeps the whole trimmed text.
						int num = text.IndexOf(",", 2);
						int num2 = text.Length - num;
						text = text.Substring(num + 1, num2 - 1);
						rpt_invoice.Charges05Perc__IM_Charges05Perc = text + " %";
					}
					rpt_invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mySqlDataReader["IM_Charges05Amt"].ToString());
					rpt_invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt02"].ToString());
					rpt_invoice.Tax01Desc__IM_Tax01Desc = mySqlDataReader["IM_Tax01Desc"].ToString();
					rpt_invoice.Tax01Perc__IM_Tax01Perc = mySqlDataReader["IM_Tax01Perc"].ToString();
					rpt_invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mySqlDataReader["IM_Tax01Amt"].ToString());
					rpt_invoice.Tax02Desc__IM_Tax02Desc = mySqlDataReader["IM_Tax02Desc"].ToString();
					rpt_invoice.Tax02Perc__IM_Tax02Perc = mySqlDataReader["IM_Tax02Perc"].ToString();
					rpt_invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mySqlDataReader["IM_Tax02Amt"].ToString());
					rpt_invoice.Tax03Des__IM_Tax03Desc = mySqlDataReader["IM_Tax03Desc"].ToString();
					rpt_invoice.Tax03Perc__IM_Tax03Perc = mySqlDataReader["IM_Tax03Perc"].ToString();
					rpt_invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mySqlDataReader["IM_Tax03Amt"].ToString());
					rpt_invoice.Tax04Desc__IM_Tax04Desc = mySqlDataReader["IM_Tax04Desc"].ToString();
					rpt_invoice.Tax04Perc__IM_Tax04Perc = mySqlDataReader["IM_Tax04Perc"].ToString();
					rpt_invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mySqlDataReader["IM_Tax04Amt"].ToString());
					rpt_invoice.Tax05Desc__IM_Tax05Desc = mySqlDataReader["IM_Tax05Desc"].ToString();
					rpt_invoice.Tax05Perc__IM_Tax05Perc = mySqlDataReader["IM_Tax05Perc"].ToString();
					rpt_invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mySqlDataReader["IM_Tax05Amt"].ToString());
					rpt_invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt03"].ToString());
					rpt_invoice.Charges06Desc__IM_Charges06Desc = mySqlDataReader["IM_Charges06Desc"].ToString();
					rpt_invoice.Charges06Perc__IM_Charges06Perc = mySqlDataReader["IM_Charges06Perc"].ToString();
					rpt_invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mySqlDataReader["IM_Charges06Amt"].ToString());
					rpt_invoice.Charges07Desc__IM_Charges07Desc = mySqlDataReader["IM_Charges07Desc"].ToString();
					rpt_invoice.Charges07Perc__IM_Charges07Perc = mySqlDataReader["IM_Charges07Perc"].ToString();
					rpt_invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mySqlDataReader["IM_Charges07Amt"].ToString());
					rpt_invoice.Charges08Desc__IM_Charges08Desc = mySqlDataReader["IM_Charges08Desc"].ToString();
					rpt_invoice.Charges08Perc__IM_Charges08Perc = mySqlDataReader["IM_Charges08Perc"].ToString();
					rpt_invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mySqlDataReader["IM_Charges08Amt"].ToString());
					rpt_invoice.Charges09Desc__IM_Charges09Desc = mySqlDataReader["IM_Charges09Desc"].ToString();
					rpt_invoice.Charges09Perc__IM_Charges09Perc = mySqlDataReader["IM_Charges09Perc"].ToString();
					rpt_invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mySqlDataReader["IM_Charges09Amt"].ToString());
					rpt_invoice.Charges10Desc__IM_Charges10Desc = mySqlDataReader["IM_Charges10Desc"].ToString();
					rpt_invoice.Charges10Perc__IM_Charges10Perc = mySqlDataReader["IM_Charges10Perc"].ToString();
					rpt_invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mySqlDataReader["IM_Charges10Amt"].ToString());
					rpt_invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt04"].ToString());
					rpt_invoice.tax06Desc__IM_Tax06Desc = mySqlDataReader["IM_Tax06Desc"].ToString();
					rpt_invoice.Tax06Perc__IM_Tax06Perc = mySqlDataReader["IM_Tax06Perc"].ToString();
					rpt_invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mySqlDataReader["IM_Tax06Amt"].ToString());
					rpt_invoice.tax07Desc__IM_Tax07Desc = mySqlDataReader["IM_Tax07Desc"].ToString();
					rpt_invoice.Tax07Perc__IM_Tax07Perc = mySqlDataReader["IM_Tax07Perc"].ToString();
					rpt_invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mySqlDataReader["IM_Tax07Amt"].ToString());
					rpt_invoice.tax08Desc__IM_Tax08Desc = mySqlDataReader["IM_Tax08Desc"].ToString();
					rpt_invoice.Tax08Perc__IM_Tax08Perc = mySqlDataReader["IM_Tax08Perc"].ToString();
					rpt_invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mySqlDataReader["IM_Tax08Amt"].ToString());
					rpt_invoice.tax09Desc__IM_Tax09Desc = mySqlDataReader["IM_Tax09Desc"].ToString();
					rpt_invoice.Tax09Perc__IM_Tax09Perc = mySqlDataReader["IM_Tax09Perc"].ToString();
					rpt_invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mySqlDataReader["IM_Tax09Amt"].ToString());
					rpt_invoice.tax10Desc__IM_Tax10Desc = mySqlDataReader["IM_Tax10Desc"].ToString();
					rpt_invoice.Tax10Perc__IM_Tax10Perc = mySqlDataReader["IM_Tax10Perc"].ToString();
					rpt_invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mySqlDataReader["IM_Tax10Amt"].ToString());
					rpt_invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt05"].ToString());
					rpt_invoice.Charges11Desc__IM_Charges11Desc = mySqlDataReader["IM_Charges11Desc"].ToString();
					rpt_invoice.Charges11Perc__IM_Charges11Perc = mySqlDataReader["IM_Charges11Perc"].ToString();
					rpt_invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mySqlDataReader["IM_Charges11Amt"].ToString());
					rpt_invoice.Charges12Desc__IM_Charges12Desc = mySqlDataReader["IM_Charges12Desc"].ToString();
					rpt_invoice.Charges12Perc__IM_Charges12Perc = mySqlDataReader["IM_Charges12Perc"].ToString();
					rpt_invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mySqlDataReader["IM_Charges12Amt"].ToString());
					rpt_invoice.Charges13Desc__IM_Charges13Desc = mySqlDataReader["IM_Charges13Desc"].ToString();
					rpt_invoice.Charges13Perc__IM_Charges13Perc = mySqlDataReader["IM_Charges13Perc"].ToString();
					rpt_invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mySqlDataReader["IM_Charges13Amt"].ToString());
					rpt_invoice.Charges14Desc__IM_Charges14Desc = mySqlDataReader["IM_Charges14Desc"].ToString();
					rpt_invoice.Charges14Perc__IM_Charges14Perc = mySqlDataReader["IM_Charges14Perc"].ToString();
					rpt_invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mySqlDataReader["IM_Charges14Amt"].ToString());
					rpt_invoice.Charges15Desc__IM_Charges15Desc = mySqlDataReader["IM_Charges15Desc"].ToString();
					rpt_invoice.Charges15Perc__IM_Charges15Perc = mySqlDataReader["IM_Charges15Perc"].ToString();
					rpt_invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mySqlDataReader["IM_Charges15Amt"].ToString());
					rpt_invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt06"].ToString());
					rpt_invoice.RoundOff__IM_RndOff = Convert.ToDouble(mySqlDataReader["IM_RndOff"].ToString());
					rpt_invoice.BillAmt__IM_BillAmt = Convert.ToDouble(mySqlDataReader["IM_BillAmt"].ToString());
					// Note3 was set from AccName and then overwritten by IM_Note3 above, so it is
					// set back here and the saved row carries AccName.
					rpt_invoice.Note3__IM_Note3 = AccName;
					// Every copied row is marked as the original.
					rpt_invoice.OriinalDuplicate__IM_OriginalDup = "Original";
					rpt_invoice.Visible__IM_Visible = WithAdd;
					rpt_invoice.SaveFlag = "New";
					long num3 = 0L;
					AmiData _DataObj = new AmiData();
					_DataObj = rpt_invoice;
					num3 = Convert.ToInt64(this.ObjAmiDL.Save(_DataObj));
				}
				mySqlDataReader.Close();
				// Reaching this point means every row was saved, so the result is 0 even when the
				// id list matched no invoice.
				result = 0;
			}
			catch (Exception ex)
			{
				// The message holds the class and method name, so the log line shows where the
				// failure happened. The message is shown to the user before it is written to the
				// log.
				this.LogMessage = string.Concat(new string[]
				{
					"Err ~ ",
					base.GetType().Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
				// The reader is still null here only when the failure came before ExecuteReader
				// returned.
				if (mySqlDataReader != null)
				{
					mySqlDataReader.Close();
				}
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// Posts sales-return and purchase-return voucher rows for one invoice. All of them carry
		/// the invoice's id, date, bill amount and numbering. One Voucher object is reused for all
		/// four saves, so any field not reset before a save keeps its value from the save before.
		/// </summary>
		public void Save_SalesReturnToVoucher_Agency(ref BaseInvoice ObjInvoice, string SaveFlag, bool blnUpdateClosing)
		{
			try
			{
				this.cn = this.objCmp.ConnectForReader(0L);
				Voucher voucher = new Voucher();
				voucher.ID__V_Id = ObjInvoice.Id__IM_Id;
				voucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
				voucher.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
				voucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
				voucher.Year__V_Year = ObjInvoice.Year__IM_Year;
				// First pair, entry type SR: serial 1 credits the customer with the supplier as
				// second account, and serial 9 debits the supplier with the customer as second
				// account.
				voucher.EntryType__V_EntryType = "SR";
				voucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
				voucher.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
				voucher.Account2Id__V_Acc2Id = (long)ObjInvoice.SuppId__IM_SuppId;
				// Both rows of each pair carry the same bill amount with opposite signs, and the
				// amount in words is derived from that amount.
				voucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
				voucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(voucher.Amount__V_Amt, "");
				voucher.AmountSign__V_Sign = "C";
				voucher.SerialNumber__V_SrNo = 1;
				voucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
				voucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
				voucher.VoucherType__V_Type = "SalesR";
				voucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
				voucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
				voucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
				voucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
				voucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
				voucher.SaveFlag = "New";
				voucher.WhereCondition = "";
				AmiData _DataObj = new AmiData();
				_DataObj = voucher;
				this.ObjAmiDL.Save(_DataObj);
				// The balance refresh runs right after each save, for the account that row was
				// posted to. Over the four saves, the customer and the supplier are each refreshed
				// twice.
				UpdateOP.UpdateopeningClosing_Transaction(voucher.AccountId__V_AccId, this.objCmp, this.oGlobal, this.ObjAmiDL);
				// Only the sign, the serial number and the two account ids change for the second
				// row; every other field is carried over from the first.
				_DataObj = new AmiData();
				voucher.SaveFlag = "New";
				voucher.AmountSign__V_Sign = "D";
				voucher.SerialNumber__V_SrNo = 9;
				voucher.AccountId__V_AccId = (long)ObjInvoice.SuppId__IM_SuppId;
				voucher.Account2Id__V_Acc2Id = (long)ObjInvoice.CustomerId__IM_CustId;
				_DataObj = voucher;
				this.ObjAmiDL.Save(_DataObj);
				UpdateOP.UpdateopeningClosing_Transaction(voucher.AccountId__V_AccId, this.objCmp, this.oGlobal, this.ObjAmiDL);
				// Second pair, entry type PR and voucher type PurchaseR: serial 1 debits the
				// supplier and serial 9 credits the customer. Prefix, Suffix, VchNo and VoucherNo
				// are not reassigned, so they keep the values set for the SR rows.
				voucher.ID__V_Id = ObjInvoice.Id__IM_Id;
				voucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
				voucher.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
				voucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
				voucher.Year__V_Year = ObjInvoice.Year__IM_Year;
				voucher.EntryType__V_EntryType = "PR";
				voucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
				voucher.AccountId__V_AccId = (long)ObjInvoice.SuppId__IM_SuppId;
				voucher.Account2Id__V_Acc2Id = (long)ObjInvoice.CustomerId__IM_CustId;
				voucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
				voucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(voucher.Amount__V_Amt, "");
				voucher.AmountSign__V_Sign = "D";
				voucher.SerialNumber__V_SrNo = 1;
				voucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
				voucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
				voucher.VoucherType__V_Type = "PurchaseR";
				voucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
				voucher.SaveFlag = "New";
				voucher.WhereCondition = "";
				_DataObj = voucher;
				this.ObjAmiDL.Save(_DataObj);
				UpdateOP.UpdateopeningClosing_Transaction(voucher.AccountId__V_AccId, this.objCmp, this.oGlobal, this.ObjAmiDL);
				_DataObj = new AmiData();
				voucher.SaveFlag = "New";
				voucher.AmountSign__V_Sign = "C";
				voucher.SerialNumber__V_SrNo = 9;
				voucher.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
				voucher.Account2Id__V_Acc2Id = (long)ObjInvoice.SuppId__IM_SuppId;
				_DataObj = voucher;
				this.ObjAmiDL.Save(_DataObj);
				UpdateOP.UpdateopeningClosing_Transaction(voucher.AccountId__V_AccId, this.objCmp, this.oGlobal, this.ObjAmiDL);
			}
			catch (Exception ex)
			{
				// A failure is reported here and not rethrown. Vouchers and balance refreshes
				// completed before it stay in place, and the caller is not told.
				this.LogMessage = string.Concat(new string[]
				{
					"Err ~ ",
					base.GetType().Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Deletes the voucher rows for one id whose V_EntryType is in the Flag list. It then
		/// refreshes the opening and closing balances of every account those rows were posted to.
		/// </summary>
		public void DeleteAgency_FromVoucher(long Id, string Flag)
		{
			try
			{
				this.cn = this.objCmp.ConnectForReader(0L);
				MySqlCommand mySqlCommand = new MySqlCommand();
				mySqlCommand.Connection = this.cn;
				// The account ids must be read before the delete, because the rows that carry them
				// are gone afterwards.
				string cmdText = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (" + InvoiceDL.AddInListParameters(mySqlCommand, Flag, "EntryType") + ")";
				mySqlCommand.CommandText = cmdText;
				// Starts with room for ten rows and doubles whenever it fills, so every voucher
				// row is kept.
				string[] array = new string[10];
				MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader();
				// With 12 matching rows, the array grows from 10 to 20 slots at the eleventh row,
				// and slots 12 to 19 stay null.
				for (int i = 0; mySqlDataReader.Read(); i++)
				{
					if (i == array.Length) Array.Resize(ref array, array.Length * 2);
					// Account ids are kept as strings and parsed back before use. A NULL V_AccId
					// makes this conversion throw, so nothing is deleted.
					array[i] = Convert.ToInt64(mySqlDataReader["V_AccId"].ToString()).ToString();
				}
				mySqlDataReader.Close();
				this.cn = this.objCmp.ConnectForReader(0L);
				MySqlCommand mySqlCommand2 = new MySqlCommand();
				mySqlCommand2.Connection = this.cn;
				// A fresh command is used on the new connection. The
				// parameters are rebuilt on it from the same Flag.
				cmdText = "delete from vouchers where V_Id=" + Id + " and V_EntryType in (" + InvoiceDL.AddInListParameters(mySqlCommand2, Flag, "EntryType") + ") ";
				mySqlCommand2.CommandText = cmdText;
				mySqlCommand2.ExecuteNonQuery();
				// The refresh runs after the delete, so the recomputed balances leave out the
				// removed rows. An account that appeared on several rows is refreshed once per
				// row, and the null check skips the unused slots.
				for (int i = 0; i < array.Length; i++)
				{
					if (array[i] != null)
					{
						long num = long.Parse(array[i].ToString());
						UpdateOP.UpdateopeningClosing_Transaction(num, this.objCmp, this.oGlobal, this.ObjAmiDL);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported and not rethrown. A failure during the refresh loop leaves
				// the rows deleted, with only some accounts refreshed.
				this.LogMessage = string.Concat(new string[]
				{
					"Err ~ ",
					base.GetType().Name,
					" ~  ",
					MethodBase.GetCurrentMethod().Name,
					"()  :   ",
					ex.Message,
					" Source : ",
					ex.Source
				});
				MessageBox.Show(this.LogMessage);
				this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

	}
}
