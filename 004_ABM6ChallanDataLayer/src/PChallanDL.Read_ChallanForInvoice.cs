/*
 * Loads purchase challan headers for a comma-separated list of ids, for use when building an
 * invoice. The id text is split into one SQL parameter per id. The query joins each challan to its
 * customer, agent and haste accounts and to the customer's city. Each result row is then copied
 * field by field into a new PChallan. It uses the class's shared connection field cn, opened
 * through objCmp, and on any error it closes the reader, shows and logs a message and returns
 * null, so an empty list means no ids were given or none matched while null means the read failed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Id is text such as "12,15,20". The method returns one PChallan per matching master row,
        /// in whatever order the server returns them, since no sorting is applied. An id listed
        /// twice still yields one row, because IN matches a row only once.
        /// </summary>
        public List<PChallan> Read_ChallanForInvoice(String Id)
        {
            // Declared outside the try so the catch can close a reader that was opened before the
            // failure.
            MySqlDataReader dt = null;
            try
            {
                // The connection is opened before the id list is checked, and is kept in the
                // shared field cn that the command below uses.
                cn = objCmp.ConnectForReader();
                List<PChallan> ChallanList = new List<PChallan>();
                // For the input "12, 15,,'20'" the split gives "12", " 15" and "'20'": the empty
                // entry between the two commas is dropped, while spaces and quotes stay until the
                // binding loop trims them.
                String[] ids = (Id ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<String> idParams = new List<String>();
                for (int i = 0; i < ids.Length; i++)
                {
                    // Only placeholder names go into the SQL text, and the values are bound later.
                    // Both loops walk ids with the same index, which is what pairs @Id0 with
                    // ids[0], @Id1 with ids[1] and so on.
                    idParams.Add("@Id" + i);
                }
                // Null, empty or comma-only input gives no placeholders. Returning here avoids
                // building "in ()", which MySQL rejects, and yields an empty list rather than
                // null.
                if (idParams.Count == 0)
                {
                    return ChallanList;
                }
                String query = "";
                // IM.* brings every master column, and the three account_master aliases supply the
                // customer, agent and haste names under the column names read back below.
                query = "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City ";
                query = query + "  from purchasechallan_master IM, account_master C, account_master A, account_master H ,  account_detail AD ";
                // These are inner joins written in the where clause. A challan is left out if its
                // customer has no account_detail row or its agent or haste id has no
                // account_master row. A customer with several account_detail rows yields one copy
                // of the challan per row.
                query = query + " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                // For three ids the clause reads IM_Id in (@Id0,@Id1,@Id2).
                query = query + "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id in (" + String.Join(",", idParams) + ")";
                MySqlCommand cmd1 = new MySqlCommand(query, cn);
                for (int i = 0; i < ids.Length; i++)
                {
                    // Each value is trimmed of spaces and single quotes, so the example input
                    // binds as "12", "15" and "20". The value is bound as a string and MySQL
                    // compares it with IM_Id.
                    cmd1.Parameters.AddWithValue("@Id" + i, ids[i].Trim(' ', '\''));
                }
                dt = cmd1.ExecuteReader();

                while (dt.Read())
                {
                    PChallan objPChln = new PChallan();

                    // Every field goes through ToString and then a Convert call, so numbers and
                    // dates are parsed with the current culture. A SQL NULL reads as DBNull, whose
                    // text is empty, and Convert on an empty string throws FormatException. A NULL
                    // in any unguarded numeric or date column therefore sends the whole call to
                    // the catch, and it returns null.
                    objPChln.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objPChln.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objPChln.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objPChln.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objPChln.Type__IM_Type = dt["IM_Type"].ToString();
                    // Guarded columns may be NULL. The reader returns DBNull rather than null, so
                    // the empty-text test is what skips them, and the property keeps whatever a
                    // new PChallan holds.
                    if (dt["IM_TaxTypeId"] != null && dt["IM_TaxTypeId"].ToString() != "")
                    {
                        objPChln.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                    }
                    if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objPChln.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                    }
                    objPChln.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objPChln.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objPChln.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        // The date is rebuilt from its text form, so only what the current
                        // culture's default date-time format prints, down to whole seconds,
                        // carries over.
                        objPChln.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    objPChln.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objPChln.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objPChln.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        objPChln.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    objPChln.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objPChln.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objPChln.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objPChln.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    objPChln.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();

                    objPChln.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objPChln.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    objPChln.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    objPChln.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objPChln.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objPChln.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    // CustName, City, AgentName and HasteName come from the joined account tables,
                    // not from the master row.
                    objPChln.CustName = dt["CustName"].ToString();

                    objPChln.City = dt["City"].ToString();
                    objPChln.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objPChln.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objPChln.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "")
                    {
                        objPChln.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                    }
                    if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "")
                    {
                        objPChln.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                    }
                    objPChln.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());

                    objPChln.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());

                    if (dt["IM_SubSalesManId"] != null && dt["IM_SubSalesManId"].ToString() != "")
                    {
                        objPChln.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dt["IM_SubSalesManId"].ToString());
                    }
                    objPChln.AgentName = dt["AgentName"].ToString();
                    objPChln.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objPChln.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objPChln.HasteName = dt["HasteName"].ToString();
                    objPChln.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objPChln.From__IM_From = dt["IM_From"].ToString();
                    objPChln.To__IM_To = dt["IM_To"].ToString();
                    objPChln.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objPChln.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objPChln.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objPChln.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objPChln.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objPChln.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objPChln.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objPChln.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objPChln.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objPChln.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objPChln.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objPChln.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    // Totals and charges come in blocks: a running total followed by five
                    // description, percent and amount triples. Percent values stay as text, while
                    // totals and amounts are parsed to double and must not be NULL.
                    objPChln.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    objPChln.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    objPChln.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    objPChln.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    objPChln.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    objPChln.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    objPChln.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    objPChln.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    objPChln.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    objPChln.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    objPChln.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    objPChln.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    objPChln.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    objPChln.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    objPChln.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    objPChln.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());

                    objPChln.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    objPChln.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    objPChln.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    objPChln.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    objPChln.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    objPChln.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    objPChln.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    objPChln.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    objPChln.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    objPChln.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    objPChln.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    objPChln.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    objPChln.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    objPChln.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    objPChln.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    objPChln.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());

                    objPChln.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    objPChln.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    objPChln.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    objPChln.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    objPChln.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    objPChln.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    objPChln.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    objPChln.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    objPChln.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    objPChln.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    objPChln.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    objPChln.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    objPChln.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    objPChln.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    objPChln.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    objPChln.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());

                    objPChln.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    objPChln.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    objPChln.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    objPChln.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    objPChln.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    objPChln.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    objPChln.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    objPChln.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    objPChln.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    objPChln.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    objPChln.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    objPChln.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    objPChln.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    objPChln.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    objPChln.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    objPChln.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    // A fifth total and five more charge triples follow, then the sixth total, the
                    // round-off and the bill amount.
                    objPChln.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    objPChln.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    objPChln.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    objPChln.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    objPChln.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    objPChln.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    objPChln.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    objPChln.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    objPChln.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    objPChln.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    objPChln.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    objPChln.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    objPChln.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    objPChln.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    objPChln.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    objPChln.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    objPChln.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    objPChln.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objPChln.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());

                    // ReceivedAmount is not read from the row. The pending amount is therefore the
                    // bill amount less whatever a new PChallan holds for ReceivedAmount; for a
                    // bill of 1180 with that value at 0, it is 1180.
                    objPChln.PendingAmount = objPChln.BillAmt__IM_BillAmt - objPChln.ReceivedAmount;

                    objPChln.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value like IM_Id. The other ids use
                    // Convert.ToInt32, which throws OverflowException if a stored value exceeds
                    // the int range, and that also ends in the catch.
                    objPChln.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objPChln.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objPChln.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // When the column is NULL or empty, ChallanId__IM_ChallanIds is left unset
                    // rather than set to an empty string.
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                    {
                        objPChln.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }
                    objPChln.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    objPChln.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // The indexer returns DBNull, never null, so a NULL discount fails the
                    // empty-text test and DiscPer keeps its initial value.
                    if (dt["IM_DiscPer"].ToString() != "" && dt["IM_DiscPer"] != null)
                    {
                        objPChln.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    }
                    objPChln.SubCategory__IM_SubCategory = dt["IM_SubCategory"].ToString();
                    objPChln.Category__IM_Category = dt["IM_Category"].ToString();

                    ChallanList.Add(objPChln);
                }
                // The reader is closed here on success and in the catch on failure. The object
                // returned is a new list built for this call.
                dt.Close();
                return ChallanList;
            }
            catch (Exception ex)
            {
                // The reader may not exist yet, as when the connection or command failed. It may
                // also already be closed if the failure came after dt.Close().
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message carries the class name, this method's name, the exception text and
                // its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry below is written only after the user
                // dismisses the box. This call must run where a message box can be shown.
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure, and callers must tell it apart from the empty list
                // returned when there are no ids or no matching rows.
                return null;
            }
        }
    }
}
