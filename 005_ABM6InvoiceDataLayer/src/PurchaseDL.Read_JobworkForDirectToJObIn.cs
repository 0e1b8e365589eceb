/*
 * Loads the purchase header rows for one id from MySQL, together with the names of the linked
 * accounts, the customer's city and the summed meters of the matching transaction lines, and turns
 * each row into a Purchase object. A connection is obtained through objCmp and stored in the
 * shared field cn. One parameterized joined query then runs, and each row is converted column by
 * column through its text form. Payment status fields are derived from the bill and net amounts,
 * and Read_RcvdMTrs is called per row for the received quantity. Any exception is shown in a
 * message box and logged, and null is returned; the reader is always closed in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Reflection;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns one Purchase per joined row whose IM_Id equals Id. The list is empty when
        /// nothing matches, and null when any step throws. Callers must therefore tell null
        /// (failure) apart from an empty list (no match).
        /// </summary>
        public List<ABM6_Invoice.Defination.Purchase> Read_JobworkForDirectToJObIn(string Id)
        {
            // Declared outside the try so that finally can still close the reader when the query
            // or the row mapping throws.
            MySqlDataReader oDS = null;
            try
            {
                 // Assigns the class-level connection field rather than a local, so cn stays set
                 // after this method returns. Only the reader is closed below; the connection
                 // itself is left as ConnectForReader produced it.
                 cn = objCmp.ConnectForReader(0);
                 string _strQry = "";
                 List<ABM6_Invoice.Defination.Purchase> _Purchase = new List<ABM6_Invoice.Defination.Purchase>();

                 // M.* and Tb.* pull every purchase_master column plus Mtrs. The aliases CustName,
                 // SalesAccName, SuppName, AgentName and City are the names the mapping loop
                 // reads, so renaming an alias here requires the same change there.
                 _strQry += "  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName,AS1.AM_AccName SuppName,C.AM_AccName AgentName,D.AD_City City ";
                // account_master is joined four times under different aliases (A, B, C, AS1), one
                // for each role an account id plays on the header. The comma list is an inner
                // join, so a header is dropped when any of those accounts or the customer's
                // account_detail row is missing.
                _strQry += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D,account_master AS1,";
                 // The derived table always yields exactly one row, so it attaches the same Mtrs
                 // total to every result row. With no matching transaction lines the SUM is NULL,
                 // and the later conversion of Mtrs fails and sends control to the catch block.
                 _strQry +=  "  (select sum(IT_Mtrs) Mtrs from purchase_transaction where It_Id = @Id) Tb  ";
                // If the customer has several account_detail rows, the header comes back once per
                // detail row, and the list then holds duplicates that differ only in City.
                _strQry += " where  M.IM_CustId=A.AM_AccId and AS1.AM_AccID = M.IM_SuppId  and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  ";
                // @Id is bound as one parameter value, so the IN list holds a single item. The
                // same value also filters the transaction sum in Tb, which keeps the header and
                // its meter total tied to one id.
                _strQry += " and M.IM_Id in (@Id) ";

                MySqlCommand oCmd = new MySqlCommand(_strQry, cn);
                // AddWithValue sends Id as a string parameter, and MySQL compares it against the
                // numeric columns IM_Id and It_Id.
                oCmd.Parameters.AddWithValue("@Id", Id);
                oDS = oCmd.ExecuteReader();

                // Each Read advances one row. Zero rows leaves the list empty and the method still
                // returns it rather than null.
                while (oDS.Read())
                {
                    ABM6_Invoice.Defination.Purchase _Row = new ABM6_Invoice.Defination.Purchase();

                    _Row.Id__IM_Id = Convert.ToInt64(oDS["IM_Id"].ToString());
                    _Row.MacId__IM_MacId = Convert.ToInt32(oDS["IM_MacId"].ToString());
                    _Row.RecordId__IM_RecId = Convert.ToInt32(oDS["IM_RecId"].ToString());
                    _Row.UserId__IM_UserId = Convert.ToInt32(oDS["IM_UserId"].ToString());
                    _Row.Type__IM_Type = oDS["IM_Type"].ToString();
                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test is the check that matters. When it fails, the property
                    // keeps the default that Purchase gives it.
                    if (oDS["IM_TaxTypeId"] != null && oDS["IM_TaxTypeId"].ToString() != "")
                    {
                        _Row.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(oDS["IM_TaxTypeId"].ToString());
                    }

                    if (oDS["IM_InvoiceTypeId"] != null && oDS["IM_InvoiceTypeId"].ToString() != "")
                    {
                        _Row.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(oDS["IM_InvoiceTypeId"].ToString());
                    }

                    _Row.Prefix__IM_Prefix = oDS["IM_Prefix"].ToString();
                    _Row.Suffix__IM_Suffix = oDS["IM_Suffix"].ToString();
                    _Row.InvNo__IM_InvNo = Convert.ToInt32(oDS["IM_InvNo"].ToString());

                    // Dates are re-parsed from their text form, so Convert.ToDateTime depends on
                    // the current culture accepting the format that the reader's ToString
                    // produced. NULL dates leave the property at its default.
                    if (oDS["IM_Date"] != null && oDS["IM_Date"].ToString() != "")
                    {
                        _Row.Date__IM_Date = Convert.ToDateTime(oDS["IM_Date"].ToString());
                    }

                    _Row.InvoiceNumber__IM_InvoiceNo = oDS["IM_InvoiceNo"].ToString();

                    if (oDS["IM_EntryDate"] != null && oDS["IM_EntryDate"].ToString() != "")
                    {
                        _Row.EntryDate__IM_EntryDate = Convert.ToDateTime(oDS["IM_EntryDate"].ToString());
                    }

                    _Row.OrderNo__IM_OrderNo = oDS["IM_OrderNo"].ToString();

                    if (oDS["IM_OrderDate"] != null && oDS["IM_OrderDate"].ToString() != "")
                    {
                        _Row.OrderDate__IM_OrderDate = Convert.ToDateTime(oDS["IM_OrderDate"].ToString());
                    }

                    _Row.ChallanNo__IM_ChallanNo = oDS["IM_ChallanNo"].ToString();

                    if (oDS["IM_ChallanDate"] != null && oDS["IM_ChallanDate"].ToString() != "")
                    {
                        _Row.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oDS["IM_ChallanDate"].ToString());
                    }

                    _Row.LRNo__IM_LRNo = oDS["IM_LRNo"].ToString();

                    if (oDS["IM_LRDate"] != null && oDS["IM_LRDate"].ToString() != "")
                    {
                        _Row.LRDate__IM_LRDate = Convert.ToDateTime(oDS["IM_LRDate"].ToString());
                    }

                    _Row.CustRefNo__IM_CustRefNo = oDS["IM_CustRefNo"].ToString();
                    _Row.OtherRef__IM_OtherRef = oDS["IM_OtherRef"].ToString();
                    _Row.BaleNo__IM_BaleNo = oDS["IM_BaleNo"].ToString();
                    // Integer columns such as this one have no NULL guard, unlike the tax type,
                    // invoice type and tax account ids, so a NULL here ends the read through the
                    // catch block.
                    _Row.NoOFBale__IM_NoOfBale = Convert.ToInt32(oDS["IM_NoOfBale"].ToString());
                    _Row.CashCredit__IM_CashCredit = oDS["IM_CashCredit"].ToString();
                    _Row.PartyId__IM_CPartyId = Convert.ToInt32(oDS["IM_CPartyId"].ToString());
                    _Row.CustomerId__IM_CustId = Convert.ToInt32(oDS["IM_CustId"].ToString());
                    // CustName, SuppName, SalesAccName, AgentName and City come from the joined
                    // aliases, not from purchase_master. They are filled only because the query
                    // above joins those tables.
                    _Row.CustName = oDS["CustName"].ToString();
                    _Row.CustomerAdd__IM_CustAdd = oDS["IM_CustAdd"].ToString();
                    _Row.SuppPartyId__IM_SPartyId = Convert.ToInt32(oDS["IM_SPartyId"].ToString());
                    _Row.SuppId__IM_SuppId = Convert.ToInt32(oDS["IM_SuppId"].ToString());
                    _Row.SuppName = oDS["SuppName"].ToString();
                    _Row.SalesAccId__IM_SalesAccId = Convert.ToInt32(oDS["IM_SalesAccId"].ToString());
                    _Row.SalesAccName = oDS["SalesAccName"].ToString();

                    if (oDS["IM_Tax1AccId"] != null && oDS["IM_Tax1AccId"].ToString() != "")
                    {
                        _Row.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(oDS["IM_Tax1AccId"].ToString());
                    }

                    if (oDS["IM_Tax2AccId"] != null && oDS["IM_Tax2AccId"].ToString() != "")
                    {
                        _Row.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(oDS["IM_Tax2AccId"].ToString());
                    }

                    _Row.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(oDS["IM_SalesDrAccId"].ToString());
                    _Row.AgentId__IM_AgentId = Convert.ToInt32(oDS["IM_AgentId"].ToString());
                    _Row.AgentName = oDS["AgentName"].ToString();
                    _Row.City = oDS["City"].ToString();
                    _Row.SubAgentId__IM_SubAgentId = Convert.ToInt32(oDS["IM_SubAgentId"].ToString());
                    _Row.HasteId__IM_HasteId = Convert.ToInt32(oDS["IM_HasteId"].ToString());
                    _Row.TransportName__IM_Transport = oDS["IM_Transport"].ToString();
                    _Row.From__IM_From = oDS["IM_From"].ToString();
                    _Row.To__IM_To = oDS["IM_To"].ToString();
                    _Row.DeliveryAt__IM_DeliveryAt = oDS["IM_DeliveryAt"].ToString();
                    _Row.Freight__IM_Freight = oDS["IM_Freight"].ToString();
                    _Row.Weight__IM_Weight = oDS["IM_Weight"].ToString();
                    _Row.Courier__IM_Courier = oDS["IM_Courier"].ToString();
                    _Row.Insurance__IM_Insurance = oDS["IM_Insurance"].ToString();
                    _Row.Rno__IM_RNo = oDS["IM_Rno"].ToString();
                    _Row.Remarks1__IM_Remarks1 = oDS["IM_Remarks1"].ToString();
                    _Row.Remarks2__IM_Remarks2 = oDS["IM_Remarks2"].ToString();
                    _Row.Remarks3__IM_Remarks3 = oDS["IM_Remarks3"].ToString();
                    _Row.Note1__IM_Note1 = oDS["IM_Note1"].ToString();
                    _Row.Note2__IM_Note2 = oDS["IM_Note2"].ToString();
                    _Row.Note3__IM_Note3 = oDS["IM_Note3"].ToString();
                    _Row.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oDS["IM_TotalAmt01"].ToString());
                    _Row.Charges01Desc__IM_Charges01Desc = oDS["IM_Charges01Desc"].ToString();
                    // The percentage columns stay as strings and are not parsed, so any numeric
                    // use of them happens elsewhere.
                    _Row.Charges01Perc__IM_Charges01Perc = oDS["IM_Charges01Perc"].ToString();
                    _Row.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oDS["IM_Charges01Amt"].ToString());
                    _Row.Charges02Desc__IM_Charges02Desc = oDS["IM_Charges02Desc"].ToString();
                    _Row.Charges02Perc__IM_Charges02Perc = oDS["IM_Charges02Perc"].ToString();
                    _Row.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oDS["IM_Charges02Amt"].ToString());
                    _Row.Charges03Desc__IM_Charges03Desc = oDS["IM_Charges03Desc"].ToString();
                    _Row.Charges03Perc__IM_Charges03Perc = oDS["IM_Charges03Perc"].ToString();
                    _Row.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oDS["IM_Charges03Amt"].ToString());
                    _Row.Charges04Desc__IM_Charges04Desc = oDS["IM_Charges04Desc"].ToString();
                    _Row.Charges04Perc__IM_Charges04Perc = oDS["IM_Charges04Perc"].ToString();
                    _Row.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oDS["IM_Charges04Amt"].ToString());
                    _Row.Charges05Desc__IM_Charges05Desc = oDS["IM_Charges05Desc"].ToString();
                    _Row.Charges05Perc__IM_Charges05Perc = oDS["IM_Charges05Perc"].ToString();
                    _Row.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oDS["IM_Charges05Amt"].ToString());
                    _Row.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oDS["IM_TotalAmt02"].ToString());
                    _Row.Tax01Desc__IM_Tax01Desc = oDS["IM_Tax01Desc"].ToString();
                    _Row.Tax01Perc__IM_Tax01Perc = oDS["IM_Tax01Perc"].ToString();
                    _Row.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oDS["IM_Tax01Amt"].ToString());
                    _Row.Tax02Desc__IM_Tax02Desc = oDS["IM_Tax02Desc"].ToString();
                    _Row.Tax02Perc__IM_Tax02Perc = oDS["IM_Tax02Perc"].ToString();
                    _Row.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oDS["IM_Tax02Amt"].ToString());
                    _Row.Tax03Des__IM_Tax03Desc = oDS["IM_Tax03Desc"].ToString();
                    _Row.Tax03Perc__IM_Tax03Perc = oDS["IM_Tax03Perc"].ToString();
                    _Row.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oDS["IM_Tax03Amt"].ToString());
                    _Row.Tax04Desc__IM_Tax04Desc = oDS["IM_Tax04Desc"].ToString();
                    _Row.Tax04Perc__IM_Tax04Perc = oDS["IM_Tax04Perc"].ToString();
                    _Row.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oDS["IM_Tax04Amt"].ToString());
                    _Row.Tax05Desc__IM_Tax05Desc = oDS["IM_Tax05Desc"].ToString();
                    _Row.Tax05Perc__IM_Tax05Perc = oDS["IM_Tax05Perc"].ToString();
                    _Row.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oDS["IM_Tax05Amt"].ToString());
                    _Row.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oDS["IM_TotalAmt03"].ToString());
                    _Row.Charges06Desc__IM_Charges06Desc = oDS["IM_Charges06Desc"].ToString();
                    _Row.Charges06Perc__IM_Charges06Perc = oDS["IM_Charges06Perc"].ToString();
                    _Row.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oDS["IM_Charges06Amt"].ToString());
                    _Row.Charges07Desc__IM_Charges07Desc = oDS["IM_Charges07Desc"].ToString();
                    _Row.Charges07Perc__IM_Charges07Perc = oDS["IM_Charges07Perc"].ToString();
                    _Row.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oDS["IM_Charges07Amt"].ToString());
                    _Row.Charges08Desc__IM_Charges08Desc = oDS["IM_Charges08Desc"].ToString();
                    _Row.Charges08Perc__IM_Charges08Perc = oDS["IM_Charges08Perc"].ToString();
                    _Row.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oDS["IM_Charges08Amt"].ToString());
                    _Row.Charges09Desc__IM_Charges09Desc = oDS["IM_Charges09Desc"].ToString();
                    _Row.Charges09Perc__IM_Charges09Perc = oDS["IM_Charges09Perc"].ToString();
                    _Row.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oDS["IM_Charges09Amt"].ToString());
                    _Row.Charges10Desc__IM_Charges10Desc = oDS["IM_Charges10Desc"].ToString();
                    _Row.Charges10Perc__IM_Charges10Perc = oDS["IM_Charges10Perc"].ToString();
                    _Row.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oDS["IM_Charges10Amt"].ToString());
                    _Row.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oDS["IM_TotalAmt04"].ToString());
                    _Row.tax06Desc__IM_Tax06Desc = oDS["IM_Tax06Desc"].ToString();
                    _Row.Tax06Perc__IM_Tax06Perc = oDS["IM_Tax06Perc"].ToString();
                    _Row.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(oDS["IM_Tax06Amt"].ToString());
                    _Row.tax07Desc__IM_Tax07Desc = oDS["IM_Tax07Desc"].ToString();
                    _Row.Tax07Perc__IM_Tax07Perc = oDS["IM_Tax07Perc"].ToString();
                    _Row.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(oDS["IM_Tax07Amt"].ToString());
                    _Row.tax08Desc__IM_Tax08Desc = oDS["IM_Tax08Desc"].ToString();
                    _Row.Tax08Perc__IM_Tax08Perc = oDS["IM_Tax08Perc"].ToString();
                    _Row.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(oDS["IM_Tax08Amt"].ToString());
                    _Row.tax09Desc__IM_Tax09Desc = oDS["IM_Tax09Desc"].ToString();
                    _Row.Tax09Perc__IM_Tax09Perc = oDS["IM_Tax09Perc"].ToString();
                    _Row.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(oDS["IM_Tax09Amt"].ToString());
                    _Row.tax10Desc__IM_Tax10Desc = oDS["IM_Tax10Desc"].ToString();
                    _Row.Tax10Perc__IM_Tax10Perc = oDS["IM_Tax10Perc"].ToString();
                    _Row.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(oDS["IM_Tax10Amt"].ToString());
                    _Row.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(oDS["IM_TotalAmt05"].ToString());
                    _Row.Charges11Desc__IM_Charges11Desc = oDS["IM_Charges11Desc"].ToString();
                    _Row.Charges11Perc__IM_Charges11Perc = oDS["IM_Charges11Perc"].ToString();
                    _Row.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(oDS["IM_Charges11Amt"].ToString());
                    _Row.Charges12Desc__IM_Charges12Desc = oDS["IM_Charges12Desc"].ToString();
                    _Row.Charges12Perc__IM_Charges12Perc = oDS["IM_Charges12Perc"].ToString();
                    _Row.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(oDS["IM_Charges12Amt"].ToString());
                    _Row.Charges13Desc__IM_Charges13Desc = oDS["IM_Charges13Desc"].ToString();
                    _Row.Charges13Perc__IM_Charges13Perc = oDS["IM_Charges13Perc"].ToString();
                    _Row.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(oDS["IM_Charges13Amt"].ToString());
                    _Row.Charges14Desc__IM_Charges14Desc = oDS["IM_Charges14Desc"].ToString();
                    _Row.Charges14Perc__IM_Charges14Perc = oDS["IM_Charges14Perc"].ToString();
                    _Row.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(oDS["IM_Charges14Amt"].ToString());
                    _Row.Charges15Desc__IM_Charges15Desc = oDS["IM_Charges15Desc"].ToString();
                    _Row.Charges15Perc__IM_Charges15Perc = oDS["IM_Charges15Perc"].ToString();
                    _Row.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(oDS["IM_Charges15Amt"].ToString());
                    _Row.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(oDS["IM_TotalAmt06"].ToString());
                    // The round-off amount is read like the other amounts and is not combined with
                    // them here.
                    _Row.RoundOff__IM_RndOff = Convert.ToDouble(oDS["IM_RndOff"].ToString());
                    _Row.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(oDS["IM_Chrg1Amt"].ToString());
                    _Row.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(oDS["IM_Chrg2Amt"].ToString());
                    _Row.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(oDS["IM_Chrg3Amt"].ToString());
                    _Row.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(oDS["IM_Chrg4Amt"].ToString());
                    _Row.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(oDS["IM_Chrg5Amt"].ToString());
                    _Row.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(oDS["IM_Chrg6Amt"].ToString());
                    _Row.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(oDS["IM_Chrg7Amt"].ToString());
                    _Row.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(oDS["IM_Chrg8Amt"].ToString());
                    _Row.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(oDS["IM_Chrg9Amt"].ToString());
                    // NetAmt and BillAmt are read first because the payment fields derived just
                    // below are computed from them.
                    _Row.NetAmt__IM_NetAmt = Convert.ToDouble(oDS["IM_NetAmt"].ToString());
                    _Row.BillAmt__IM_BillAmt = Convert.ToDouble(oDS["IM_BillAmt"].ToString());
                    // ReceivedAmount is filled from IM_NetAmt, the same column as
                    // NetAmt__IM_NetAmt, so the two always hold the same value after mapping.
                    _Row.ReceivedAmount = Convert.ToDouble(oDS["IM_NetAmt"].ToString());
                    // PendingAmount is set only when the net amount is non-zero. For example,
                    // BillAmt 1000 and NetAmt 400 give PendingAmount 600, while NetAmt 0 leaves
                    // PendingAmount at its default instead of 1000.
                    if (_Row.NetAmt__IM_NetAmt != 0)
                    {
                        _Row.PendingAmount = _Row.BillAmt__IM_BillAmt - _Row.NetAmt__IM_NetAmt;
                    }
                    // The test is an exact floating-point comparison: 1000 and 1000 mark
                    // ReceivedClear as "T", while 1000 and 999.9999 do not. When both amounts are
                    // 0 the header is also marked "T". No else branch exists, so otherwise
                    // ReceivedClear keeps its default.
                    if (_Row.BillAmt__IM_BillAmt == _Row.NetAmt__IM_NetAmt)
                    {
                        _Row.ReceivedClear = "T";
                    }
                    // TotalQty comes from the single Tb row, so every row of the result carries
                    // the same meter total for @Id.
                    _Row.TotalQty = Convert.ToDouble(oDS["Mtrs"].ToString());
                    // Read_RcvdMTrs is called once per row, with the header id and prefix, while
                    // this reader is still open and positioned on the current row.
                    _Row.RcvdQty = Read_RcvdMTrs(_Row.Id__IM_Id, _Row.Prefix__IM_Prefix);
                    _Row.AddInStock__IM_AddInStock = oDS["IM_AddInStock"].ToString();
                    // The voucher id is read as Int64, like IM_Id, while the other ids are Int32.
                    // A NULL voucher id throws just like the other unguarded numbers.
                    _Row.VoucherId__IM_VoucherId = Convert.ToInt64(oDS["IM_VoucherId"].ToString());
                    _Row.PymtDays__IM_PymtDays = Convert.ToInt32(oDS["IM_PymtDays"].ToString());
                    _Row.PaymentRemarks__IM_PaymentRemarks = oDS["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as raw text and is not split into individual ids here.
                    _Row.ChallanId__IM_ChallanIds = oDS["IM_ChallanIds"].ToString();
                    _Row.Paid__IM_Paid = oDS["IM_Paid"].ToString();
                    _Row.Cleared__IM_Cleared = oDS["IM_Cleared"].ToString();
                    // The row is added only after every column has been mapped, so a conversion
                    // failure partway through never leaves a partial object in the list.
                    _Purchase.Add(_Row);
                }
                // The reader is closed here on success, and in finally otherwise.
                oDS.Close();
                // Returning from inside the try still runs the finally block, which sees the
                // reader already closed and skips closing it again.
                return _Purchase;

            }
            catch (Exception ex)
            {

                // The log line combines the runtime class name, the method name taken through
                // reflection, the exception message and its source, with an empty source when that
                // is null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + (ex.Source != null ? ex.Source : "");
                // MessageBox.Show blocks until the user dismisses it, so the exception is written
                // to the log only after that. This call also ties this data-layer method to
                // running with a Windows Forms user interface.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null discards the rows read so far, so callers get nothing rather than
                // a partial list.
                return null;
            }
            finally
            {
                // The null check covers a failure before ExecuteReader assigned the reader, and
                // IsClosed skips the reader already closed on the success path.
                if (oDS != null && !oDS.IsClosed)
                {
                    oDS.Close();
                }
            }
        }
    }
}
