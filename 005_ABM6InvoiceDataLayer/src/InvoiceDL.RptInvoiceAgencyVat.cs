/*
 * Copies the chosen invoices from invoice_master into rpt_invoice report records, saving one
 * record per row read, for an agency layout and a VAT layout. Both public methods turn the
 * comma-separated id list into named parameters with InListParameters and AddInListParameters,
 * which must split the same string the same way. Each then reads the joined rows with a data
 * reader and passes each filled object to ObjAmiDL.Save. The agency method takes the received
 * amounts from a grouped sum in its own query and calls GetTotalQty and GetCity for every row
 * while its reader is open. The VAT method asks Read_TotalReceived_AmountBy_InvoiceId for the
 * received amount. Both methods use the shared cn field and return 0 on success, or -1 after
 * showing and logging an exception.
 */
using System;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Item;
using ABM6_Voucher;
using LorraTor;
using ABM6_Account;
using ABM6_Challan;

namespace ABM6_Invoice.DataLayer
	{
	public partial class InvoiceDL
		{
		/// <summary>
		/// Builds report rows for the agency layout. From and To do not filter the query; they are
		/// copied into ChallanDate and MfgDate of every row. WithAdd goes into Visible, Extra goes
		/// into Remark3, and Flag picks which account names end up in CustomerName and SuppName.
		/// Returns 0 once every row has been read and saved, or -1 if any step throws, including
		/// the number conversions of columns below.
		/// </summary>
		public int Insert_Data_In_RptInvoiceAgency(string strInvList, DateTime From, DateTime To, char WithAdd, string Extra, string Flag)
			{
			try
				{
				// A fresh object is filled for every row and saved once per row, so a field that a
				// row does not assign keeps its default.
				ABM6_Quote.Defination.rpt_invoice objInvoice = new ABM6_Quote.Defination.rpt_invoice();

				cn = objCmp.ConnectForReader(0);
				// The five account_master aliases are inner-joined through the where clause, so an
				// invoice whose customer, agent, supplier, CParty or SParty id has no account row
				// is left out of the report.
				string strSql = " select * from ( ";
				strSql += "select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SuppName, AM4.AM_AccName CPartyName, AM5.AM_AccName SPartyName ";
				strSql += " from invoice_master IM  ,account_master AM , account_master AM2, account_master AM3,account_master AM4, account_master AM5 ";
				strSql += " where  IM.IM_CustId = AM.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId And  IM.IM_SPartyId = AM5.AM_AccId";
				strSql = strSql + " and  IM.IM_Id in (" + InListParameters(strInvList) + ") ) A left join ";
				// Derived table B sums the amounts of 'IS' references per referenced id. The left
				// join keeps invoices that have no such reference, and their RcvdAmt is then NULL.
				strSql += " (select sum(r_amt) RcvdAmt,R_RefId from reference where R_RefType = 'IS' group by R_RefId ) B ";
				strSql += "  on  B.R_RefId = A.IM_Id";
				// Rows come back by date and then invoice number, and this order decides the
				// running bale count stored in RateListId.
				strSql += "    order by A.IM_Date,A.IM_InvNo ";           

				// The command keeps the connection it was built with, so GetTotalQty assigning the
				// shared cn field inside the loop does not move this reader.
				MySqlCommand cmd = new MySqlCommand(strSql, cn);
				// Binds a value to each @invN placeholder written into the SQL text above, using
				// the same list so the counts match.
				AddInListParameters(cmd, strInvList);
				MySqlDataReader myData = cmd.ExecuteReader();

				Int64 Count = 0;

				while (myData.Read())
					{
					objInvoice = new ABM6_Quote.Defination.rpt_invoice();
					objInvoice.Id__IM_Id = Convert.ToInt64(myData["IM_Id"].ToString());
					objInvoice.MacId__IM_MacId = oGlobal.MacId;
					objInvoice.RecordId__IM_RecId = Convert.ToInt32(myData["IM_RecId"].ToString());
					objInvoice.UserId__IM_UserId = Convert.ToInt32(myData["IM_UserId"].ToString());
					objInvoice.Type__IM_Type = myData["IM_Type"].ToString();
					objInvoice.NoOfBale__IM_NoOfBale = myData["IM_NoOfBale"].ToString();
					objInvoice.InvNo__IM_InvNo = Convert.ToInt32(myData["IM_InvNo"].ToString());

					// A NULL column gives an empty string through ToString, so this check skips
					// NULL dates and the field keeps the fresh object's default.
					if ((myData["IM_Date"] != null) && (myData["IM_Date"].ToString() != ""))
						objInvoice.Date__IM_Date = Convert.ToDateTime(myData["IM_Date"].ToString());

					objInvoice.InvoiceNumber__IM_InvoiceNo = myData["IM_InvoiceNo"].ToString();

					if ((myData["IM_TaxTypeId"] != null) && (myData["IM_TaxTypeId"].ToString() != ""))
						objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(myData["IM_TaxTypeId"].ToString());

					if ((myData["IM_InvoiceTypeId"] != null) && (myData["IM_InvoiceTypeId"].ToString() != ""))
						objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(myData["IM_InvoiceTypeId"].ToString());

					if ((myData["IM_EntryDate"] != null) && (myData["IM_EntryDate"].ToString() != ""))
						objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(myData["IM_EntryDate"].ToString());

					objInvoice.OrderNo__IM_OrderNo = myData["IM_OrderNo"].ToString();

					if ((myData["IM_OrderDate"] != null) && (myData["IM_OrderDate"].ToString() != ""))
						objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(myData["IM_OrderDate"].ToString());

					objInvoice.ChallanNo__IM_ChallanNo = myData["IM_ChallanNo"].ToString();
					// These two fields carry the requested period into the report instead of
					// challan and manufacturing dates.
					objInvoice.ChallanDate__IM_ChallanDate = From;     // Here We Use ChallanDate = From
					objInvoice.MfgDate__IT_MfgDate = To;     // Here We Use MfgDate = To

					objInvoice.LRNo__IM_LRNo = myData["IM_LRNo"].ToString();

					if ((myData["IM_LRDate"] != null) && (myData["IM_LRDate"].ToString() != ""))
						objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(myData["IM_LRDate"].ToString());

					objInvoice.CustRefNo__IM_CustRefNo = myData["IM_CustRefNo"].ToString();
					objInvoice.OtherRef__IM_OtherRef = myData["IM_OtherRef"].ToString();
					objInvoice.BaleNo__IM_BaleNo = myData["IM_BaleNo"].ToString();
					objInvoice.CashCredit__IM_CashCredit = myData["IM_CashCredit"].ToString();

					// The ids cross over: CustomerId takes IM_CPartyId and PartyId takes
					// IM_CustId, and in the same way SuppId takes IM_SPartyId and SuppPartyId
					// takes IM_SuppId. The names assigned below follow the same crossing.
					objInvoice.CustomerId__IM_CustId = Convert.ToInt32(myData["IM_CPartyId"].ToString());
					objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(myData["IM_CustId"].ToString());

					objInvoice.SuppId__IM_SuppId = Convert.ToInt32(myData["IM_SPartyId"].ToString());
					objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(myData["IM_SuppId"].ToString());

					objInvoice.PartyName__IM_CPartyName = myData["CustName"].ToString();
					objInvoice.CustomerName__IM_CustName = myData["CPartyName"].ToString();
					objInvoice.SuppPartyName__IM_SPartyName = myData["SuppName"].ToString();
					objInvoice.SuppName__IM_SuppName = myData["SPartyName"].ToString();

					// Flag overrides the crossed names. CM keeps CPartyName as the customer and
					// sets the supplier to SuppName. CP uses CustName and SuppName. SM keeps
					// SPartyName as the supplier and uses CustName. SP uses SuppName and CustName.
					// Any other flag keeps the crossed names. For example, with Flag "CP",
					// CustName "A" and CPartyName "B", CustomerName becomes "A".
					if (Flag == "CM")
						{
						objInvoice.CustomerName__IM_CustName = myData["CPartyName"].ToString();
						objInvoice.SuppName__IM_SuppName = myData["SuppName"].ToString();
						}
					if (Flag == "CP")
						{
						objInvoice.CustomerName__IM_CustName = myData["CustName"].ToString();
						objInvoice.SuppName__IM_SuppName = myData["SuppName"].ToString();
						}

					if (Flag == "SM")
						{
						objInvoice.SuppName__IM_SuppName = myData["SPartyName"].ToString();
						objInvoice.CustomerName__IM_CustName = myData["CustName"].ToString();
						}

					if (Flag == "SP")
						{
						objInvoice.SuppName__IM_SuppName = myData["SuppName"].ToString();
						objInvoice.CustomerName__IM_CustName = myData["CustName"].ToString();
						}

					// GetCity gets CustomerId, which in this method holds IM_CPartyId.
					objInvoice.City__IM_City = GetCity(objInvoice.CustomerId__IM_CustId);

					objInvoice.Remark3__IT_Remark3 = Extra;

					objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(myData["IM_SalesAccId"].ToString());

					if ((myData["IM_Tax1AccId"] != null) && (myData["IM_Tax1AccId"].ToString() != ""))
						objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(myData["IM_Tax1AccId"].ToString());

					if ((myData["IM_Tax2AccId"] != null) && (myData["IM_Tax2AccId"].ToString() != ""))
						objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(myData["IM_Tax2AccId"].ToString());

					objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myData["IM_SalesDrAccId"].ToString());

					objInvoice.AgentId__IM_AgentId = Convert.ToInt32(myData["IM_AgentId"].ToString());
					objInvoice.AgentName__IM_AgentName = myData["AgentName"].ToString();

					objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(myData["IM_SubAgentId"].ToString());

					objInvoice.HasteId__IM_HasteId = Convert.ToInt32(myData["IM_HasteId"].ToString());

					objInvoice.TransportName__IM_Transport = myData["IM_Transport"].ToString();

					objInvoice.From__IM_From = myData["IM_From"].ToString();
					objInvoice.To__IM_To = myData["IM_To"].ToString();

					objInvoice.DeliveryAt__IM_DeliveryAt = myData["IM_DeliveryAt"].ToString();

					objInvoice.Freight__IM_Freight = myData["IM_Freight"].ToString();
					objInvoice.Weight__IM_Weight = myData["IM_Weight"].ToString();
					objInvoice.Courier__IM_Courier = myData["IM_Courier"].ToString();
					objInvoice.Insurance__IM_Insurance = myData["IM_Insurance"].ToString();

					objInvoice.Rno__IM_RNo = myData["IM_Rno"].ToString();

					objInvoice.Remarks1__IM_Remarks1 = myData["IM_Remarks1"].ToString();
					objInvoice.Remarks2__IM_Remarks2 = myData["IM_Remarks2"].ToString();

					objInvoice.Note1__IM_Note1 = myData["IM_Note1"].ToString();
					objInvoice.Note2__IM_Note2 = myData["IM_Note2"].ToString();
					objInvoice.Note3__IM_Note3 = myData["IM_Note3"].ToString();

					objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(myData["IM_BillAmt"].ToString());
					// ReceivedAmount is not assigned on this fresh object, so PendingAmount is
					// BillAmt less that property's initial value. SubTotal is set again further
					// down from the received sum.
					objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
					objInvoice.SubTotal__IT_SubTotal = objInvoice.PendingAmount;

					// Int32.Parse and the Convert calls throw on a NULL or non-numeric column,
					// which ends the whole loop through the catch.
					objInvoice.NetPymtDays__IM_NetPymtDays = Int32.Parse(myData["IM_NetPymtDays"].ToString());
					objInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(myData["IM_DiscPer"].ToString());

					// GetTotalQty returns -1 when its own query fails, and that value is stored
					// here as the total.
					objInvoice.TotalAmt01__IM_TotalAmt01 = GetTotalQty(objInvoice.Id__IM_Id);

					// Count adds up the bales across rows in query order. For example, bales of 3
					// and then 5 give RateListId values of 3 and 8. A non-numeric bale value
					// throws.
					if ((objInvoice.NoOfBale__IM_NoOfBale.ToString() != "") && (objInvoice.NoOfBale__IM_NoOfBale != null))
						Count += Convert.ToInt64(objInvoice.NoOfBale__IM_NoOfBale.ToString());

					objInvoice.RateListId__IM_RateListId = Count;

					objInvoice.OriinalDuplicate__IM_OriginalDup = "Original";
					objInvoice.Visible__IM_Visible = WithAdd;

					// RcvdAmt is NULL when the left join found no reference, and Rate is then set
					// to 0.
					if ((myData["RcvdAmt"] != null) && (myData["RcvdAmt"].ToString() != ""))
						objInvoice.Rate__IT_Rate = double.Parse( myData["RcvdAmt"].ToString());
					else
						objInvoice.Rate__IT_Rate = 0;

					// For example, a BillAmt of 1000 with an RcvdAmt of 400 gives a SubTotal of
					// 600.
					objInvoice.SubTotal__IT_SubTotal = objInvoice.BillAmt__IM_BillAmt - objInvoice.Rate__IT_Rate;

					Int64 retInv_Id = 0;
					// The report object is passed to ObjAmiDL.Save as an AmiData, with SaveFlag
					// set to "New".
					objInvoice.SaveFlag = "New";
					AmiData objInvoice1 = new AmiData();
					objInvoice1 = objInvoice;
					retInv_Id = Convert.ToInt64(ObjAmiDL.Save(objInvoice1));
					}
				myData.Close();
				return 0;
				}
			catch (Exception Err)
				{
				// The message names the class, the method, the exception text and its source. It
				// is shown in a dialog and written to the exception log before -1 is returned.
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
				MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
				return -1;
				}
			}

		/// <summary>
		/// Sums IT_StockQty over the invoice_transaction rows whose IT_Id equals the invoice id.
		/// The id is written into the SQL as integer text. It passes 1 to ConnectForReader instead
		/// of the caller's 0, while the caller's reader is still open, and it overwrites cn.
		/// </summary>
		private double GetTotalQty(Int64 InvoiceId)
			{
			try
				{
				double Tot = 0;

				cn = objCmp.ConnectForReader(1);
				string strSql = "";
				strSql = strSql + "select Sum(IT_StockQty) QtyTotal from invoice_transaction where IT_Id=" + InvoiceId.ToString();

				MySqlCommand cmd = new MySqlCommand(strSql, cn);
				MySqlDataReader myData = cmd.ExecuteReader();
				if (myData.HasRows)
					{
					myData.Read();
					Tot = Convert.ToDouble(myData["QtyTotal"].ToString());
					}
				myData.Close();
				return Tot;
				}
			catch (Exception Err)
				{
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
				MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
				return -1;
				}
			}

		/// <summary>
		/// Builds report rows for the VAT layout. Names, city, tax type and invoice type come from
		/// joins, and the received amount comes from Read_TotalReceived_AmountBy_InvoiceId. Returns
		/// 0 after every row is saved, or -1 on any exception.
		/// </summary>
		public int Insert_Data_In_RptInvoiceVat(string strInvList)
			{
			try
				{
				// One object is created before the loop and reused for every row. A field set only
				// under a condition, such as the dates or the tax ids and names, keeps the
				// previous row's value when the current row lacks it.
				ABM6_Quote.Defination.rpt_invoice objInvoice = new ABM6_Quote.Defination.rpt_invoice();
			   
				cn = objCmp.ConnectForReader(0);
				string strSql = "";
				// Tax type, invoice type, account_detail and seven account aliases are inner
				// joins, so an invoice missing any match is left out. There is no ORDER BY, so the
				// save order follows whatever the server returns.
				strSql += "select  IM.*,TT.z_taxtype TaxType,IT.Z_InvType InvType, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName,  AM2.AM_AccName AgentName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName, AM5.AM_AccName partyName, AM6.AM_AccName SubAgentName, AM7.AM_AccName HasteName, AD.AD_City City  ";
				strSql += " from invoice_master IM ,z_taxtype TT,z_invoicetype IT,account_master AM , account_master AM1 ,  account_detail AD , account_master AM2, account_master AM3, account_master AM4,account_master AM5, account_master AM6, account_master AM7";
				strSql += " where  IM.IM_TaxTypeId=TT.Z_Id and  IM.IM_InvoiceTypeId=IT.Z_Id and  IM.IM_CustId = AM.AM_AccId ";
				strSql += " and  IM.IM_SalesAccId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
				strSql += " and  IM.IM_Tax1AccId = AM3.AM_AccId and  IM.IM_Tax2AccId = AM4.AM_AccId  ";
				strSql += " and  IM.IM_CpartyId = AM5.AM_AccId and  IM.IM_SubAgentId = AM6.AM_AccId and  IM.IM_HasteId = AM7.AM_AccId ";
				strSql = strSql + " and IM.IM_Id in (" + InListParameters(strInvList) + ")";

				MySqlCommand cmd = new MySqlCommand(strSql, cn);
				AddInListParameters(cmd, strInvList);
				MySqlDataReader myData = cmd.ExecuteReader();

				while (myData.Read())
					{
					objInvoice.Id__IM_Id = Convert.ToInt64(myData["IM_Id"].ToString());
					objInvoice.MacId__IM_MacId = oGlobal.MacId;
					objInvoice.RecordId__IM_RecId = Convert.ToInt32(myData["IM_RecId"].ToString());
					objInvoice.UserId__IM_UserId = Convert.ToInt32(myData["IM_UserId"].ToString());
					objInvoice.Type__IM_Type = myData["IM_Type"].ToString();
					objInvoice.InvNo__IM_InvNo = Convert.ToInt32(myData["IM_InvNo"].ToString());

					if ((myData["IM_Date"] != null) && (myData["IM_Date"].ToString() != ""))
						objInvoice.Date__IM_Date = Convert.ToDateTime(myData["IM_Date"].ToString());

					objInvoice.InvoiceNumber__IM_InvoiceNo = myData["IM_InvoiceNo"].ToString();

					if ((myData["IM_TaxTypeId"] != null) && (myData["IM_TaxTypeId"].ToString() != ""))
						{
						objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(myData["IM_TaxTypeId"].ToString());
						objInvoice.TaxTypeName__IM_TaxTypeName = myData["TaxType"].ToString();
						}

					if ((myData["IM_InvoiceTypeId"] != null) && (myData["IM_InvoiceTypeId"].ToString() != ""))
						{
						objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(myData["IM_InvoiceTypeId"].ToString());
						objInvoice.InvoiceTypeName__IM_InvoiceTypeName = myData["InvType"].ToString();
						}

					if ((myData["IM_EntryDate"] != null) && (myData["IM_EntryDate"].ToString() != ""))
						objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(myData["IM_EntryDate"].ToString());

					objInvoice.OrderNo__IM_OrderNo = myData["IM_OrderNo"].ToString();

					if ((myData["IM_OrderDate"] != null) && (myData["IM_OrderDate"].ToString() != ""))
						objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(myData["IM_OrderDate"].ToString());

					objInvoice.ChallanNo__IM_ChallanNo = myData["IM_ChallanNo"].ToString();

					if ((myData["IM_ChallanDate"] != null) && (myData["IM_ChallanDate"].ToString() != ""))
						objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(myData["IM_ChallanDate"].ToString());                     

					objInvoice.LRNo__IM_LRNo = myData["IM_LRNo"].ToString();

					if ((myData["IM_LRDate"] != null) && (myData["IM_LRDate"].ToString() != ""))
						objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(myData["IM_LRDate"].ToString());

					objInvoice.CustRefNo__IM_CustRefNo = myData["IM_CustRefNo"].ToString();
					objInvoice.OtherRef__IM_OtherRef = myData["IM_OtherRef"].ToString();
					objInvoice.BaleNo__IM_BaleNo = myData["IM_BaleNo"].ToString();
					objInvoice.CashCredit__IM_CashCredit = myData["IM_CashCredit"].ToString();

					objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(myData["IM_CPartyId"].ToString());
					objInvoice.PartyName__IM_CPartyName = myData["PartyName"].ToString();

					objInvoice.CustomerId__IM_CustId = Convert.ToInt32(myData["IM_CustId"].ToString());
					objInvoice.CustomerName__IM_CustName =myData["CustName"].ToString();
					objInvoice.City__IM_City = myData["City"].ToString();

					objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(myData["IM_SPartyId"].ToString());
					objInvoice.SuppId__IM_SuppId = Convert.ToInt32(myData["IM_SuppId"].ToString());

					objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(myData["IM_SalesAccId"].ToString());
					objInvoice.SalesAccName__IM_SalesAccName = myData["SalesAccName"].ToString();

					if ((myData["IM_Tax1AccId"] != null) && (myData["IM_Tax1AccId"].ToString() != ""))
						{
						objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(myData["IM_Tax1AccId"].ToString());
						objInvoice.Tax1AccName__IM_Tax1AccName = myData["Tax1AccName"].ToString();
						}

					if ((myData["IM_Tax2AccId"] != null) && (myData["IM_Tax2AccId"].ToString() != ""))
						{
						objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(myData["IM_Tax2AccId"].ToString());
						objInvoice.Tax2AccName__IM_Tax2AccName = myData["Tax2AccName"].ToString();

						}

					objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myData["IM_SalesDrAccId"].ToString());

					objInvoice.AgentId__IM_AgentId = Convert.ToInt32(myData["IM_AgentId"].ToString());
					objInvoice.AgentName__IM_AgentName = myData["AgentName"].ToString();

					objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(myData["IM_SubAgentId"].ToString());
					objInvoice.SubAgentName__IM_SubAgentName = myData["SubAgentName"].ToString();

					objInvoice.HasteId__IM_HasteId = Convert.ToInt32(myData["IM_HasteId"].ToString());
					objInvoice.HasteName__IM_HasteName = myData["HasteName"].ToString();

					objInvoice.TransportName__IM_Transport = myData["IM_Transport"].ToString();

					objInvoice.Remarks1__IM_Remarks1 = myData["IM_Remarks1"].ToString();
					objInvoice.Remarks2__IM_Remarks2 = myData["IM_Remarks2"].ToString();
					objInvoice.Remarks3__IM_Remarks3 = myData["IM_Remarks3"].ToString();

					objInvoice.Note1__IM_Note1 = myData["IM_Note1"].ToString();
					objInvoice.Note2__IM_Note2 = myData["IM_Note2"].ToString();
					objInvoice.Note3__IM_Note3 = myData["IM_Note3"].ToString();

					objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(myData["IM_BillAmt"].ToString());
					
					ABM6_reference.referenceM objRefM = new ABM6_reference.referenceM(objCmp,oGlobal);

                    // The object built on the line above is replaced by the returned one. Its
                    // amount fills both ReceivedAmount and Rate, and its date overwrites the
                    // EntryDate read earlier from the invoice.
                    objRefM = Read_TotalReceived_AmountBy_InvoiceId(objInvoice.Id__IM_Id, objInvoice.Type__IM_Type);
					objInvoice.ReceivedAmount = objRefM.Amount__R_Amt;
					objInvoice.Rate__IT_Rate = objRefM.Amount__R_Amt;
					objInvoice.EntryDate__IM_EntryDate = objRefM.Date__R_Date;

					// For example, a BillAmt of 1000 with 250 received gives a PendingAmount and
					// SubTotal of 750 each.
					objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
					objInvoice.SubTotal__IT_SubTotal = objInvoice.PendingAmount;                                       

					objInvoice.OriinalDuplicate__IM_OriginalDup = "Original";
					// Visible is always 'Y' here, whereas the agency method takes it from the
					// caller.
					objInvoice.Visible__IM_Visible = 'Y';
					objInvoice.SaveFlag = "New";
                    Int64 retInv_Id = 0;
					AmiData objInvoice1 = new AmiData();
					objInvoice1 = objInvoice;
					retInv_Id = Convert.ToInt64(ObjAmiDL.Save(objInvoice1));

				   
					}
				myData.Close();
				return 0;
				}
			catch (Exception Err)
				{
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
				MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
				return -1;
				}
			}

		private static string InListParameters(string strInvList)
			{
			string[] ids = strInvList.Split(',');
			string names = "";
			for (int k = 0; k < ids.Length; k++)
				names += (k > 0 ? "," : "") + "@inv" + k;
			return names;
			}

		private static void AddInListParameters(MySqlCommand cmd, string strInvList)
			{
			string[] ids = strInvList.Split(',');
			for (int k = 0; k < ids.Length; k++)
				cmd.Parameters.AddWithValue("@inv" + k, ids[k].Trim());
			}

		}
	}
