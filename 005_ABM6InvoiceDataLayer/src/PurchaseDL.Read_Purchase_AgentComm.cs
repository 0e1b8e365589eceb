/*
 * Loads one purchase by id into a Purchase object. Along with it come the names of the linked
 * customer, agent and haste accounts, the customer's city, clearing flags from the matching
 * reference row, and the total recorded against the purchase in reference rows of the given type.
 * One SQL statement does the joining and summing. The reader loop then copies each column into the
 * object, converting text to numbers and dates, and works out the received-clear flag and the
 * pending amount from the bill and received totals. Any failure is shown to the user, written to
 * the exception log and returned as null, so callers must test the result for null.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;

using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Id picks the purchase_master row and, through R_Id and R_RefId, the reference rows.
        /// RefType is matched against R_Type for the joined reference row and against R_RefType for
        /// the summed rows, so one string filters both parts. The result is a filled object, an
        /// unfilled new object when no row matches, or null on any error.
        /// </summary>
        public Defination.Purchase Read_Purchase_AgentComm(long Id,string RefType )
        {
            try
            {
                // cn is a field of the class, shared with its other parts; it is opened here and
                // used by the command below.
                cn=objCmp.ConnectForReader();
                // The object is created before the query runs, so a query that returns no rows
                // still hands back this empty instance rather than null.
                Purchase obj = new Purchase();
                string sql = "";
                // Inner query A is a plain inner join. It yields the purchase only when its
                // customer, agent and haste accounts, a customer account_detail row, and a
                // reference row whose R_Id is the id and whose R_Type is RefType all exist. If any
                // one of them is missing, no row comes back at all.
                sql = " select * from ( ";
                sql=sql +   "select  IM.*,R.R_Clear,R.R_ManualClear, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                sql=sql +   "  from purchase_master IM , account_master C, account_master A, account_master H ,  account_detail AD,reference R ";
                sql=sql +   " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and  R.R_Id = IM.IM_Id and R.R_Type = @RefType and";
                sql=sql +   "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id ;
                // Query B sums R_Amt over every reference row whose R_RefType is RefType and whose
                // R_RefId is the id; for example, rows of 400 and 600 give RcvdAmt 1000. R_date is
                // not aggregated, so it comes from one of the summed rows rather than from a
                // chosen one. With no such rows, the sum and R_RefId are NULL, the join condition
                // fails, and the left join still returns A's row with RcvdAmt and R_date as NULL.
                sql=sql +   " ) A left join (select sum(R_Amt) RcvdAmt,R_date,R_RefId from reference where   R_RefType = @RefType";
                sql=sql + " and R_RefId=" + Id;
                sql=sql +   " ) B on B.R_RefId = A.IM_Id; ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // One AddWithValue call binds both uses of @RefType in the statement, while the id
                // is written into the SQL text as a number.
                cmd.Parameters.AddWithValue("@RefType", RefType);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row read overwrites the same object. If the joins produce several rows, for
                // example more than one account_detail row for the customer, the last row read
                // wins. With no rows, the loop body never runs.
                while (dr.Read())
                {
                    // Every value passes through ToString before conversion. A database NULL reads
                    // as DBNull, whose string is empty, so unguarded conversions like this one
                    // throw FormatException on a NULL column, and the catch block then returns
                    // null.
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    // The null-and-empty test is the guard for nullable columns. On NULL the
                    // property is not assigned and keeps the value the new Purchase started with.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    if (dr["IM_CommFlag"] != null && dr["IM_CommFlag"].ToString() != "")
                        obj.CommFlag__IM_CommFlag = Char.Parse(dr["IM_CommFlag"].ToString());
                    obj.TDSRndFlag__IM_TDSRndFlag = dr["IM_TDSRndFlag"].ToString();
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName, AgentName, HasteName and City are aliases produced by the joins on
                    // account_master and account_detail, not purchase_master columns.
                    obj.CustName = dr["CustName"].ToString();
                    obj.City = dr["City"].ToString();
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());

                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    obj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    if (dr["IM_RateListId"] != null && dr["IM_RateListId"].ToString() != "")
                        obj.RateListId__IM_RateListId = Convert.ToInt64(dr["IM_RateListId"].ToString());

                    obj.AgentName = dr["AgentName"].ToString();

                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    obj.HasteName = dr["HasteName"].ToString();
                    obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();


                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // The amount block alternates a TotalAmt column with groups of five charge or
                    // tax entries, from TotalAmt01 through TotalAmt06, followed by round-off and
                    // bill amount. In each entry the description and percentage are kept as text
                    // and only the amount is converted to double, so a NULL amount throws.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    obj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    obj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    obj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    obj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    obj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    obj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    obj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());


                    obj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    obj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    obj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    obj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    obj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    obj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());


                    obj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    obj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    obj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    obj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    obj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    obj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    obj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    obj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    obj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    obj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RcvdAmt comes from query B. The date is read only when an amount was found,
                    // so ReceivedDate is never set without ReceivedAmount.
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        obj.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        if (dr["R_date"] != null && dr["R_date"].ToString() != "")
                        {
                            obj.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }
                    }
                    // The test is exact double equality against whatever ReceivedAmount holds,
                    // including its starting value when nothing was received. For example, BillAmt
                    // 1000 with RcvdAmt 1000 gives "T", while BillAmt 1500 with RcvdAmt 1000 gives
                    // "F".
                    if (obj.BillAmt__IM_BillAmt == obj.ReceivedAmount)
                    {
                        obj.ReceivedClear = "T";
                    }
                    else
                    {
                        obj.ReceivedClear = "F";                    
                    }
                    // PendingAmount is the bill minus the received total, so 1500 billed and 1000
                    // received gives 500. It goes negative when more was received than billed:
                    // 1000 billed and 1200 received gives -200.
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.ReceivedAmount;
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // ChallanIds is copied as the raw string; when it is NULL or empty the
                    // property keeps its initial value.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                        obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "")
                        obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    obj.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                        obj.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    obj.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    // OrderId is converted only when present, so a purchase without an order
                    // leaves the property at its starting value instead of failing.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                        obj.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                
                    // R_Clear and R_ManualClear come from the reference row joined in query A, the
                    // one with R_Type equal to RefType, not from query B's summed rows. Each is
                    // copied only when present.
                    if (dr["R_Clear"] != null && dr["R_Clear"].ToString() != "")
                        obj.Clear = dr["R_Clear"].ToString();
                
                    if (dr["R_ManualClear"] != null && dr["R_ManualClear"].ToString() != "")
                        obj.ManualClear = dr["R_ManualClear"].ToString();

                    if (dr["IM_ReverseCharge"] != null && dr["IM_ReverseCharge"].ToString() != "")
                        obj.ReverseCharge__IM_ReverseCharge = dr["IM_ReverseCharge"].ToString();
                }
                // The reader is closed before returning, because the connection can serve only one
                // open reader at a time. The connection itself stays held in cn.
                dr.Close();
                return obj;

            }
            catch (Exception err)
            {
                // The log line records the class name, the method name, the exception message and
                // its source. It is shown in a message box, and once that is dismissed, it is
                // written through oGlobal.objLog.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message+ " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal. It lets callers tell an error apart from the
                // unfilled object returned when no row matched.
                return null;
            }
        }
    }
}
