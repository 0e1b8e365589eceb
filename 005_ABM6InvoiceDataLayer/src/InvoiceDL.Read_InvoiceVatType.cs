/*
 * Loads one invoice header by its id into an Invoice object, then passes that same object to
 * Read_Transaction_Data_Invoice to fill in more. A single SQL query joins the invoice_master row
 * to its tax type, invoice type, customer city and five account names. One reader loop copies the
 * columns into the matching Invoice properties, converting each value through its string form. The
 * reader runs on the class-level connection field cn and is closed before the second call. Any
 * exception shows a message box, writes an exception log entry and makes the method return null
 * instead of an invoice.
 */
using System;
using System.Linq;

using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns a new Invoice even when no row matches Id. In that case the loop body never
        /// runs, so only the Invoice defaults and Read_Transaction_Data_Invoice decide its content.
        /// A null return means an exception was caught, so callers have to tell these two outcomes
        /// apart.
        /// </summary>
        public Invoice Read_InvoiceVatType(long Id)
        {
            // Declared outside the try so that the catch block can reach the reader and close it
            // if it is still open.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the shared field cn rather than a local, so other
                // methods of this partial class see the same connection object.
                cn = objCmp.ConnectForReader();

                Invoice obj = new Invoice();
                string sSql = "";

                // The comma-separated tables, with equality conditions in the WHERE clause, act as
                // inner joins. A row comes back only if the tax type, invoice type, customer,
                // customer detail, sales account, agent and both tax accounts all have matching
                // rows. Aliases such as TaxType, InvType, CustName, SalesAccName, AgentName,
                // Tax1AccName and Tax2AccName are the names the loop reads back.
                sSql += "select  IM.*,TT.z_taxtype TaxType,IT.Z_InvType InvType, AM.AM_AccName CustName , AM1.AM_AccName SalesAccName, ";
                sSql += " AM2.AM_AccName AgentName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName, AD.AD_City City  ";
                sSql += " from invoice_master IM ,z_taxtype TT,z_invoicetype IT,account_master AM , account_master AM1 ,  account_detail AD , ";
                sSql += " account_master AM2, account_master AM3, account_master AM4 ";
                sSql += " where  IM.IM_TaxTypeId=TT.Z_Id and  IM.IM_InvoiceTypeId=IT.Z_Id and  IM.IM_CustId = AM.AM_AccId ";
                sSql += " and  IM.IM_SalesAccId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId  and  IM.IM_CustId = AD.AD_AccId ";
                sSql += " and  IM.IM_Tax1AccId = AM3.AM_AccId and  IM.IM_Tax2AccId = AM4.AM_AccId  ";


                // Id is the only value bound as a parameter; the rest of the statement is fixed
                // text.
                sSql = sSql + " and  IM.IM_Id = @Id";
                MySqlCommand cmd = new MySqlCommand(sSql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();

                // If the joins yield more than one row, for example several account_detail rows
                // for one customer, each row overwrites the previous one and the last row's values
                // remain.
                while (dr.Read())
                {
                    // Each value goes through ToString before Convert, so numbers and dates are
                    // parsed as text under the current culture. A column converted this way
                    // without the empty-string check must not be NULL. Converting an empty string
                    // to a number throws, and the catch then returns null.
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();

                    // A NULL column arrives as DBNull rather than null, so the empty-string test
                    // is what catches it, because DBNull converts to an empty string. When the id
                    // is empty, both the id and its joined name keep their Invoice defaults.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                        obj.TaxTypeName = dr["TaxType"].ToString();
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                        obj.InvoiceTypeName = dr["InvType"].ToString();
                    }
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // InvNo is converted without a guard, so a NULL here sends the method to the
                    // catch block.
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Each optional date uses the same empty-string guard; a NULL date leaves the
                    // property at its default instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName comes from the AM alias, which is joined on IM_CustId, the same id
                    // stored just above.
                    obj.CustName = dr["CustName"].ToString();
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesAccName = dr["SalesAccName"].ToString();
                    // Both tax account ids follow the same pattern as the tax type: the name from
                    // the AM3 or AM4 alias is copied only when the id column is not empty.
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                        obj.Tax1AccName = dr["Tax1AccName"].ToString();
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                        obj.Tax2AccName = dr["Tax2AccName"].ToString();
                    }
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    obj.AgentName = dr["AgentName"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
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
                    // Amount columns become doubles, while the matching Perc columns are kept as
                    // plain strings and are never parsed here.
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

                    // The five tax slots after TotalAmt02 have the same shape as the charge slots:
                    // description and percentage as text, amount as a double.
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

                    // These description properties start with a lower-case t in the Invoice type,
                    // unlike the Perc and Amt properties beside them.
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
                    // RoundOff and BillAmt are read as stored values; nothing in this method
                    // recomputes them from the charge and tax amounts.
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    obj.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from the same IM_NetAmt column as NetAmt, so after
                    // this line the two hold equal values.
                    obj.ReceivedAmount = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    if (dr["IM_RcvdDate"] != null && dr["IM_RcvdDate"].ToString() != "")
                    {
                        obj.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["IM_RcvdDate"].ToString());
                    }

                    // PendingAmount is set only when NetAmt is non-zero. For example, BillAmt 1180
                    // and NetAmt 1000 give a PendingAmount of 180. With NetAmt 0 the property
                    // keeps its Invoice default.
                    if (obj.NetAmt__IM_NetAmt != 0)
                    {
                        obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.NetAmt__IM_NetAmt;
                    }
                    // The flag is set only on an exact double comparison. BillAmt 1180 with NetAmt
                    // 1180 sets "T", and so do two zero amounts. Otherwise ReceivedClear keeps
                    // whatever the Invoice object already holds.
                    if (obj.BillAmt__IM_BillAmt == obj.NetAmt__IM_NetAmt)
                    {
                        obj.ReceivedClear = "T";
                    }
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, like the invoice id, while most other
                    // ids are read as 32-bit values.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // An empty or NULL challan id list leaves ChallanId at its default rather than
                    // assigning an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }

                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // The reader is closed before the next call. MySql.Data allows only one open
                // reader per connection, so any later query on cn needs this reader closed first.
                dr.Close();

                // obj is passed by ref, so the callee may replace the object as well as change it.
                // Whatever obj refers to afterwards is what is returned.
                Read_Transaction_Data_Invoice(ref obj, Id);

                return obj;
            }
            catch (Exception ex)
            {
                // The reader is null when the failure happened before ExecuteReader returned, for
                // example while connecting, so it is checked before closing.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message combines the runtime type name, the method name and the exception's
                // message and source, for example "Err ~ InvoiceDL ~  Read_InvoiceVatType()  :   "
                // followed by the message and " Source : " with its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry below is written only after the user
                // dismisses it.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal returned to the caller; the exception itself is
                // not rethrown.
                return null;
            }
        }
    }
}
