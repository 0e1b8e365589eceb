/*
 * Records returned meters and pieces against a P1 jobwork entry as negative stock_master rows,
 * then writes the running totals to jobwork_transaction and sets the master's cleared flag. It
 * also saves petrol pump invoices, master and item rows, for new or edited bills, and re-posts
 * reference and voucher entries when a company INI setting is "T". Every method shares the class
 * fields cn, objCmp, oGlobal, ObjAmiDL and LogMessage, and reopens cn through ConnectForReader
 * before each command. On an edit, the invoice save calls Delete_FromReference and
 * Delete_FromVoucher before it posts the reference and voucher entries again. Each method catches
 * its own exceptions and logs them; the first two also show them in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;

using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Account.Defination;
using ABM6_Item.Defination;


namespace ABM6_Invoice.DataLayer
{
     public partial class JobworkDL
     {
          /// <summary>
          /// A SaveFlag of "New" inserts a return row copied from the P1 '+' stock row for Id. Any
          /// other value updates the return row found by Id and OldGpNo. Both paths then recompute
          /// the return totals and the cleared flag for Id.
          /// </summary>
          public void Save_ReturnMtrsAgainstJobOut_RTT_P1(string SaveFlag, long Id, double Mtrs, double Pcs, long Itemid, string GpNo, DateTime Date, string OldGpNo)
          {
               try
               {

                    // The comparison is exact and case-sensitive, so "Edit", "new" and null all
                    // take the update branch.
                    if (SaveFlag == "New")
                    {


                         cn = objCmp.ConnectForReader(1);
                         DataTable dt = new DataTable();
                         // Reads the P1 row with the '+' sign whose fields are copied into the
                         // return row. If no row matches, dt.Rows[0] throws, nothing is inserted,
                         // and the catch shows and logs the error.
                         string Qry = " select * from stock_master where S_Vouchertype = 'P1' and S_QtySign = '+' AND S_Id = " +
                                      Id + " ";

                         MySqlDataAdapter adapter = new MySqlDataAdapter(Qry, cn);
                         adapter.Fill(dt);


                         ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                         ObjStockMaster.Id__S_Id = long.Parse(dt.Rows[0]["S_Id"].ToString());
                         ObjStockMaster.MacId__S_MacId = oGlobal.MacId;
                         ObjStockMaster.RecId__S_RecId = int.Parse(dt.Rows[0]["S_RecId"].ToString());
                         // The row date is today's date, not the Date argument; Date is kept only
                         // as a short date string in Extra2.
                         ObjStockMaster.Date__S_Date = DateTime.Today.Date;
                         ObjStockMaster.Year__S_Year = objCmp.CurrentYear.ToString();
                         ObjStockMaster.EntryNo__S_EntryNo = "";
                         ObjStockMaster.AccId__S_AccId = long.Parse(dt.Rows[0]["S_AccId"].ToString());
                         // The '-' sign together with Extra3 "P1-R" marks the row as a return, and
                         // these are the exact filters the totals query below uses.
                         ObjStockMaster.QtySign__S_QtySign = '-';
                         ObjStockMaster.BillNo__S_BillNo = dt.Rows[0]["S_BillNo"].ToString();
                         ObjStockMaster.VoucherType__S_VoucherType = dt.Rows[0]["S_VoucherType"].ToString();
                         ObjStockMaster.SrNo__S_SrNo = int.Parse(dt.Rows[0]["S_SrNo"].ToString());
                         ObjStockMaster.ItemId__S_ItemId = long.Parse(dt.Rows[0]["S_ItemId"].ToString());
                         ObjStockMaster.Qty__S_Qty = Mtrs;
                         // Pieces are stored in the RollNo column as text; the totals query later
                         // sums them as numbers.
                         ObjStockMaster.RollNo__S_RollNo = Pcs.ToString();
                         ObjStockMaster.Category__S_Category = dt.Rows[0]["S_Category"].ToString();
                         // The gate pass number in Extra1 is what the update branch matches on
                         // through OldGpNo, so it identifies this return row for later edits.
                         ObjStockMaster.Extra1__S_Extra1 = GpNo.ToString();
                         ObjStockMaster.Extra2__S_Extra2 = Date.ToShortDateString();
                         ObjStockMaster.Extra3__S_Extra3 ="P1-R"; 
                         ObjStockMaster.SaveFlag = "New";
                         ObjStockMaster.WhereCondition = "";

                         AmiData ObjamiData = new AmiData();
                         ObjamiData = ObjStockMaster;
                         ObjAmiDL.Save(ObjamiData);
                         // Stock is recalculated for the inserted row's item; the edit branch
                         // recalculates it for Itemid.
                         ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ObjStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }

                    else
                    {


                         cn = objCmp.ConnectForReader(2);


                         // Invariant culture keeps a decimal point in the SQL, so 12.5 is written
                         // as 12.5 and not as 12,5. If OldGpNo does not equal the stored Extra1
                         // value, no row is updated, but the totals are still recomputed.
                         string Qry = " update stock_master set S_Qty = " +
                         Mtrs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",S_RollNo =" +
                         Pcs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",S_Extra1 = @GpNo,S_Extra2 =@Date" +
                         " where S_Id = " + 
                         Id +
                         " AND S_Extra1 = @OldGpNo ";

                         MySqlCommand cledeit = new MySqlCommand(Qry, cn);
                         cledeit.Parameters.AddWithValue("@GpNo", GpNo);
                         cledeit.Parameters.AddWithValue("@Date", Date.ToShortDateString());
                         cledeit.Parameters.AddWithValue("@OldGpNo", OldGpNo);
                         cledeit.ExecuteNonQuery();
                         // Here the stock recalculation uses the caller's Itemid rather than a
                         // value read from the table.
                         ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Itemid, objCmp, oGlobal, ObjAmiDL);
                    }


                    DataTable dt2 = new DataTable();

                    cn = objCmp.ConnectForReader(0);
                    // Sums every return row for Id. IFNULL makes both totals 0 when none exist.
                    // For example, returns of 40 m with 2 pcs and 25.5 m with 1 pc give Mtrs 65.5
                    // and Pcs 3.
                    string QueryUpdate = " select IFNULL(sum(S_Qty),0) Mtrs ,IFNULL(sum(S_RollNo),0) Pcs  from stock_master where S_Vouchertype = 'P1'   and S_QtySign = '-' AND S_Id = " +
                                      Id + " and S_Extra3 = 'P1-R' ";

                    MySqlDataAdapter adapter2 = new MySqlDataAdapter(QueryUpdate, cn);
                    adapter2.Fill(dt2);
                     


                    cn = objCmp.ConnectForReader(2);
                    // The totals overwrite IT_FreeQty and IT_PTR instead of adding to them, so
                    // calling this again for the same Id gives the same result.
                    string Qry1 = " update jobwork_transaction set IT_FreeQty = " +
                                                   Convert.ToString(dt2.Rows[0]["Mtrs"], System.Globalization.CultureInfo.InvariantCulture) + ",IT_PTR =" +
                                                   Convert.ToString(dt2.Rows[0]["Pcs"], System.Globalization.CultureInfo.InvariantCulture) + "  where IT_Id = " +
                                                   Id + " ";
                    MySqlCommand cledeit1 = new MySqlCommand(Qry1, cn);
                    cledeit1.ExecuteNonQuery();


                    cn = objCmp.ConnectForReader(0);
                    

                    dt2 = new DataTable();

                    // The received quantity is the return total plus the master's packing charges,
                    // with a null charge read as 0. Only the first joined row is compared.
                    string Qry2 = " select  IT_Mtrs,(IT_FreeQty+IFNULL(IM_PackingCharges,0)) RcvdMts " +
                        " from jobwork_transaction,jobwork_master  WHERE IM_ID = IT_Id and IM_Prefix = 'P1' AND IT_ID =" +
                        Id + " ";

                    MySqlDataAdapter adapter3 = new MySqlDataAdapter(Qry2, cn);
                    adapter3.Fill(dt2);

                    // The comparison is exact. For example, IT_Mtrs 100 with FreeQty 95.5 and
                    // packing 4.5 gives 100, so the master becomes 'T'; a FreeQty of 94.5 gives
                    // 99, so it becomes 'F'.
                    if (Convert.ToDouble(dt2.Rows[0]["IT_Mtrs"].ToString()) == Convert.ToDouble(dt2.Rows[0]["RcvdMts"].ToString()))
                    {
                         Qry1 = " update jobwork_master set IM_Cleared  = 'T'   where IM_Prefix ='P1' AND IM_Id = " +
                                                Id  + " ;";
                    }

                    else
                    {
                         // Writing 'F' here reopens a master that was cleared earlier, for example
                         // after an edit lowers the returned meters.
                         Qry1 = " update jobwork_master set IM_Cleared  = 'F'   where IM_Prefix ='P1' AND IM_Id = " +
                                                Id + " ;";
                    }
                    cn = objCmp.ConnectForReader(2);
                    cledeit1 = new MySqlCommand(Qry1, cn);
                    cledeit1.ExecuteNonQuery();




               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +

                              "()  :   " + ex.Message + " Source : " + ex.Source + "";

                    // The exception is not rethrown, so the void caller gets no signal, and any
                    // statements that ran before the failure stay applied.
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog( LogMessage);
               }
          }




          /// <summary>
          /// Returns the invoice Id on success and 0 when an exception is caught. The local i
          /// starts as the result of ObjAmiDL.Save, and a result of 1 is replaced by the invoice
          /// Id.
          /// </summary>
          public long Save_PerolPump(BaseInvoice ObjInvoice)
          {
               try
               {
                    AmiData ObjData = new AmiData();

                    List<ABM6_Item.Item> ObjStockList = new List<ABM6_Item.Item>();

                    LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag;
                    oGlobal.objLog.WriteLog( LogMessage);

                    long i = 0;

                    if (ObjInvoice.SaveFlag == "New")
                    {
                         ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                         LogMessage = "Call Function GetRecId()";
                         oGlobal.objLog.WriteLog( LogMessage);

                         // RecId must be fetched first because GetId takes it together with the
                         // type to produce the new invoice Id.
                         ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);

                         LogMessage = "      Succsess Function GetRecId()";
                         oGlobal.objLog.WriteLog( LogMessage);

                         InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                         // The Id is set before the master is saved so the stored master row and
                         // its item rows share the same key.
                         ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);


                         ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                         ObjData = ObjInvoice;

                         LogMessage = "Call Function Save in Master(a)";
                         oGlobal.objLog.WriteLog( LogMessage);

                         i = ObjAmiDL.Save(ObjData);

                         LogMessage = "      Success..... Save in Master(a)";
                         oGlobal.objLog.WriteLog( LogMessage);

                         // A Save result of 1 becomes the invoice Id. Any other positive value is
                         // kept as it is, and zero or less skips saving the item rows.
                         if (i == 1)
                         {
                              i = Convert.ToInt64(InvoiceId);
                         }

                         if (i > 0)
                         {
                              // If the invoice is not a Jobwork, the cast throws, the catch shows
                              // and logs the error, and the method returns 0.
                              Jobwork _jobWork = (Jobwork)ObjInvoice;

                              for (int ii = 0; ii < _jobWork.InvoiceItemDetail.Count; ii++)
                              {
                                   // Each item row is tied to the master's Id and forced to
                                   // insert.
                                   _jobWork.InvoiceItemDetail[ii].Id__IT_Id = InvoiceId;
                                   _jobWork.InvoiceItemDetail[ii].SaveFlag = "New";

                                   ObjData = _jobWork.InvoiceItemDetail[ii];

                                   LogMessage = "Call Function Save in Transaction(a)";
                                   oGlobal.objLog.WriteLog( LogMessage);

                                   i = ObjAmiDL.Save(ObjData);

                                   LogMessage = "      Success....... Save in Transaction(a)";
                                   oGlobal.objLog.WriteLog(LogMessage);

                                   // After the loop, i reflects the last item save. With no items,
                                   // it keeps the master's result.
                                   if (i == 1)
                                   {
                                        i = Convert.ToInt64(InvoiceId);
                                   }
                              }
                         }

                         // The setting defaults to "F" here and to an empty string in the edit
                         // branch; either default skips the posting, since only "T" enables it.
                         string iniCmpValue = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PetrolPumpBillNew", "VoucherreferenceSaveFlag", "F");
                         if (iniCmpValue.ToString() == "T")
                         {
                              LogMessage = "Call Function Save_InvoiceToreference";
                              oGlobal.objLog.WriteLog( LogMessage);

                              // The invoice is passed by ref to both posting calls.
                              Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");

                              LogMessage = "      Success Save_InvoiceToreference";
                              oGlobal.objLog.WriteLog( LogMessage);

                              LogMessage = "Call Function Save_InvoiceToVoucher";
                              oGlobal.objLog.WriteLog( LogMessage);

                              Save_InvoiceToVoucher_ForAgentComm_WithCharges(ref ObjInvoice, "New");

                              LogMessage = "      Success Save_InvoiceToVoucher";
                              oGlobal.objLog.WriteLog( LogMessage);
                         }
                    }

                    else if (ObjInvoice.SaveFlag == "Edit")
                    {

                         LogMessage = "Call Function Save() in master";
                         oGlobal.objLog.WriteLog(LogMessage);

                         ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                         ObjData = ObjInvoice;

                         // Previous_CommUpdate runs with "Delete" before the master is
                         // overwritten.
                         Previous_CommUpdate(ObjInvoice.Id__IM_Id, "Delete", "0");

                         i = ObjAmiDL.Save(ObjData);

                         LogMessage = "      Success To Save() in master";
                         oGlobal.objLog.WriteLog(LogMessage);

                         // The same mapping as in the new branch: a result of 1 becomes the
                         // existing invoice Id.
                         if (i == 1)
                         {
                              i = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                         }

                         cn = objCmp.ConnectForReader(0);

                         if (i > 0)
                         {

                              // UpdateId_Invoice is called with "Delete" here and with "New" after
                              // both branches, so the edited invoice is bracketed by the pair.
                              UpdateId_Invoice(ObjInvoice.Id__IM_Id, "Delete");

                              // All existing item rows are deleted and the current list is
                              // inserted again as new rows, so items removed in the edit
                              // disappear.
                              string Qry = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                              MySqlCommand cledeit = new MySqlCommand(Qry, cn);
                              cledeit.ExecuteNonQuery();

                              Jobwork _jobWork = (Jobwork)ObjInvoice;

                              for (int ii = 0; ii < _jobWork.InvoiceItemDetail.Count; ii++)
                              {
                                   _jobWork.InvoiceItemDetail[ii].SaveFlag = "New";
                                   _jobWork.InvoiceItemDetail[ii].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                   ObjData = _jobWork.InvoiceItemDetail[ii];

                                   LogMessage = "Call Function Save() in Trasnsaction";
                                   oGlobal.objLog.WriteLog(LogMessage);

                                   i = ObjAmiDL.Save(ObjData);

                                   LogMessage = "      Success....... Save() in Trasnsaction";
                                   oGlobal.objLog.WriteLog(LogMessage);

                                   if (i == 1)
                                   {
                                        i = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                   }
                              }
                         }



                         string iniCmpValue = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PetrolPumpBillNew", "VoucherreferenceSaveFlag", "");
                         if (iniCmpValue.ToString() == "T")
                         {
                              LogMessage = "Call Function Delete_FromReference";
                              oGlobal.objLog.WriteLog(LogMessage);

                              // The reference type matched is the invoice prefix.
                              Delete_FromReference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                              LogMessage = "      Success.... Delete_FromReference";
                              oGlobal.objLog.WriteLog(LogMessage);

                              LogMessage = "Call Function Delete_FromVoucher";
                              oGlobal.objLog.WriteLog(LogMessage);

                              // Prefix "R" removes REPAIR vouchers; every other prefix removes
                              // DIESEL vouchers.
                              if (ObjInvoice.Prefix__IM_Prefix == "R")
                                   Delete_FromVoucher(ObjInvoice.Id__IM_Id, "REPAIR");
                              else
                                   Delete_FromVoucher(ObjInvoice.Id__IM_Id, "DIESEL");


                              LogMessage = "      Suceess.... Delete_FromVoucher";
                              oGlobal.objLog.WriteLog(LogMessage);

                              LogMessage = "Call Function Save_InvoiceToreference";
                              oGlobal.objLog.WriteLog(LogMessage);

                              // Because the old entries were deleted above, the reference and
                              // voucher entries are posted again with "New" rather than "Edit".
                              Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");

                              LogMessage = "      Suceess.... Save_InvoiceToreference";
                              oGlobal.objLog.WriteLog(LogMessage);

                              LogMessage= "Call Function Save_InvoiceToVoucher";
                              oGlobal.objLog.WriteLog(LogMessage);

                              Save_InvoiceToVoucher_ForAgentComm_WithCharges(ref ObjInvoice, "New");


                              LogMessage = "Success .... Save_InvoiceToVoucher";
                              oGlobal.objLog.WriteLog(LogMessage);

                         }
                    }
                    
                    // This call runs for every SaveFlag. For a flag that is neither "New" nor
                    // "Edit", nothing else is saved and i stays 0.
                    UpdateId_Invoice(ObjInvoice.Id__IM_Id, "New");

                    LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag;
                    oGlobal.objLog.WriteLog(LogMessage);


                    LogMessage = "Return InvoiceId : " + i;
                    oGlobal.objLog.WriteLog(LogMessage);

                    return i;
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +

                              "()  :   " + ex.Message + " Source : " + ex.Source + "";

                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);

                    
                    // Returning 0 is how the caller learns the save failed; the error has already
                    // been shown and logged.
                    return 0;
               }
          }





          /// <summary>
          /// Removes reference rows for this Id and type. Errors are only logged, with no message
          /// box, so the calling save continues.
          /// </summary>
          public void Delete_FromReference(Int64 Id, string Flag)
          {
               try
               {
                    cn = objCmp.ConnectForReader(0);

                    MySqlCommand cledeit = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type=@Flag", cn);
                    cledeit.Parameters.AddWithValue("@Flag", Flag);
                    cledeit.ExecuteNonQuery();
               }

               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +

                              "()  :   " + ex.Message + " Source : " + ex.Source + "";

                    oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Collects the account of each matching voucher before deleting them, because those rows
          /// are gone after the delete. It then recalculates the opening and closing balances for
          /// each collected account.
          /// </summary>
          public void Delete_FromVoucher(Int64 Id, string Flag)
          {
               try
               {

                    cn = objCmp.ConnectForReader(0);
                    // IN with a single parameter matches only V_Type values equal to Flag.
                    string Qry = "select *  from vouchers where V_Id=" + Id + " and V_Type in (@Flag)";
                    MySqlCommand cledeit = new MySqlCommand(Qry, cn);
                    cledeit.Parameters.AddWithValue("@Flag", Flag);
                    // A fixed array of 100. More than 100 matching rows would throw at Acc[100]
                    // before the delete runs, and that exception is only logged.
                    string[] Acc = new string[100];

                    MySqlDataReader dr = cledeit.ExecuteReader();
                    int i = 0;
                    while (dr.Read())
                    {
                         Int64 Acc_Id = Convert.ToInt64(dr["V_AccId"].ToString());
                         Acc[i] = Acc_Id.ToString();
                         i = i + 1;
                    }
                    // The reader must be closed before the next command runs.
                    dr.Close();
                    cn = objCmp.ConnectForReader(0);
                    cledeit = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type=@Flag", cn);
                    cledeit.Parameters.AddWithValue("@Flag", Flag);
                    cledeit.ExecuteNonQuery();

                    // The loop stops at the first empty slot. An account that appears on several
                    // vouchers is recalculated once per row.
                    for (i = 0; i < Acc.Length; i++)
                    {
                         if (Acc[i] != null)
                         {
                              Int64 Acc_Id = long.Parse(Acc[i].ToString());
                              ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Acc_Id, objCmp, oGlobal, ObjAmiDL);
                         }
                         else
                         {
                              break;
                         }
                    }

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name +

                              "()  :   " + ex.Message + " Source : " + ex.Source + "";

                    oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }



     }
}
