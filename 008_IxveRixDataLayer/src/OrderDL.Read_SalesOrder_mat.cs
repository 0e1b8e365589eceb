/*
 * Loads one sales order by id from order_master and returns it as an Order object. It joins
 * account_master six times to get the agent, customer, sales account, supplier and two party
 * names, and joins account_detail for the customer's city and tax numbers. Each column of the
 * joined row is copied into the Order, with numbers and dates parsed from their text form. After
 * the row is read, transaction lines and references are added to the same object. Any exception
 * closes the reader, shows and logs a message, and returns null. The connection field cn and the
 * objects objCmp, oGlobal and LogMessage belong to the rest of the partial class.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

namespace IxveRix.DataLayer
{
   public partial class OrderDL
    {
            /// <summary>
            /// Returns a filled Order for the given IM_Id. If no row matches, the loop never runs,
            /// and a default Order is still returned after the transaction and reference reads.
            /// Because all joins are inner joins, an order whose agent, customer, sales account,
            /// supplier or either party id has no account_master row, or whose customer has no
            /// account_detail row, also comes back as a default Order rather than as null.
            /// </summary>
            public IxveRix.Defination.Order Read_SalesOrder_mat(long Id)
            {
                // Declared outside the try so the catch block can close a reader that is still
                // open.
                MySql.Data.MySqlClient.MySqlDataReader dt = null;
                try
                {
                    // The connection is stored in the class field cn rather than a local variable,
                    // so other methods of the class that use cn see this same connection.
                    cn = objCmp.ConnectForReader(3);
                    IxveRix.Defination.Order aOrder = new IxveRix.Defination.Order();

                    string strSelect = "";
                    // The aliased names (AgentName, CustName, SalesAccName, SuppName,
                    // PartyNameCustomer, PartyNameSupplier, City, CSTNO, TINNO) are the keys read
                    // from the reader below, so renaming one here means changing its read as well.
                    strSelect = "select  IM.*, A.AM_AccName AgentName, AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, "
                                        + " AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, "
                                        + " AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO ";

                    // account_master appears six times under separate aliases so that each id
                    // column on the order resolves to its own account name in a single row.
                    strSelect += " from order_master IM ,account_master A   ,account_master AM , account_master AM2, "
                                          + "account_master AM3,account_master AM4 , account_master AM5 ,account_detail AD ";

                    // Comma joins with these equality conditions behave as inner joins. A NULL or
                    // unmatched id in any of these six columns removes the order from the result
                    // entirely.
                    strSelect += " where  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId "
                                           + " and  IM.IM_CustId = AM.AM_AccId "
                                           + " and  IM.IM_SalesAccId = AM2.AM_AccId "
                                           + " and  IM.IM_SuppId = AM3.AM_AccId "
                                           + " and  IM.IM_CPartyId = AM4.AM_AccId "
                                           + " and  IM.IM_SPartyId = AM5.AM_AccId ";

                    // Id is appended as its decimal text. For example, Id 42 produces "and
                    // IM.IM_Id = 42".
                    strSelect = strSelect + " and IM.IM_Id = " + Id ;

                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSelect, cn);
                    dt = cmd.ExecuteReader();

                    // A single row is expected. If several come back, for example when the
                    // customer has more than one account_detail row, each row overwrites the
                    // fields and the last row wins.
                    while (dt.Read())
                    {
                        // Numeric columns are read through ToString and then Convert. A database
                        // NULL becomes DBNull, whose text is "". Convert.ToInt64("") throws a
                        // FormatException, so the catch block runs and the method returns null.
                        // Every numeric column read this way must therefore hold a value.
                        aOrder.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                        aOrder.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                        aOrder.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                        aOrder.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());

                        aOrder.Type__IM_Type = dt["IM_Type"].ToString();
                        aOrder.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                        aOrder.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                        aOrder.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                        // A database NULL comes back as DBNull, not as null, so the empty-string
                        // test is the check that actually skips it. When the test skips a column,
                        // the property keeps the default value from the Order constructor.
                        // Convert.ToDateTime parses the text using the current culture.
                        if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                        {
                            aOrder.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }

                        aOrder.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                        if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                        {
                            aOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                        }

                        aOrder.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();

                        if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                        {
                            aOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                        }

                        aOrder.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                        if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                        {
                            aOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }

                        // AgentName is assigned only when the joined name is non-empty, so an
                        // empty name leaves the Order's default in place.
                        if (dt["AgentName"] != null && dt["AgentName"].ToString() != "")
                        {
                            aOrder.AgentName = dt["AgentName"].ToString();
                        }

                        

                        aOrder.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                        if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                        {
                            aOrder.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }

                        aOrder.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                        aOrder.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();

                        aOrder.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                        // The bale count must be numeric text: "3" becomes 3, while an empty or
                        // NULL value throws and the method returns null.
                        aOrder.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());

                        aOrder.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();

                        // The party, customer, supplier, sales account and agent ids are parsed
                        // with Convert.ToInt32, although the query joins on them as account ids. A
                        // stored value above 2147483647 throws an OverflowException and leads to
                        // the catch block.
                        aOrder.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                        aOrder.SalesAccName = dt["SalesAccName"].ToString();

                        aOrder.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                        aOrder.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();

                        aOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                        aOrder.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());

                        aOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                        aOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());

                        aOrder.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());

                       
                        // City comes from account_detail through the customer join and, like
                        // AgentName, is assigned only when it is non-empty.
                        if (dt["City"] != null && dt["City"].ToString() != "")
                        {
                            aOrder.City = dt["City"].ToString();
                        }

                        // The sub agent and haste ids are not joined in the query, so only their
                        // numbers are available. A NULL in either one still throws and ends in the
                        // catch block.
                        aOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                        aOrder.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());

                        aOrder.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                        aOrder.From__IM_From = dt["IM_From"].ToString();

                        aOrder.To__IM_To = dt["IM_To"].ToString();
                        aOrder.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();

                        aOrder.Freight__IM_Freight = dt["IM_Freight"].ToString();

                        aOrder.Weight__IM_Weight = dt["IM_Weight"].ToString();
                        aOrder.Courier__IM_Courier = dt["IM_Courier"].ToString();

                        aOrder.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                        aOrder.Rno__IM_RNo = dt["IM_Rno"].ToString();

                        aOrder.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                        aOrder.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();

                        aOrder.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                        aOrder.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                        aOrder.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                        aOrder.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                        aOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                        aOrder.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                        // Percentage columns are kept as raw text and never parsed, so an empty or
                        // NULL percentage is accepted and becomes "".
                        aOrder.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                        aOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());

                        aOrder.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                        aOrder.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();

                        aOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                        aOrder.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();

                        aOrder.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                        aOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());

                        aOrder.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                        aOrder.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();

                        aOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                        aOrder.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();

                        aOrder.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                        aOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());

                        // The amount fields are read in groups: charges 01–05, TotalAmt02, taxes
                        // 01–05, TotalAmt03, charges 06–10, TotalAmt04, taxes 06–10, TotalAmt05,
                        // charges 11–15, TotalAmt06. Each total is copied as stored and is not
                        // recomputed from the lines.
                        aOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                        aOrder.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();

                        aOrder.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                        aOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                        aOrder.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();

                        aOrder.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                        aOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());

                        aOrder.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                        aOrder.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();

                        aOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                        aOrder.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();

                        aOrder.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                        aOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());

                        aOrder.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                        aOrder.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();

                        aOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                        aOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());

                        aOrder.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                        aOrder.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();

                        aOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                        aOrder.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();

                        aOrder.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                        aOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());

                        aOrder.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                        aOrder.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();

                        aOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                        aOrder.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();

                        aOrder.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                        aOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());

                        aOrder.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                        aOrder.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();

                        aOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                        aOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());

                        aOrder.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                        aOrder.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();

                        aOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                        aOrder.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();

                        aOrder.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                        aOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());

                        aOrder.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                        aOrder.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();

                        aOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                        aOrder.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();

                        aOrder.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                        aOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());

                        aOrder.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                        aOrder.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();

                        aOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                        aOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());

                        aOrder.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                        aOrder.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();

                        aOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                        aOrder.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();

                        aOrder.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                        aOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());

                        aOrder.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                        aOrder.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();

                        aOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                        aOrder.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();

                        aOrder.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                        aOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());

                        aOrder.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                        aOrder.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();

                        aOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                        aOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());

                        // The round-off and bill amount are copied as stored. No check is made
                        // that BillAmt equals TotalAmt06 plus RndOff.
                        aOrder.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                        aOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());

                        // These names come from the aliased account_master joins, not from
                        // order_master columns.
                        aOrder.PartyNameCustomer = dt["PartyNameCustomer"].ToString();
                        aOrder.CustName = dt["CustName"].ToString();

                        aOrder.SupplierName = dt["SuppName"].ToString();
                        aOrder.PartyNameSupplier = dt["PartyNameSupplier"].ToString();
                        // Both helpers run inside the loop while the reader is still open, once
                        // for each returned row. They receive the same id value, because the where
                        // clause forces IM_Id to equal Id.
                        aOrder.TotalQuntityBill = GetTotalQty(Id); aOrder.InvQty = ReadInvoiceOrderQty(aOrder.Id__IM_Id);

                        aOrder.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                        // The voucher id is parsed as Int64, unlike the other account ids, which
                        // are parsed as Int32.
                        aOrder.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                        aOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                        aOrder.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());

                        aOrder.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                        aOrder.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                        // IM_ChallanIds is kept as a single text value and is not split into
                        // separate ids here.
                        aOrder.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();

                        // Paid and Cleared are stored as text exactly as read, without conversion
                        // to a boolean.
                        aOrder.Paid__IM_Paid = dt["IM_Paid"].ToString();
                        aOrder.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();

                    }

                    // The reader is closed before any further reads. Connector/NET allows only one
                    // open reader per connection. If an exception is thrown inside the loop, the
                    // catch closes it.
                    dt.Close();

                    // The transaction rows are read only after the reader is closed. aOrder is
                    // passed by ref, so the callee adds to this same object and may also replace
                    // it.
                    Read_Transaction_Data_Order(ref aOrder, Id);

                    ABM6_reference.referenceD objRefD = new ABM6_reference.referenceD(objCmp, oGlobal);
                    // long.Parse(Id.ToString()) yields the same value as Id. The references are
                    // read with the "OA" code and attached to the order.
                    aOrder.RefD = objRefD.ReadAll(long.Parse(Id.ToString()), "OA");
                    return aOrder;
                }

                catch (Exception ex)
                {
                    // dt is still null when the failure happens before ExecuteReader, such as a
                    // connection error. The IsClosed test avoids closing a reader that the try
                    // block already closed.
                    if (dt != null && !dt.IsClosed)
                    {
                        dt.Close();
                    }
                    // GetType().Name gives the runtime class name. For example, a parse failure
                    // produces a message of the form "Err ~ OrderDL ~  Read_SalesOrder_mat()  :
                    // <message> Source : <source>".
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                                MethodBase.GetCurrentMethod().Name + "()  :   " +
                                            ex.Message + " Source : " + ex.Source;

                    // The message box blocks until the user dismisses it, so the log entry is
                    // written only after that.
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);

                    // Callers must check for null. Only an exception leads here; a missing order
                    // returns a default Order instead.
                    return null;
                }
            }
        
    }
}
