/*
 * Loads one packing jobwork document from MySQL. Read_JobworkIn_Packing fills a single Jobwork
 * header from jobwork_master, and Read_Transaction_Item_PackingIn fills its line items from
 * jobwork_transaction. Both methods assign the shared class field cn from objCmp.ConnectForReader
 * and copy columns into same-named properties by converting each value's text with Convert or
 * Parse. For each line item, a nested query totals matching rows from 'JI-P' documents and stores
 * those sums in the RcvdPcs and RcvdQty properties. Any exception is shown in a message box,
 * written to the exception log and turned into a null return, so callers must test for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the 'JO-P' header whose IM_Id equals Id, with the worker name, haste item name
        /// and sales account name joined in from account_master and items.
        /// </summary>
        public Jobwork Read_JobworkIn_Packing(long Id, long ItemId, Int64 SrNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string m_query = "";
                Jobwork Pack = new Jobwork();

                m_query = " select * from  ";
                m_query += " ( select M.*, A.Am_AccName WorkerName,I.IM_ItemName Haste,D.AM_AccName SalesAcc  ";
                m_query += " from jobwork_master M, account_master A, items I,account_master D  ";
                // All three joins are inner joins. If the customer, sales account or haste item
                // row is missing, no row matches and the loop below never runs.
                m_query += " where  M.IM_CustId=A.AM_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_HasteId = I.IM_ItemId";

                m_query += " and M.IM_Prefix = 'JO-P' and M.IM_id = " + Id + "  ";
                m_query += " ) A ";
                MySqlCommand cmd = new MySqlCommand(m_query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // With no matching row the loop is skipped, and the freshly constructed Jobwork is
                // returned with default values rather than null. If several rows matched, the last
                // one would win, because each pass overwrites the same object.
                while (dr.Read())
                {

                    // Numeric columns have no empty-value guard. A NULL reads as an empty string,
                    // Convert or Parse throws FormatException, and the whole read ends in the
                    // catch with a null result.
                    Pack.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Pack.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Pack.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Pack.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Pack.Type__IM_Type = dr["IM_Type"].ToString();
                    Pack.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Pack.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Pack.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // DBNull.ToString() returns an empty string, so the empty test is what skips a
                    // NULL date and leaves the property at its default. The != null test does not
                    // catch NULL, because the reader indexer returns DBNull.Value rather than
                    // null.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        Pack.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    Pack.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        Pack.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    Pack.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    Pack.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        Pack.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    Pack.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        Pack.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    Pack.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Pack.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Pack.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    Pack.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    Pack.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    Pack.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Pack.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    Pack.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    Pack.CustName = dr["WorkerName"].ToString();
                    Pack.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    Pack.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    Pack.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Pack.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    Pack.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Pack.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Pack.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Pack.From__IM_From = dr["IM_From"].ToString();
                    Pack.To__IM_To = dr["IM_To"].ToString();
                    Pack.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Pack.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Pack.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Pack.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Pack.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Pack.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    Pack.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Pack.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Pack.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Pack.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Pack.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Pack.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    Pack.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    Pack.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Pack.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    Pack.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

                    Pack.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    Pack.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Pack.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Pack.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    Pack.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    Pack.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Pack.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }

                dr.Close();

                return Pack;

            }
            catch (Exception ex)
            {
                // The message records the class name, method name, exception text and source.
                // MessageBox.Show blocks, so the entry is written to the log only after the user
                // dismisses the dialog.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result marks a failed read, which callers can tell apart from a missing
                // record, since a missing record returns an empty Jobwork.
                return null;
            }
        }

        /// <summary>
        /// Returns the line items of document Id in IT_SrNo order, each carrying received totals
        /// gathered from 'JI-P' rows that reference it. Returns an empty list when no line
        /// qualifies and null on any error.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_PackingIn(long Id)
        {
            // Declared outside the try so the catch can close whichever readers are still open.
            MySqlDataReader dr = null;
            MySqlDataReader dr2 = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string m_query;
                List<JobworkTransaction> tarns = new List<JobworkTransaction>();


                m_query = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                m_query += " from jobwork_transaction  IT ,items I,items I1, items G ";
                m_query += " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";

                // Rows with IT_Extra3 = 'T' are excluded. In SQL a NULL IT_Extra3 makes != 'T'
                // unknown rather than true, so those rows are excluded as well.
                m_query += "   And IT.IT_Id=" + Id + " and IT_Extra3 != 'T' order by IT.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(m_query, cn);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    JobworkTransaction Trans = new JobworkTransaction();
                    Trans.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    Trans.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    Trans.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    Trans.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    Trans.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    Trans.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    Trans.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    Trans.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    Trans.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    Trans.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    Trans.RMName = dr["RMItemName"].ToString();
                    Trans.GrpName = dr["GrpName"].ToString();
                    Trans.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    Trans.ItemName = dr["ItemName"].ToString();
                    Trans.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    Trans.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    Trans.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    Trans.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    Trans.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    Trans.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    Trans.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    Trans.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());

                    Trans.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    Trans.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    Trans.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    Trans.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    Trans.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    Trans.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    Trans.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    Trans.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();

                    Trans.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    Trans.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    Trans.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    Trans.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    Trans.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    Trans.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();

                    Trans.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    Trans.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    Trans.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    Trans.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    Trans.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    Trans.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    Trans.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    Trans.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    Trans.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    Trans.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    Trans.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    Trans.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    Trans.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());

                    Trans.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // Same NULL handling as the header dates: a NULL reads as an empty string and
                    // the property keeps its default.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        Trans.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // IT_Flag is read before the nested query because its value becomes that
                    // query's IT_SrNo filter. When IT_Flag is empty, the property keeps its
                    // default, and that default is used in the filter.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        Trans.Flag__IT_Flag = Int32.Parse(dr["IT_Flag"].ToString());
                    }
                    Trans.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    Trans.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());

                    Trans.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    Trans.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                    string m_query2 = "";
                    // An aggregate with no GROUP BY always returns exactly one row. RCVDPcs
                    // through RCVDPcs3 are the sums of IT_DisAmt, IT_VatAmt, IT_AddTaxAmt and
                    // IT_Toatalrare1, and Pcs is the sum of IT_Pcs.
                    m_query2 = " select sum(IT.IT_DisAmt) RCVDPcs,sum(IT.IT_VatAmt) RCVDPcs1,sum(IT.IT_AddTaxAmt) RCVDPcs2,sum(IT.IT_Toatalrare1) RCVDPcs3,sum(IT.IT_Pcs) Pcs from jobwork_transaction IT,jobwork_master IM ";
                    m_query2 += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-P' ";
                    // Matches 'JI-P' rows that point back to this document through IT_RefId, have
                    // the same item, and have an IT_SrNo equal to this line's IT_Flag. For
                    // example, a line with IT_Id 40, item 7 and flag 2 totals every 'JI-P' row
                    // having IT_RefId 40, IT_ItemId 7 and IT_SrNo 2.
                    m_query2 += " and IT.IT_RefId = " + Trans.Id__IT_Id + " and IT.IT_ItemId = " + Trans.ItemId__IT_ItemId + " and IT.IT_SrNo = '" + Trans.Flag__IT_Flag + "'";
                    // dr is still open here, and MySQL Connector/NET allows only one open reader
                    // per connection. The nested query therefore relies on ConnectForReader(1)
                    // returning a connection other than the one dr reads from. From this point cn
                    // holds that second connection.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd2 = new MySqlCommand(m_query2, cn);
                    dr2 = cmd2.ExecuteReader();
                    if (dr2.HasRows)
                    {
                        dr2.Read();
                        // When nothing matched, every SUM is NULL and reads as an empty string, so
                        // this test leaves RcvdPcs and the RcvdQty fields at their defaults.
                        if (dr2["Pcs"] != null && dr2["Pcs"].ToString() != "")
                        {
                            // RcvdPcs is a separate property from RcvdPcs__IT_RcvdPcs read above,
                            // so the stored column value is kept alongside the computed total.
                            Trans.RcvdPcs = Convert.ToDouble(dr2["Pcs"].ToString());
                            Trans.RcvdQty = Convert.ToDouble(dr2["RCVDPcs"].ToString());
                            Trans.RcvdQty1 = Convert.ToDouble(dr2["RCVDPcs1"].ToString());
                            Trans.RcvdQty2 = Convert.ToDouble(dr2["RCVDPcs2"].ToString());
                            Trans.RcvdQty3 = Convert.ToDouble(dr2["RCVDPcs3"].ToString());
                        }
                    }
                    // Closed on every pass so that the next row's nested query can open a new
                    // reader on that connection.
                    dr2.Close();

                    tarns.Add(Trans);
                }

                // Reached only if every row converts. If an exception is thrown, dr and any open
                // dr2 are closed in the catch instead.
                dr.Close();
                return tarns;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The inner reader is closed first. Either reader may be null, if the failure came
                // before its ExecuteReader call, or already closed, hence both checks.
                if (dr2 != null && !dr2.IsClosed) dr2.Close();
                if (dr != null && !dr.IsClosed) dr.Close();
                return null;
            }
        }
    }
}
