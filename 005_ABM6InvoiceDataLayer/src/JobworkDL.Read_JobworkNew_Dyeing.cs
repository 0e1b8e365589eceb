/*
 * Loads one dyeing jobwork record by its master id into a Jobwork object using a single MySQL
 * query. The query joins the jobwork master row to several other sources: the customer, supplier
 * and sales account names, per-record sums of the jobwork transaction quantities and metres, a
 * count of cleared jobwork records that point back to it, and a comma list of purchase challan
 * numbers linked through stock references. Each column of the resulting row is then copied into
 * the matching Jobwork property, with a few values derived on the way, such as the paid flag and
 * the customer reference. Failures are shown in a message box, written to the exception log and
 * reported to the caller as null.
 */
using System;




using System.Windows.Forms;

using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Item.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Item.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns a Jobwork filled from the row whose IM_Id equals Id. When no row matches, the
        /// loop never runs and a Jobwork holding only its default values comes back, so callers can
        /// tell "not found" only by checking its fields. Null is returned only when an exception
        /// was caught.
        /// </summary>
        public Jobwork Read_JobworkNew_Dyeing(Int64 Id)
        {
            // Declared outside the try so that the catch block can still reach the reader and
            // close it.
            MySqlDataReader dr = null;
            try
            {
                // The connection is kept in the class field cn, which the command below is built
                // on.
                cn = objCmp.ConnectForReader();
                string qry = "";
                Jobwork objJob = new Jobwork();

    // The query has three parts: derived table A holds the master row with its names and totals, B
    // counts cleared records that refer to it, and D lists linked purchase challans. The outer
    // select * returns all their columns side by side in one row.
    qry = " select * from  ";
     // account_master is joined three times under different aliases so that the customer, supplier
     // and sales account names come back as the separate columns WorkerName, SuppName and
     // SalesAcc.
     qry = qry + " (select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
    qry = qry + " from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ";
     qry = qry + ",";
    // TB sums the transaction rows per IT_Id. For example, a master with three transaction lines
    // of 10, 20 and 5 pieces gets totalQty 35. These totals feed the quantity properties set at
    // the end of the loop.
    qry = qry + " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs, IT_Id ";
    qry = qry + "   from jobwork_transaction group by IT_ID) TB ";
    // These are inner joins. If the customer, supplier, customer detail, sales account or every
    // transaction row is missing, A is empty and the method returns the default Jobwork. If
    // account_detail holds several rows for the customer, several rows come back.
    qry = qry + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  ";
    qry = qry + " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id";
    // The id filter sits inside A, so the left joins that follow only have to match against this
    // one master record.
    qry = qry + " and M.IM_Id  = " + Id  + " ) A Left join ";
     // B counts the other jobwork_master rows whose IM_RefId points at this record and whose
     // IM_Cleared is 'T'. Because it is a left join, a record with no such rows still comes back,
     // with ctr as NULL. This count drives the Paid flag set near the end.
     qry = qry + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";    
    qry = qry + " left join ";
    // D pairs each 'JO' stock reference with the 'P' stock references it points to through
    // SR_RefId and SR_RefType. MySQL's GROUP_CONCAT joins their SR_InvNo values with commas, so
    // invoices 12 and 15 give '12,15'. The JO reference id is matched to the master id.
    qry = qry + " (select SR.SR_Id SRId,Group_Concat(SR1.SR_InvNo) PChallanNo from stock_reference SR,stock_reference SR1 ";
    qry = qry + " where SR.SR_RefId = SR1.SR_Id and SR.SR_RefType= SR1.SR_Type and SR.SR_Type = 'JO' ";
    qry = qry + " and SR1.SR_Type ='P' Group by SR.SR_Id ) D on A.IM_Id = D.SRId \n";            
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // Columns are read below by name, so the aliases in the query (WorkerName,
                // SuppName, SalesAcc, ctr, PChallanNo and the TB sums) must stay in step with the
                // reads.
                dr = cmd.ExecuteReader();


                // Each pass overwrites the same properties, so if more than one row comes back,
                // only the values of the row read last remain.
                while (dr.Read())
                {
                    objJob.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());

                    objJob.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());

                    objJob.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());

                    objJob.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    objJob.Type__IM_Type = dr["IM_Type"].ToString();

                    objJob.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();

                    objJob.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();

                    objJob.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // Only the dates and IM_OrderId are guarded this way. A NULL gives an empty
                    // string, so the property keeps its default instead of throwing. The != null
                    // part always passes, because the reader returns DBNull rather than null. The
                    // date travels through text and is parsed back with the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objJob.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }


                    objJob.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objJob.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    objJob.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    objJob.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objJob.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    objJob.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objJob.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    // The purchase challan list from D takes precedence over the stored
                    // IM_CustRefNo. The stored value is used only when D found no challans for
                    // this record, which leaves PChallanNo NULL and therefore empty.
                    if (dr["PChallanNo"] != null && dr["PChallanNo"].ToString() != "")
                    {
                        objJob.CustRefNo__IM_CustRefNo = dr["PChallanNo"].ToString();
                    }
                    else
                    {
                        objJob.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    }
                    

                    objJob.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();

                    objJob.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();

                    objJob.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());

                    objJob.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    objJob.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                    objJob.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();

                    objJob.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());

                    // CustName takes the customer's account name. It is aliased WorkerName in the
                    // query because IM_CustId is what joins account_master A.
                    objJob.CustName = dr["WorkerName"].ToString();

                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objJob.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }

                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        objJob.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }

                    objJob.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());

                    objJob.SalesAccName = dr["SalesAcc"].ToString();

                    objJob.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());

                    objJob.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    objJob.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    objJob.SuppName = dr["SuppName"].ToString();


                    objJob.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    objJob.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    objJob.TransportName__IM_Transport = dr["IM_Transport"].ToString();

                    objJob.From__IM_From = dr["IM_From"].ToString();

                    objJob.To__IM_To = dr["IM_To"].ToString();

                    objJob.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();

                    objJob.Freight__IM_Freight = dr["IM_Freight"].ToString();

                    objJob.Weight__IM_Weight = dr["IM_Weight"].ToString();

                    objJob.Courier__IM_Courier = dr["IM_Courier"].ToString();

                    objJob.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();

                    objJob.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    objJob.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();

                    objJob.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();

                    objJob.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                    objJob.Note1__IM_Note1 = dr["IM_Note1"].ToString();

                    objJob.Note2__IM_Note2 = dr["IM_Note2"].ToString();

                    objJob.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // The amounts follow the stored layout: groups of five charges or taxes
                    // between the TotalAmt columns, then the round-off and the bill amount. All
                    // are copied as stored and nothing is recomputed here. Perc values stay as
                    // text, so a NULL Perc becomes an empty string, but a NULL Amt throws.
                    objJob.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    objJob.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();

                    objJob.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();

                    objJob.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    objJob.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();

                    objJob.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();

                    objJob.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    objJob.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();

                    objJob.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();

                    objJob.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    objJob.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();

                    objJob.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();

                    objJob.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    objJob.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();

                    objJob.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();

                    objJob.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    objJob.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    
                    objJob.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();

                    objJob.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();

                    objJob.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    objJob.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();

                    objJob.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();

                    objJob.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    objJob.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();

                    objJob.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();

                    objJob.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    objJob.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();

                    objJob.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();

                    objJob.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    objJob.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();

                    objJob.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();

                    objJob.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    objJob.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    objJob.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();

                    objJob.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();

                    objJob.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    objJob.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();

                    objJob.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();

                    objJob.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    objJob.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();

                    objJob.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();

                    objJob.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    objJob.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();

                    objJob.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();

                    objJob.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    objJob.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();

                    objJob.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();

                    objJob.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    objJob.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    
                    objJob.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();

                    objJob.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();

                    objJob.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    objJob.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();

                    objJob.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();

                    objJob.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    objJob.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();

                    objJob.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();

                    objJob.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    objJob.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();

                    objJob.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();

                    objJob.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    objJob.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();

                    objJob.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();

                    objJob.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    objJob.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    objJob.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();

                    objJob.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();

                    objJob.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    objJob.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();

                    objJob.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();

                    objJob.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    objJob.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();

                    objJob.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();

                    objJob.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    objJob.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();

                    objJob.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();

                    objJob.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    objJob.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();

                    objJob.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();

                    objJob.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    objJob.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    objJob.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());

                    objJob.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    objJob.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());

                    objJob.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());

                    objJob.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());

                    objJob.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

                    objJob.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();


                    objJob.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    objJob.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());

                    objJob.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    objJob.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    // A NULL from the left join arrives as DBNull, not null, so this branch runs
                    // for every row. DBNull gives an empty string, so a record with no cleared
                    // referencing rows gets 'F'. Any count, such as ctr 2, gives a non-empty
                    // string and therefore 'T'.
                    if (dr["ctr"] != null)
                    {
                        objJob.Paid__IM_Paid = dr["ctr"].ToString();
                        if (objJob.Paid__IM_Paid.Length > 0)
                        {
                            objJob.Paid__IM_Paid = "T";
                        }
                        else
                        {
                            objJob.Paid__IM_Paid = "F";
                        }
                    }

                    // As with ctr, a NULL IM_Next or IM_Previous is stored as an empty string
                    // rather than leaving the property untouched.
                    if (dr["IM_Next"] != null)
                        objJob.Next__IM_Next = dr["IM_Next"].ToString();

                    if (dr["IM_Previous"] != null)
                        objJob.Previous__IM_Previous = dr["IM_Previous"].ToString();

                    objJob.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // These totals come from TB's sums over all transaction lines of this record.
                    // NetRcvdQty is the sum of IT_TotalPcs as stored, not a value worked out here
                    // from the received, damaged and sorted counts.
                    objJob.TotalQty = Convert.ToDouble(dr["totalQty"].ToString());
                    objJob.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    objJob.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                    objJob.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                    objJob.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                    objJob.Mtrs = Convert.ToDouble(dr["totalMtrs"].ToString());
                    objJob.RMMtrs = Convert.ToDouble(dr["totalRMMtrs"].ToString());
                }
                // The reader is closed here on the success path. On an exception the catch block
                // closes it.
                dr.Close();
                // Reached after the loop whether or not a row was found.
                return objJob;
            }
            catch (Exception Ex)
            {
                // Guarded because the exception may come before the reader exists, for example
                // while connecting or executing, or after it has already been closed.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message names the runtime class and this method, for example "Err ~
                // JobworkDL ~  Read_JobworkNew_Dyeing()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks until the user dismisses it, so the log write and the
                // null return wait for that. This ties the call to a Windows Forms UI context.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells callers the read failed, which is distinct from the default-filled
                // object returned when no row matched.
                return null;
            }

         }
    }
}
