/*
 * Builds purchase-order report rows for printing by reading each order's header and item lines
 * from MySQL, with one query per order id. The query joins order_master, order_transaction,
 * account_master, account_detail and items. It also left-joins a comma-separated list of customer
 * reference numbers taken from purchasechallan_master for the same order. Each result row becomes
 * one rpt_invoice with received and pending amounts, formatted invoice number and amount in words.
 * The rows of one order are handed to SaveTo_rpt_invoice_Remarks before the next order is read.
 * The method relies on the class's shared connection field cn and the objCmp and oGlobal objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using IxveRix.Defination;
using ABM6_reference;
using ABM6_Voucher;
using ABM6_Account;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns 0 once every id has been processed and -1 on the first exception. Orders saved
        /// before a failing one stay saved, so -1 can follow partial output. An empty list opens
        /// the reader connection, saves nothing and returns 0. withadd is copied unchanged into
        /// each row's Visible field.
        /// </summary>
        public int Insert_Data_In_RptInoiceForPurchaseOrder(List<long> strInvList, char withadd)
        {
            string sql = "";
            int i = 0;
            // Allocated afresh for each order id, so each save call receives only the rows of the
            // current order.
            List<ABM6_Quote.Defination.rpt_invoice> Invs = null;
            try
            {
                // Stores the reader connection in the shared field cn, which each command in the
                // loop uses.
                cn = objCmp.ConnectForReader(0);
                for (i = 0; i < strInvList.Count; i++)
                {
                    Invs = new List<ABM6_Quote.Defination.rpt_invoice>();
                    // IM.* and IT.* are unaliased, so columns are later read by their own names
                    // such as IM_Id and IT_Rate. Only the customer, city, tax number, address and
                    // item name columns get short aliases.
                    sql = "Select * from (SELECT  IM.*,IT.*,I.IM_ItemName itemname,  AM.AM_AccName CustName,  AD.AD_City City,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO,  AD.AD_PrintingAddress printAddress";
                    sql = sql + "   from order_master IM   ,order_transaction IT,account_master AM ,account_detail AD ,items I";
                    sql = sql + "   where  IM.IM_Id = IT.IT_Id  and  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId = AD.AD_AccId and IT.IT_ItemId = I.IM_ItemId ";
                    // The id is a long and is concatenated directly into the text, so the IN list
                    // always holds a single order id.
                    sql = sql + "   and  IM.IM_Id  in (" + strInvList[i] + ")) A left join";
                    // group_concat merges every IM_CustRefNo of challans linked to this order into
                    // one GPNo value. For example, two challans with refs 11 and 12 give "11,12".
                    // The left join keeps the order's rows even when no challan exists, and GPNo
                    // is then empty.
                    sql = sql + "(SELECT group_concat(IM_CustRefNo) GPNo,IM_OrderId FROM purchasechallan_master where IM_OrderId = " + strInvList[i] + " ) B On B.IM_OrderId = A.IM_Id ";

                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    MySqlDataReader dr;
                    dr = cmd.ExecuteReader();
                    // One iteration per order_transaction row of the order. An order with three
                    // item lines yields three rpt_invoice objects that repeat the same header
                    // values.
                    while (dr.Read())
                    {
                        ABM6_Quote.Defination.rpt_invoice Invo = new ABM6_Quote.Defination.rpt_invoice();

                        // Non-nullable numeric columns go through ToString then Convert or Parse.
                        // A NULL reads as DBNull, whose text is empty, so the conversion throws
                        // FormatException and the whole call ends in the catch with -1. Only
                        // fields wrapped in the empty-string checks below tolerate NULL.
                        Invo.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                        Invo.MacId__IM_MacId = oGlobal.MacId;
                        Invo.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        Invo.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                        Invo.Type__IM_Type = dr["IM_Type"].ToString();
                        Invo.PrintingAddress__IM_PrintingAddress = dr["printAddress"].ToString();

                        Invo.Prefix = dr["IM_PREFIX"].ToString();
                        string Suffix = dr["IM_Suffix"].ToString();

                        Invo.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                        // Date columns are parsed from their text form with the current culture,
                        // and are set only when the column is non-empty.
                        if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                            Invo.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }
                        // The printed number is prefix, number and optional suffix joined by "- ".
                        // Prefix "PO", number 15 and suffix "A" give "PO- 15- A". With an empty
                        // suffix the result is "PO- 15".
                        if (Suffix != "")
                        {
                            Invo.InvoiceNumber__IM_InvoiceNo = Invo.Prefix + "- " + dr["IM_InvoiceNo"].ToString() + "- " + Suffix;
                        }
                        else
                        {
                            Invo.InvoiceNumber__IM_InvoiceNo = Invo.Prefix + "- " + dr["IM_InvoiceNo"].ToString();
                        }
                        if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                        {
                            Invo.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                        }
                        if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                        {
                            Invo.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                        }
                        if (dr["CSTNO"] != null && dr["CSTNO"].ToString() != "")
                        {
                            Invo.CSTNo__IM_CSTNo = dr["CSTNO"].ToString();
                        }
                        if (dr["TINNO"] != null && dr["TINNO"].ToString() != "")
                        {
                            Invo.TinNo__IM_TinNo = dr["TINNO"].ToString();
                        }
                        if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        {
                            Invo.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                        if (dr["IM_OrderNo"] != null && dr["IM_OrderNo"].ToString() != "")
                        {
                            Invo.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                        }
                        // int.Parse behaves like Convert.ToInt32 here and throws on an empty or
                        // non-numeric IM_PymtDays.
                        Invo.PymtDays__IM_PymtDays = int.Parse(dr["IM_PymtDays"].ToString());
                        Invo.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                        if (dr["GPNo"] != null && dr["GPNo"].ToString() != "")
                        {
                            // Holds the merged challan reference list from the joined subquery,
                            // not a single challan number.
                            Invo.ChallanNo__IM_ChallanNo = dr["GPNo"].ToString();
                        }
                        if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        {
                            // The challan date field is filled from the order's IM_OrderDate
                            // column.
                            Invo.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                        }
                        Invo.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                        if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        {
                            Invo.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                        }
                        Invo.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                        Invo.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                        Invo.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                        Invo.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                        Invo.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                        Invo.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                        Invo.CustomerName__IM_CustName = dr["CustName"].ToString();
                        // The city comes from GetCity, looked up by customer id, and is called
                        // once per row.
                        Invo.City__IM_City = GetCity(Invo.CustomerId__IM_CustId);

                        Invo.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        Invo.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                        Invo.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                        if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                        {
                            Invo.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                        }
                        if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                        {
                            Invo.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                        }
                        Invo.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                        Invo.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                        Invo.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                        Invo.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                        Invo.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                        Invo.From__IM_From = dr["IM_From"].ToString();
                        Invo.To__IM_To = dr["IM_To"].ToString();
                        Invo.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                        Invo.Freight__IM_Freight = dr["IM_Freight"].ToString();
                        Invo.Weight__IM_Weight = dr["IM_Weight"].ToString();
                        Invo.Courier__IM_Courier = dr["IM_Courier"].ToString();
                        Invo.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                        Invo.Rno__IM_RNo = dr["IM_Rno"].ToString();

                        Invo.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                        Invo.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                        Invo.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                        Invo.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                        Invo.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                        Invo.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                        Invo.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                        referenceM rm = new referenceM(objCmp, oGlobal);
                        // Looks up the amount already received against this order id and type. The
                        // returned reference object supplies both the received amount and a date.
                        rm = Read_TotalReceived_AmountBy_InvoiceId(Invo.Id__IM_Id, Invo.Type__IM_Type);
                        Invo.ReceivedAmount = rm.Amount__R_Amt;
                        Invo.Rate__IT_Rate = rm.Amount__R_Amt;
                        // This replaces the IM_EntryDate value set earlier from the query with the
                        // date returned by the received-amount lookup.
                        Invo.EntryDate__IM_EntryDate = rm.Date__R_Date;
                        //-Amount
                        Invo.PendingAmount = Invo.BillAmt__IM_BillAmt - Invo.ReceivedAmount;
                        // The pending amount is bill amount minus received amount. A bill of 1000
                        // with 400 received gives 600, which is also written into SubTotal. A
                        // negative value results when more than the bill has been received.
                        Invo.SubTotal__IT_SubTotal = Invo.PendingAmount;
                        //-Total Transaction Variables
                        Invo.ItemName__IT_ItemName = dr["itemname"].ToString();

                        Invo.Pcs__IT_Pcs = double.Parse(dr["IT_Pcs"].ToString());
                        // Set after the received amount was stored in the same field, so the rate
                        // kept in the row is the transaction line's IT_Rate.
                        Invo.Rate__IT_Rate = double.Parse(dr["IT_Rate"].ToString());

                        Invo.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        Invo.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                        //-Chrages
                        Invo.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                        Invo.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                        Invo.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                        Invo.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                        Invo.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                        Invo.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                        Invo.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                        Invo.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                        Invo.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                        Invo.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                        Invo.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                        Invo.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                        Invo.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                        Invo.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                        Invo.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                        Invo.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                        Invo.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                        //Tax 
                        Invo.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                        Invo.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                        Invo.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                        Invo.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                        Invo.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                        Invo.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                        Invo.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                        Invo.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                        Invo.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                        Invo.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                        Invo.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                        Invo.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                        Invo.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                        Invo.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                        Invo.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                        Invo.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                        Invo.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                        Invo.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                        Invo.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                        Invo.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                        Invo.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                        Invo.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                        Invo.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                        Invo.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                        Invo.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                        Invo.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                        Invo.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                        Invo.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                        Invo.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                        Invo.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                        Invo.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                        Invo.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                        Invo.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                        Invo.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                        Invo.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                        Invo.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                        Invo.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                        Invo.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                        Invo.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                        Invo.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                        Invo.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                        Invo.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                        Invo.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                        Invo.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                        Invo.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                        Invo.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                        Invo.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                        Invo.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                        Invo.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                        Invo.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                        Invo.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                        Invo.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                        Invo.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                        Invo.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                        Invo.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                        Invo.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                        Invo.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                        Invo.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                        Invo.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                        Invo.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                        Invo.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                        Invo.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                        // Charges15Perc holds comma-separated text, and only the piece between the
                        // second and third commas is kept. For "a,b,12.5,c", the first cut leaves
                        // "b,12.5,c", the second leaves "12.5,c", and the last keeps "12.5". The
                        // stored value becomes "12.5 % ".
                        string Val =Invo.Charges15Perc__IM_Charges15Perc;
                        // When no comma is found IndexOf returns -1, and Substring(0) keeps the
                        // whole string, so the first two cuts never throw.
                        int i1 = Val.IndexOf(',');
                        Val = Val.Substring(i1 + 1);
                        i1 = Val.IndexOf(',');
                        Val = Val.Substring(i1 + 1);
                        i1 = Val.IndexOf(',');
                        // Here a missing third comma gives IndexOf -1, and Substring(0, -1) throws
                        // ArgumentOutOfRangeException. The text must therefore contain at least
                        // three commas, or the whole call returns -1.
                        Val = Val.Substring(0, i1);
                        Invo.Charges15Perc__IM_Charges15Perc = Val + " % " ;
                        Invo.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                        Invo.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                        // Each row is marked as the original copy.
                        Invo.OriinalDuplicate__IM_OriginalDup = "Original";
                        Invo.Visible__IM_Visible = withadd;
                        // The words come from the full bill amount, not the pending amount, with "
                        // Only " appended.
                        string words = Weldano.AmiGridView.CurrencyToWord(Invo.BillAmt__IM_BillAmt, "") + " Only ";
                        Invo.BillAmountInWords__IM_BillAountInWords = words;
                        Invs.Add(Invo);
                    }
                    // The reader is closed before the save call. The next order's query also needs
                    // the same connection cn, which cannot run a new command while this reader is
                    // open.
                    dr.Close();
                    // Hands this order's rows to the save routine under the fixed report key
                    // "PurchaseOrderListLornelio". An order whose query returned no rows passes an
                    // empty list.
                    SaveTo_rpt_invoice_Remarks(Invs, "PurchaseOrderListLornelio");
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The message combines the runtime type name, the method name, the exception
                // message and its source. It is shown in a dialog and then written to the
                // exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers distinguish failure only by this -1. The exception itself is not
                // rethrown.
                return -1;
            }
        }
    }
}
