/*
 * Deletes or cancels sales return and agency invoice documents, clears their e-invoice fields,
 * unlinks their references, re-derives order clearing flags and hands out the next record number.
 * Each method opens its connections through objCmp and runs plain SQL one statement at a time,
 * with no transaction around the steps. The delete and cancel methods follow one order: read the
 * account ids and item ids tied to the document, delete the rows, then pass each id to the
 * UpdateOP and UpdateOPStock helpers. Errors are shown in a message box, written to the exception
 * log, and turned into a return code.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using System.Data;
using System.Collections.Generic;
using Weldano;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
	public partial class InvoiceDL
	{
		#region Delete Invoice   
		/// <summary>
		/// Id is the document id shared by every table touched here: IM_Id, IT_Id, V_Id, S_Id,
		/// SR_Id and R_Id all hold the same value for one sales return.
		/// </summary>
		public int DeleteInvoice_SalesReturn(Int64 Id) {
			try {
				// Deletes a sales return and everything hanging off it, then recalculates balances
				// for the items and accounts it touched. Each step runs on its own, so a failure
				// part way leaves the earlier deletes in place and returns -1; success returns 0.
				cn = objCmp.ConnectForReader(0);
				MySqlCommand cmd = new MySqlCommand(
					 "delete from invoice_master  where IM_Id=" + Id + "", cn);

				cmd.ExecuteNonQuery();

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "",cn);

				cmd.ExecuteNonQuery();
				
				cn = objCmp.ConnectForReader(0);
				// The account ids must be read before the voucher rows are deleted below, because
				// afterwards they can no longer be found.
				string strSql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','I')";
             
				MySqlCommand cmdAcc = new MySqlCommand(strSql, cn);
				// Starts with room for 10 account ids and doubles whenever it fills, so every
				// voucher row of this document is kept.
				String[] arr = new string[10];
				MySqlDataReader dr = cmdAcc.ExecuteReader();
				// i counts the ids filled in; slots from index i on stay null, which is what ends
				// the later loop.
				int i = 0;
				while(dr.Read()) {
					Int64 Val = Convert.ToInt64(dr["V_AccId"].ToString());
					if (i == arr.Length) Array.Resize(ref arr, arr.Length * 2);
					arr[i] = Val.ToString();
					i = i + 1;
				}

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','I')", cn);

				cmd.ExecuteNonQuery();


				cn = objCmp.ConnectForReader(0);
				// Grouping by S_ItemId gives one row per item, so each item is passed on once even
				// if it appears on several stock lines; this read must come before the stock
				// delete.
				string strsqlStock = 
					" select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('SR','I')  group by S_ItemId  ";


				MySqlDataAdapter da = new MySqlDataAdapter(strsqlStock, cn);

				DataTable dt = new DataTable();


				da.Fill(dt);

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('SR','I')", cn);

				cmd.ExecuteNonQuery();

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('SR')", cn);

				cmd.ExecuteNonQuery();

				// Runs only after the stock rows are gone, so the helper sees the item without
				// this document's quantities.
				for (i = 0; i < dt.Rows.Count; i++) {
					Int64 ItId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
					UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItId, objCmp, oGlobal, ObjAmiDL);
				}



				// The literal "Delele" is passed as it stands;
				// Update_NetAmountIn_invoice_master_Edit is not part of this file.
				Update_NetAmountIn_invoice_master_Edit(Id, "Delele");
				Delete_From_reference_Master_Transaction(Id, "SR");

				// The ids were filled from index 0 with no gaps, so stopping at the first null
				// visits every collected id. Example: 12 voucher rows resize the array from 10 to
				// 20 slots, fill 0 to 11, and the loop breaks at index 12.
				for (i = 0; i < arr.Length; i++) {
					if (arr[i] != null) {
						Int64 Val = long.Parse(arr[i].ToString());
						UpdateOP.UpdateopeningClosing_Transaction(Val, objCmp, oGlobal, ObjAmiDL);
					} else
						break;
				}


				return 0;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return -1;
			}
		}

		/// <summary>
		/// Cancelling keeps the invoice_master row, flagging it IM_Cancelled = 'Y', and leaves
		/// invoice_transaction untouched. The vouchers, stock rows and references are removed as in
		/// the delete. The return codes differ from DeleteInvoice_SalesReturn: 1 on success and 0
		/// on failure.
		/// </summary>
		public int Cancel_SalesReturn(Int64 Id) {
			try {
				cn = objCmp.ConnectForReader(0);
				MySqlCommand cmd = new MySqlCommand(
					 "update  invoice_master  set IM_Cancelled = 'Y' where  IM_Id=" + Id + "", cn);

				cmd.ExecuteNonQuery();

				cn = objCmp.ConnectForReader(0);
				string strSql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','I')";
                
				MySqlCommand cmdAcc = new MySqlCommand(strSql, cn);
				// Grows as in the delete, so every collected account id is kept.
				String[] arr = new string[10];
				MySqlDataReader dr = cmdAcc.ExecuteReader();
				int i = 0;
				while(dr.Read()) {
					Int64 Val = Convert.ToInt64(dr["V_AccId"].ToString());
					if (i == arr.Length) Array.Resize(ref arr, arr.Length * 2);
					arr[i] = Val.ToString();
					i = i + 1;
				}

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from vouchers where V_Id=" + Id + " and V_EntryType in ('SR','I')", cn);

				cmd.ExecuteNonQuery();


				cn = objCmp.ConnectForReader(0);
				string strsqlStock = 
					" select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('SR','I')  group by S_ItemId  ";

				MySqlDataAdapter da = new MySqlDataAdapter(strsqlStock, cn);

				DataTable dt = new DataTable();


				da.Fill(dt);

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('SR','I')", cn);

				cmd.ExecuteNonQuery();

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('SR')", cn);

				cmd.ExecuteNonQuery();

				// Same follow-up as the delete: item ids read before the stock delete are passed
				// on one by one afterwards.
				for (i = 0; i < dt.Rows.Count; i++) {
					Int64 ItId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
					UpdateOPStock.UpdateopeningClosing_Stock_Transaction(ItId, objCmp, oGlobal, ObjAmiDL);
				}

				Update_NetAmountIn_invoice_master_Edit(Id, "Delele");
				Delete_From_reference_Master_Transaction(Id, "SR");

				for (i = 0; i < arr.Length; i++) {
					if (arr[i] != null) {
						Int64 Val = long.Parse(arr[i].ToString());
						UpdateOP.UpdateopeningClosing_Transaction(Val, objCmp, oGlobal, ObjAmiDL);
					} else
						break;
				}



				return 1;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
					+ "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}


		public int Update_SalesReturn_Einvoice(string Ids) {
			try {
				cn = objCmp.ConnectForReader(0);
				MySqlCommand cmd = new MySqlCommand("", cn);
				string[] idList = Ids.Split(',');
				List<string> paramNames = new List<string>();
				for (int i = 0; i < idList.Length; i++) {
					paramNames.Add("@Id" + i);
					cmd.Parameters.AddWithValue("@Id" + i, idList[i].Trim().Trim('\''));
				}
				cmd.CommandText =
					" Update invoice_master set  IM_EInvoiceIRN = '',IM_EInvoiceAckDate = null ,IM_EInvoiceAckNo = '' where IM_Id  in (" + string.Join(",", paramNames) + ");";
				cmd.ExecuteNonQuery();

				return 1;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
					+ "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}
		#endregion

		#region Delete_From_reference_Master_Transaction

		/// <summary>
		/// Detaches a document from what it referenced, then removes its own reference rows. Each
		/// reference row of this document names another document through R_RefType and R_RefId.
		/// Those documents get R_Clear = 'F', and then this document's reference_transaction and
		/// reference rows of type strType are deleted. Errors are only logged and shown, so the
		/// caller carries on either way.
		/// </summary>
		public void Delete_From_reference_Master_Transaction(Int64 Id, string strType) {
			try {
				string strSql = "Select * from reference where R_Id=" + Id + " and R_Type=@Type"; 
				cn = objCmp.ConnectForReader(0);
				MySqlCommand cmd = new MySqlCommand(strSql, cn);
				cmd.Parameters.AddWithValue("@Type", strType);
				MySqlDataReader drdr = cmd.ExecuteReader();
				// The pairs are gathered into a list first so the reader can be closed before any
				// update runs on the same connection; MySQL does not allow a command while a
				// reader is open on it.
				List<AmisysItem> objLst = new List<AmisysItem>();
				while (drdr.Read()) {
					Int64 Ref_ID = Convert.ToInt64(drdr["R_RefId"].ToString());
					string Ref_Type = drdr["R_RefType"].ToString();
					AmisysItem objWeldanoItem = new AmisysItem(Ref_Type, Ref_ID);
					objLst.Add(objWeldanoItem);
				}
				drdr.Close();
				for (int i = 0; i < objLst.Count; i++) {
					// The list entries are used as built above: Value holds the referenced id and
					// Text its type.
					cmd = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=" + objLst[i].Value + " and R_Type=@Type", cn);
					cmd.Parameters.AddWithValue("@Type", objLst[i].Text);
					cmd.ExecuteNonQuery();
				}

				cn = objCmp.ConnectForReader(0);
				String strQrya = "delete from reference_transaction where R_Id  =" + Id + " and R_Type=@Type ";
				MySqlCommand objcmd1 = new MySqlCommand(strQrya, cn);
				objcmd1.Parameters.AddWithValue("@Type", strType);
				objcmd1.ExecuteNonQuery();
				MySqlCommand cmd1 = new MySqlCommand(
					"Delete from reference where R_Id=" + Id + " and R_Type=@Type", cn);
				cmd1.Parameters.AddWithValue("@Type", strType);
				cmd1.ExecuteNonQuery();
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region Delete Invoice_Agency
		 /// <summary>
		 /// Deletes an agency invoice and its 'I' vouchers, its IC and IS references, and the PYMT
		 /// and RCPT references and reference transactions that point at it through R_RefId. Stock
		 /// rows are not touched here. It returns 0 on success and -1 on failure.
		 /// </summary>
		 public int DeleteInvoice_Agency(Int64 Id) {
			try {
				cn = objCmp.ConnectForReader(0);
				string strSql = "Select * from invoice_master  where  IM_Id = " + Id + "";
				MySqlCommand cmd = new MySqlCommand(strSql, cn);
				MySqlDataReader dr = cmd.ExecuteReader();
				// The linked order id is read before invoice_master is deleted, since the row
				// holds it. A missing row or an empty IM_OrderId leaves it 0, and the order step
				// is then skipped.
				long OrderId = 0;
				if (dr.HasRows) {
					dr.Read();
					if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "") {
						OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
					}
				}
				dr.Close();

                cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from invoice_master  where IM_Id=" + Id + "", cn);

				cmd.ExecuteNonQuery();

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "",cn);

				cmd.ExecuteNonQuery();
				



				cn = objCmp.ConnectForReader(0);
				string strSql1 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";

				MySqlCommand cmdAcc = new MySqlCommand(strSql1, cn);
				// Grows as in the sales return methods, so every collected account id is kept.
				String[] arr = new string[10];
				MySqlDataReader dr1 = cmdAcc.ExecuteReader();
				int i = 0;
				while (dr1.Read()) {
						Int64 Val = Convert.ToInt64(dr1["V_AccId"].ToString());
						if (i == arr.Length) Array.Resize(ref arr, arr.Length * 2);
						arr[i] = Val.ToString();
						i = i + 1;
				}

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);

				cmd.ExecuteNonQuery();

				#region Reference Delete
				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from reference where R_Id=" + Id + " and R_Type in ('IC','IS')", cn);
				cmd.ExecuteNonQuery();

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from reference where R_RefId=" + Id + " and R_Type in ('PYMT','RCPT')", cn);
				cmd.ExecuteNonQuery();
                #endregion
	   
                #region Delete Reference Transaction

				cn = objCmp.ConnectForReader(0);
				cmd = new MySqlCommand(
					 "delete from reference_transaction where R_RefId=" + Id + " and R_Type in ('PYMT','RCPT')", cn);
				cmd.ExecuteNonQuery();

                #endregion

				// Called after the invoice rows are gone, so the order's invoiced totals no longer
				// include this invoice.
				if (OrderId > 0) {
					UpdateOrderFlag(OrderId);
				}
                #region Update Account OP
				for (i = 0; i < arr.Length; i++) {
					if (arr[i] != null) {
						Int64 Val = long.Parse(arr[i].ToString());
						UpdateOP.UpdateopeningClosing_Transaction(Val, objCmp, oGlobal, ObjAmiDL);
					} else
						break;
				}
				#endregion
                

				return 0;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return -1;
			}
		}
		#endregion
 
		#region UpdateOrderFlag
		/// <summary>
		/// Re-derives the clearing flags of one order from the invoices still linked to it. For
		/// each order_transaction line, it sums IT_Pcs over invoice lines of the same item and
		/// IT_Flag whose invoice has IM_OrderId = OrderId, then sets that line's IT_Cleared. After
		/// each line it recounts the open lines and sets order_master.IM_Cleared, so the final
		/// value comes from the recount after the last line.
		/// </summary>
		public void UpdateOrderFlag(long OrderId) {
            try {
				cn = objCmp.ConnectForReader(0);
				string strSql = "Select * from  order_transaction where  IT_Id = " + OrderId + "";
				MySqlCommand cmd = new MySqlCommand(strSql, cn);
				MySqlDataReader dr = cmd.ExecuteReader();
				double OrderPcs = 0;
				double InvPcs = 0;
				int Flag = 0;
				string  ManualClear = "";
				long  ItemId = 0;
				while(dr.Read()) {
					ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
					OrderPcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
					Flag = int.Parse(dr["IT_Flag"].ToString());
                    
					#region Cal Invoice Pcs
                    // The inner queries ask objCmp for connection 1 and 2 while the outer reader
                    // from connection 0 stays open.
                    cn = objCmp.ConnectForReader(1);
					strSql = "select sum(IT_Pcs)Qty from invoice_transaction where IT_Id in ( select IM_Id from invoice_master  where IM_OrderId =  " + OrderId + ") and IT_ItemId = " + ItemId + "  and It_Flag = " + Flag + " ";
					MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
					MySqlDataReader dr1 = cmd1.ExecuteReader();
					// A sum with no GROUP BY always returns one row, holding null when no invoice
					// lines match. The null reads as "" and InvPcs stays 0.
					if (dr1.HasRows) {
						ManualClear = "";	 
						InvPcs = 0;
						dr1.Read();
						if (dr1["Qty"].ToString() != "" && dr1["Qty"] != null) {
							InvPcs = Convert.ToDouble(dr1["Qty"].ToString());
						}
					}
					dr1.Close();
					#endregion

					// Example: 10 pcs ordered and 10 invoiced marks the line cleared. With only 6
					// invoiced it stays open, and the else branch runs instead.
					if (OrderPcs <= InvPcs) {
						cn = objCmp.ConnectForReader(1);
						strSql = "Update order_transaction set IT_Cleared ='T'" +
							"where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_Flag = " + Flag + "  ";
						MySqlCommand cmdfinal = new MySqlCommand(strSql, cn);
						cmdfinal.ExecuteNonQuery();   
						InvPcs = 0;

					} else {
						cn = objCmp.ConnectForReader(1);
						// Looks for any remaining invoice line of this item marked manually
						// cleared. If one exists, ManualClear becomes "T" and is copied onto the
						// order line; otherwise it is written as "".
						strSql = "select * from invoice_transaction where IT_Id in ( select IM_Id from invoice_master  where IM_OrderId =  " + OrderId + ") and IT_ItemId = " + ItemId + "  and IT_ManualCleared = 'T' and IT_Flag = " + Flag + " ";

						MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
						MySqlDataReader dr2 = cmd2.ExecuteReader();
						while (dr2.Read()) {
							if (dr2["IT_ManualCleared"].ToString() != "" && dr2["IT_ManualCleared"] != null) {
								ManualClear = dr2["IT_ManualCleared"].ToString();
							}
						}
						cn = objCmp.ConnectForReader(1);
						strSql = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualClear where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_Flag = " + Flag + "  ";
						MySqlCommand cmdfinal = new MySqlCommand(strSql, cn);
						cmdfinal.Parameters.AddWithValue("@ManualClear", ManualClear);
						cmdfinal.ExecuteNonQuery();   
					}

					cn = objCmp.ConnectForReader(1);
					// A line counts as open when it is not cleared and not manually cleared. A
					// count of zero marks the whole order cleared; otherwise it is marked open.
					strSql = "select count(*) from  order_transaction where IT_Id= "+ OrderId +" and IT_Cleared ='F' and IT_ManualCleared != 'T'";
					MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
					int count = int.Parse(cmd3.ExecuteScalar().ToString());
					if (count == 0) {
						cn = objCmp.ConnectForReader(2);
						strSql = "Update  order_master set IM_Cleared ='T' where IM_Id = "+ OrderId +" ";
						MySqlCommand cmdOrderMaster = new MySqlCommand(strSql, cn);
						cmdOrderMaster.ExecuteNonQuery();
					} else {
						cn = objCmp.ConnectForReader(2);
						strSql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
						MySqlCommand cmdOrderMaster = new MySqlCommand(strSql, cn);
						cmdOrderMaster.ExecuteNonQuery();
					}
				}
				dr.Close();
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		
		#endregion

		#region GetRecId_21
		/// <summary>
		/// Returns the next record number for an invoice type, year and this machine
		/// (oGlobal.MacId): the current max IM_RecId plus 1, or 1 when none exist. Example: max 41
		/// gives 42. A return of 0 means the lookup failed, since a valid result is at least 1.
		/// </summary>
		public int GetRecId_21(string Flag,string CurrentYear) {
			try {
				cn = objCmp.ConnectForReader(0);
				int iN = 0;
				MySqlCommand cmd = new MySqlCommand(
					"select max(IM_RecId) from invoice_master  where IM_Type=@Type and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year", cn);
				cmd.Parameters.AddWithValue("@Type", Flag);
				cmd.Parameters.AddWithValue("@Year", CurrentYear);

				MySqlDataReader dr = cmd.ExecuteReader();

				dr.Read();

				if (dr.GetValue(0) is System.DBNull) {
					iN = 1;
				} else {
					iN = int.Parse(dr.GetValue(0).ToString());
					iN = iN + 1;
				}

 
				dr.Close();
				return iN;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}
			#endregion

		#region GetRecId
		/// <summary>
		/// Same query and result as GetRecId_21(Flag, CurrentYear): max IM_RecId plus 1, 1 when
		/// none, 0 on error.
		/// </summary>
		public int GetRecId(string Flag,string CurrentYear) {
			try {
				cn = objCmp.ConnectForReader(0);
				int iN = 0;
				MySqlCommand cmd = new MySqlCommand(
					"select max(IM_RecId) from invoice_master  where IM_Type=@Type and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year", cn);
				cmd.Parameters.AddWithValue("@Type", Flag);
				cmd.Parameters.AddWithValue("@Year", CurrentYear);

				MySqlDataReader dr = cmd.ExecuteReader();

				dr.Read();

				if (dr.GetValue(0) is System.DBNull) {
					iN = 1;
				} else {
					iN = int.Parse(dr.GetValue(0).ToString());
					iN = iN + 1;
				}

 
				dr.Close();
				return iN;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}
		#endregion

		#region GetRecId
		/// <summary>
		/// Same numbering rule as the other overloads, but the connection comes from
		/// objCmp.ConnectForNewConnection for the database named by DBName.
		/// </summary>
		public int GetRecId_21(string Flag,string CurrentYear,string DBName) {
			try {
				cn = objCmp.ConnectForNewConnection(DBName);
				int iN = 0;
				MySqlCommand cmd = new MySqlCommand(
					"select max(IM_RecId) from invoice_master  where IM_Type=@Type and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year", cn);
				cmd.Parameters.AddWithValue("@Type", Flag);
				cmd.Parameters.AddWithValue("@Year", CurrentYear);

				MySqlDataReader dr = cmd.ExecuteReader();

				dr.Read();

				if (dr.GetValue(0) is System.DBNull) {
					iN = 1;
				} else {
					iN = int.Parse(dr.GetValue(0).ToString());
					iN = iN + 1;
				}

 
				dr.Close();
				return iN;
			} catch (Exception ex) {
				LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()"
				   + "  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				oGlobal.objLog.WriteExceptionLog(LogMessage);
				return 0;
			}
		}
		#endregion
	}
}
