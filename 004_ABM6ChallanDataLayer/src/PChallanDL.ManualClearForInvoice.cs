/*
 * Marks a purchase challan as cleared by hand, and reads selected purchase challan headers back as
 * Challan objects for building a purchase invoice. ManualClear_Bill writes one flag value into the
 * stock_reference row of type 'P' and into the purchasechallan_master row that share the given id,
 * in a single batched command. Read_ChallanForPurInvoiceForLornelio takes a comma-separated id
 * list and binds each id as its own parameter. It joins each header with its customer, agent and
 * haste account names and the customer city, then copies the columns into a Challan. Both methods
 * assign the shared cn field from objCmp just before building their command, so each command runs
 * on the connection it has just obtained.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ClassLibrary1;

#endregion

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region VARIABLE INITIALISATION
        #endregion

        #region ClearInvoice
        /// <summary>
        /// Sets the manual clear state for one challan id, and Flag is stored exactly as given.
        /// There is no try/catch here, so any connection or SQL error reaches the caller, unlike
        /// the read method below, which catches errors and returns null.
        /// </summary>
        public void ManualClear_Bill(long Id, string Flag)
        {
            // Obtains the connection through objCmp with argument 1 and stores it in the shared cn
            // field that the command below is built on.
            cn = objCmp.ConnectForReader(1);
            // Two statements in one string. In stock_reference, SR_Clear and SR_ManualClear are
            // both set to the flag, limited to rows with SR_Type 'P'. In purchasechallan_master,
            // IM_RMClear is set. Id is a long, so concatenating it yields only digits and an
            // optional minus sign; for Id 42 the filters read SR_Id =42 and IM_Id=42.
            string SQl = " update stock_reference Set SR_Clear=@Flag, SR_ManualClear = @Flag  where SR_Id =" + Id + "  and SR_Type='P'; " +
                      "  update purchasechallan_master SET IM_RMClear = @Flag  where IM_Id=" + Id + " ";
            MySqlCommand cmd = new MySqlCommand(SQl, cn);
            // The single @Flag parameter feeds all three SET targets, so one call always gives the
            // three columns the same value.
            cmd.Parameters.AddWithValue("@Flag", Flag);
            // Runs both updates as one batch; an id that matches no rows updates nothing and
            // raises no error.
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region READ_CHALLAN:
        /// <summary>
        /// Returns one Challan per matching purchase challan header, from an id string such as "12,
        /// 15". On any exception it returns null rather than an empty list, so callers must test
        /// for null apart from an empty result.
        /// </summary>
        public List<Challan> Read_ChallanForPurInvoiceForLornelio(string Id)
        {
            try
            {
                // Uses argument 0 here, unlike the 1 in ManualClear_Bill; the reader below runs on
                // this cn.
                cn = objCmp.ConnectForReader(0);

                List<Challan> list = new List<Challan>();
                // A null Id becomes an empty string, which Split turns into a single empty
                // element, so one parameter is still produced and the IN lists below are never
                // empty.
                string[] ids = (Id ?? "").Split(',');
                List<string> idParams = new List<string>();
                // Builds one placeholder per id: for "12, 15" the list becomes "@Id0,@Id1".
                for (int i = 0; i < ids.Length; i++)
                {
                    idParams.Add("@Id" + i);
                }
                string idList = string.Join(",", idParams);
                string strSQL = "";

                // The outer part A takes every header column, plus the customer, agent and haste
                // names, each from its own alias of account_master, and the city from
                // account_detail.
                strSQL = "SELECT * FROM (select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                strSQL = strSQL + "  from purchasechallan_master IM, account_master C, account_master A, account_master H ,  account_detail AD";
                // These are inner joins. A header whose customer, agent or haste id has no
                // account_master row, or whose customer has no account_detail row, is left out. A
                // customer with several account_detail rows returns the header once per row.
                strSQL = strSQL + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                // The same placeholder list appears in both IN clauses; MySqlCommand binds
                // parameters by name, so each value is supplied once and read in both places.
                strSQL = strSQL + "  IM.IM_HasteId = H.AM_AccId and  IM.IM_Id in (" + idList + "))A LEFT JOIN";
                // Part B groups the transaction rows by IT_Id, so each challan adds at most one
                // row and one ORDERId to the LEFT JOIN. Headers with no transaction rows still
                // come back, with a null ORDERId.
                strSQL = strSQL + " (select IT_ORDERId ORDERId,IT_Id  from purchasechallan_transaction where it_Id in (" + idList + ") GROUP BY IT_Id) B ON A.IM_Id = B.IT_Id ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                for (int i = 0; i < ids.Length; i++)
                {
                    // Trim removes the spaces around each id, so " 15" binds as "15"; the values
                    // are bound as strings and compared against the id columns by the server.
                    cmd.Parameters.AddWithValue("@Id" + i, ids[i].Trim());
                }
                MySqlDataReader dt = cmd.ExecuteReader();
                // Each row becomes one new Challan. Every value below is read as text with
                // ToString and then converted, so a database NULL arrives as an empty string.
                while (dt.Read())
                {
                    Challan obj = new Challan();
                    obj.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    obj.Type__IM_Type = dt["IM_Type"].ToString();
                    // Guarded columns like this one leave the property at its default when the
                    // text is empty, which is what a NULL gives after ToString, instead of passing
                    // "" to Convert, which would throw.
                    if (!(dt["IM_TaxTypeId"] == null || dt["IM_TaxTypeId"].ToString() == ""))
                    {
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                    }
                    if (!(dt["IM_InvoiceTypeId"] == null || dt["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                    }
                    obj.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    // Unguarded conversions such as this one throw FormatException when the column
                    // is NULL. The exception ends the whole read, and the method returns null
                    // instead of a partial list.
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    if (!(dt["IM_Date"] == null || dt["IM_Date"].ToString() == ""))
                    {
                        // Dates make a round trip through ToString and Convert.ToDateTime, which
                        // format and parse with the current culture.
                        obj.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (!(dt["IM_EntryDate"] == null || dt["IM_EntryDate"].ToString() == ""))
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    obj.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();

                    if (!(dt["IM_OrderDate"] == null || dt["IM_OrderDate"].ToString() == ""))
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }

                    obj.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (!(dt["IM_ChallanDate"] == null || dt["IM_ChallanDate"].ToString() == ""))
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    obj.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (!(dt["IM_LRDate"] == null || dt["IM_LRDate"].ToString() == ""))
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }


                    obj.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();

                    obj.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();

                    // Bale count, party, customer, and the sales and debit account ids below are
                    // also unguarded, so a NULL in any of them ends the read.
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    // CustName and City come from the joined account tables, not from
                    // purchasechallan_master.
                    obj.CustName = dt["CustName"].ToString();
                    obj.City = dt["City"].ToString();
                    obj.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if (!(dt["IM_Tax1AccId"] == null || dt["IM_Tax1AccId"].ToString() == ""))
                    {
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                    }
                    if (!(dt["IM_Tax2AccId"] == null || dt["IM_Tax2AccId"].ToString() == ""))
                    {
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                    }
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    obj.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    obj.From__IM_From = dt["IM_From"].ToString();
                    obj.To__IM_To = dt["IM_To"].ToString();

                    obj.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dt["IM_Rno"].ToString();


                    obj.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();

                    obj.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    // The TotalAmt and each Amt value are converted to double, while each charge
                    // and tax percentage is kept as the raw string from its column.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());

                    obj.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());


                    // ReceivedAmount is neither selected by the query nor assigned in this method,
                    // so the pending amount is the bill amount minus whatever a new Challan holds
                    // there. If that is 0, a bill of 1500.50 gives 1500.50 pending.
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.ReceivedAmount;
                    obj.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are converted without a guard, like the totals above.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied only when non-empty; otherwise the property keeps
                    // the value a new Challan starts with.
                    if (!(dt["IM_ChallanIds"] == null || dt["IM_ChallanIds"].ToString() == ""))
                    {
                        obj.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }
                    // ORDERId comes from part B of the LEFT JOIN and is empty when the challan has
                    // no transaction rows, in which case OrderId keeps its default.
                    if (!(dt["ORDERId"] == null || dt["ORDERId"].ToString() == ""))
                    {
                        obj.OrderId__IM_OrderId = Convert.ToInt64(dt["ORDERId"].ToString());
                    }
                    obj.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // Same empty-value guard as above with the operands reversed, so the ToString
                    // comparison runs first.
                    if ((dt["IM_DiscPer"].ToString() != "") && (!(dt["IM_DiscPer"] == null)))
                    {
                        obj.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    }
                    // Rows are added in the order the reader returns them, which this query does
                    // not fix with an ORDER BY.
                    list.Add(obj);

                }
                // Closing the reader before returning frees cn for another command; only the
                // success path reaches this line.
                dt.Close();
                return list;
            }
            catch (Exception ex)
            {
                // The log line holds the runtime class name, the method name, the exception
                // message and the exception source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so a failed read waits until the user dismisses the
                // error before logging it and returning.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here tells the caller the read failed, as distinct from an empty list,
                // which means no header matched.
                return null;
            }
        }
        #endregion

    }
}
