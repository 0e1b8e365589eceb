/*
 * Loads one order record by its id from order_master, with names resolved by joining
 * account_master eight times under different aliases and account_detail once, and copies every
 * column of the row into a new Order. After the reader is closed, it adds transaction data through
 * Read_Transaction_Data_Invoice and reference rows through referenceD.ReadAll. It relies on shared
 * members of the partial OrderDL class: the connection field cn, the company object objCmp, the
 * global object oGlobal and the LogMessage string. Any exception closes the reader if it is open,
 * shows the message in a dialog, writes it to the exception log and returns null instead of an
 * Order.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_reference;
using ABM6_reference.Defination;
using IxveRix.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Read_Invoice_AgencyNew

        /// <summary>
        /// Returns the filled Order, or null after an exception. When no row matches Id, the read
        /// loop never runs and the Order keeps its default field values, but transaction data and
        /// reference details are still loaded into it.
        /// </summary>
        public Order Read_Invoice_AgencyNew(Int64 Id)
        {
            // Declared outside the try block so the catch block can see it and close a reader that
            // is still open.
            MySqlDataReader dr = null;
            try
            {
                // Stores the connection in the shared field cn, which the command below runs on.
                cn = objCmp.ConnectForReader(3);

                // Created before the query runs so that a lookup with no matching row still
                // returns an object rather than null.
                Order oOrder = new Order();
                string strQuery = "";

                // Each alias reads the account name for a different id column: AM for IM_CustId,
                // AM2 for IM_AgentId, AM3 for IM_SuppId, AM4 for IM_CPartyId, AM5 for IM_SPartyId,
                // AM6 for IM_Cust2Id and H for IM_HasteId; AD supplies the customer's city.
                strQuery = "select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City,AM6.AM_AccName Cust2Name,H.AM_AccName HasteName";
                // Comma-separated tables joined through the WHERE clause act as inner joins, so if
                // any of the eight referenced ids has no matching account row, or the customer has
                // no account_detail row, the order row is dropped and the method returns a default
                // Order.
                strQuery += " from order_master IM ,account_master H   ,account_master AM , account_master AM2, account_master AM3,account_master AM4 , account_master AM5, account_master AM6 ,account_detail AD ";
                strQuery += " where  IM.IM_CustId = AD.AD_AccId AND IM.IM_HasteId = H.AM_AccId and  IM.IM_CustId = AM.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId and  IM.IM_SPartyId = AM5.AM_AccId and  IM.IM_Cust2Id = AM6.AM_AccId";
                // Id is appended as its decimal text, so an Id of 1502 adds " and IM.IM_Id = 1502"
                // to the query.
                strQuery += " and IM.IM_Id = " + Id + "";
                MySqlCommand cmd_edit = new MySqlCommand(strQuery, cn);

                dr = cmd_edit.ExecuteReader();

                // If the customer has several account_detail rows, the join returns several rows
                // for one order and each pass overwrites the same fields, so the last row read
                // wins.
                while (dr.Read())
                {
                    // A NULL column comes back as DBNull, whose text is empty, and Convert.ToInt64
                    // of an empty string throws FormatException; every numeric column read this
                    // way must therefore be non-NULL or the whole call returns null.
                    oOrder.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oOrder.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oOrder.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oOrder.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oOrder.Type__IM_Type = dr["IM_Type"].ToString();
                    oOrder.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oOrder.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oOrder.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The indexer returns DBNull.Value rather than null for a NULL column, so the
                    // empty-text test is the check that actually skips it, leaving Date__IM_Date
                    // at its default value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        oOrder.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    oOrder.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString()   != "")
                    {
                        oOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    oOrder.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        oOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    // Challan, LR and order numbers are kept as text, while their dates follow the
                    // same empty-text guard as IM_Date.
                    oOrder.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        oOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    oOrder.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        oOrder.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    oOrder.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oOrder.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oOrder.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Bale count is parsed as an integer, so a stored value with a fraction such
                    // as "2.5" throws and ends the call in the catch block.
                    oOrder.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oOrder.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oOrder.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oOrder.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    oOrder.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oOrder.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oOrder.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // City comes from the customer's account_detail row through the AD join on
                    // IM_CustId.
                    oOrder.City = dr["City"].ToString();
                    oOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oOrder.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // HasteName is the account name found through the H alias on IM_HasteId.
                    oOrder.HasteName = dr["HasteName"].ToString();
                    oOrder.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oOrder.From__IM_From = dr["IM_From"].ToString();
                    oOrder.To__IM_To = dr["IM_To"].ToString();
                    oOrder.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oOrder.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oOrder.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oOrder.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oOrder.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oOrder.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oOrder.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oOrder.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oOrder.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oOrder.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oOrder.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oOrder.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    oOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oOrder.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage fields stay as strings and are never parsed, so blank or NULL
                    // values become empty text instead of raising an error.
                    oOrder.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oOrder.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oOrder.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oOrder.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oOrder.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oOrder.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oOrder.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oOrder.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oOrder.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // Amount columns come in groups of five charges or taxes, each group followed
                    // by a TotalAmt column; all of them are copied as stored and none is
                    // recalculated here.
                    oOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oOrder.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oOrder.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oOrder.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oOrder.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oOrder.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oOrder.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oOrder.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oOrder.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oOrder.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oOrder.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oOrder.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oOrder.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oOrder.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oOrder.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oOrder.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oOrder.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oOrder.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oOrder.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oOrder.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oOrder.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    oOrder.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oOrder.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oOrder.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oOrder.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oOrder.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oOrder.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oOrder.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oOrder.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oOrder.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oOrder.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oOrder.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oOrder.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oOrder.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oOrder.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oOrder.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oOrder.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oOrder.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oOrder.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oOrder.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oOrder.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    oOrder.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oOrder.Customer2Id__IM_Cust2Id = Convert.ToInt32(dr["IM_Cust2Id"].ToString());
                    oOrder.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    oOrder.CustName = dr["CustName"].ToString();
                    oOrder.Customer2Name = dr["Cust2Name"].ToString();
                    oOrder.SupplierName = dr["SuppName"].ToString();
                    oOrder.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    oOrder.AgentName = dr["AgentName"].ToString();
                    // Both quantity helpers run inside the loop while the reader is still open.
                    // GetTotalQty gets the method argument and ReadInvoiceOrderQty gets the id
                    // read from the row; the two values are equal because the query filters on
                    // IM_Id.
                    oOrder.TotalQuntityBill = GetTotalQty(Id);
                    oOrder.InvQty = ReadInvoiceOrderQty(oOrder.Id__IM_Id);
                    oOrder.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // Voucher id is read as Int64 to match the width of the order id, not the
                    // Int32 used for the account ids.
                    oOrder.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oOrder.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    oOrder.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    oOrder.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // Challan ids are copied as a single string with no splitting or parsing.
                    oOrder.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    oOrder.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oOrder.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }

                // Closing here releases the reader before the connection is used for further
                // reads; MySQL Connector/NET allows only one open reader per connection at a time.
                dr.Close();

                // Passed by ref so the called method can fill or replace the Order; it runs even
                // when no row matched, using the requested Id.
                Read_Transaction_Data_Invoice(ref oOrder, Id);


                #region Reference Detail

                // Built from the same company and global objects this class holds, so it works
                // against the same data context.
                referenceD objReferenceD = new referenceD(objCmp, oGlobal);
                // long.Parse(Id.ToString()) produces the same value as Id; the reference rows are
                // read for this id together with the "OA" key and stored in RefD.
                oOrder.RefD = objReferenceD.ReadAll(long.Parse(Id.ToString()), "OA");

                #endregion

                // Reached only if the header read, the transaction read and the reference read all
                // finished without an exception.
                return oOrder;
            }
            catch (Exception ex)
            {
                // dr is still null if the failure happened before ExecuteReader, and already
                // closed if it happened after the header read, so both cases are checked before
                // Close is called.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // GetType().Name gives the runtime class name and GetCurrentMethod().Name gives
                // this method's name, so a parse failure produces text such as "Err ~ OrderDL ~
                // Read_Invoice_AgencyNew()  :   Input string was not in a correct format. Source :
                // mscorlib".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry below is written only after the user
                // dismisses the dialog.
                MessageBox.Show(LogMessage);

                // The same text shown to the user is written through the shared logger on oGlobal.
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers must check for null, which means that some step failed; an Order with
                // default fields means that no matching row was found.
                return null;
            }
        }

        #endregion
    }

}
