/*
 * Loads one or more challan master records, chosen by a comma-separated list of ids, into Challan
 * objects for invoice work. Read_ChallanForInvoice gives each id its own SQL parameter and runs
 * one joined query against challan_master and the account tables over the class's shared cn
 * connection. It then copies every returned row, field by field, into a new Challan. Nullable
 * columns are copied only when they hold a value, but most numeric columns are converted
 * unconditionally, so one bad value aborts the whole read. Any exception is shown in a message
 * box, written to the exception log, and turned into a null return.
 */
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Challan.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region NEW FOR GSTR2
        /// <summary>
        /// Returns one Challan per joined row. If no id matches, it returns an empty list, not
        /// null. A null return means an exception was caught, so callers must tell the two apart.
        /// Id is expected as ids separated by commas, with optional spaces around each one, for
        /// example "12, 15,20".
        /// </summary>
        public List<Challan> Read_ChallanForInvoice(string Id)
        {
            // Declared outside the try block so the catch handler can still close a reader that
            // was opened before the failure. It stays null if the failure happens before
            // ExecuteReader.
            MySqlDataReader dr = null;
            try
            {
                // cn is a class-level field rather than a local, so this method replaces whatever
                // connection another method of the class last stored there. Only the reader is
                // closed below; nothing here closes cn.
                cn = objCmp.ConnectForReader(0);
                List<Challan> a1 = new List<Challan>();
                // A null Id is treated as an empty string. Split then yields one empty element, so
                // the query still runs with a single empty parameter instead of failing on a null
                // reference.
                string[] idParts = (Id ?? "").Split(',');
                List<string> idNames = new List<string>();
                // Builds one placeholder name per id. For "12,15,20" this gives @Id0, @Id1 and
                // @Id2, which keeps each value out of the SQL text itself.
                for (int i = 0; i < idParts.Length; i++)
                {
                    idNames.Add("@Id" + i);
                }
                string sqlstr = "";
                // IM.* brings every challan_master column, which the mapping below reads by name.
                // The aliases CustName, AgentName, HasteName, City, GSTNo and Address come from
                // the joined account tables.
                sqlstr = "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City, AD.AD_CGSTNo GSTNo, AD.AD_PrintingAddress Address ";
                sqlstr += "  from challan_master IM, account_master C, account_master A, account_master H ,  account_detail AD ";
                // These are inner joins written as WHERE conditions. A challan is returned only if
                // its customer, agent and haste ids all exist in account_master and the customer
                // has an account_detail row. A customer with several account_detail rows yields
                // one Challan per detail row for the same IM_Id.
                sqlstr += " where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and";
                // The IN list is built from the parameter names, so its length always equals the
                // number of parts split from Id. For three ids the clause reads IM_Id in
                // (@Id0,@Id1,@Id2).
                sqlstr += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id in (" + string.Join(",", idNames) + ")";
           
                MySqlCommand cmd = new MySqlCommand(sqlstr, cn);
                // Binds each trimmed part to the placeholder with the same index. " 15" is
                // therefore sent as "15", while an empty part such as the one between ",," is sent
                // as an empty string.
                for (int i = 0; i < idParts.Length; i++)
                {
                    cmd.Parameters.AddWithValue(idNames[i], idParts[i].Trim());
                }
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Challan objInvoice = new Challan();
                    // Every field is read by first turning it into a string and then converting
                    // that string. A SQL NULL becomes an empty string, and Convert then throws on
                    // it. That is why the optional columns below are guarded and the unguarded
                    // ones must always hold a value.
                    objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // The null test alone never catches a SQL NULL, because the indexer returns
                    // DBNull. DBNull's string form is empty, so the empty-string test is what
                    // skips the assignment and leaves the property at whatever value a new Challan
                    // holds.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    if (dr["IM_RateListId"] != null && dr["IM_RateListId"].ToString() != "")
                    {
                        objInvoice.RateListId__IM_RateListId = Convert.ToInt32(dr["IM_RateListId"].ToString());
                    }
                    objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // The invoice number is converted without a guard, so an empty or non-integer
                    // IM_InvNo throws. That sends the whole call to the catch block, and every row
                    // already read is lost.
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // The date goes through its string form and back, using the current
                        // culture both ways. This works as long as both conversions run under the
                        // same culture settings.
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo=dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objInvoice.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString());
                    objInvoice.CustName = dr["CustName"].ToString();
                    // GetAgentName is called once per row while this reader is still open on cn.
                    // Its result for the party id fills the party name, which is separate from the
                    // CustName read from the join.
                    objInvoice.PartyNameCustomer = GetAgentName(objInvoice.PartyId__IM_CPartyId);
                    objInvoice.City = dr["City"].ToString();
                    objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // Assigns the same IM_CPartyId value already set a few lines earlier, so the
                    // result is unchanged.
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objInvoice.GSTNo__IM_GSTNo = dr["GSTNo"].ToString();
                    // Overwrites the IM_CustAdd value set above. The address a caller finally sees
                    // is the customer's printing address from account_detail, not the address
                    // stored on the challan row.
                    objInvoice.CustomerAdd__IM_CustAdd = dr["Address"].ToString();
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    // Both tax account ids are optional and are set only when the column is
                    // non-empty. Unlike these, the sales and sales-debit account ids are converted
                    // unconditionally.
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInvoice.AgentName = dr["AgentName"].ToString();
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInvoice.HasteName = dr["HasteName"].ToString();
                    objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInvoice.From__IM_From = dr["IM_From"].ToString();
                    objInvoice.To__IM_To = dr["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amount columns are converted to double without a guard, using the current
                    // culture's number format. A NULL in any of the totals, charge amounts or tax
                    // amounts throws, while the Desc and Perc columns are kept as strings and
                    // never fail.
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // ReceivedAmount is not filled by this query, so the pending amount uses
                    // whatever the new Challan holds for it. If that is 0, a bill amount of
                    // 1180.00 gives a pending amount of 1180.00.
                    objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
                    objInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value like IM_Id, while the other id
                    // columns are read as 32-bit values and would throw on anything larger.
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // The challan-ids text is copied only when non-empty, so a blank column leaves
                    // the property at its default rather than setting it to an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    objInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // This has the same effect as the other guards: a NULL discount percentage
                    // becomes an empty string and is skipped, leaving the discount at its default.
                    if (dr["IM_DiscPer"].ToString() != "" && dr["IM_DiscPer"] != null)
                    {
                        objInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    objInvoice.SubCategory__IM_SubCategory = dr["IM_SubCategory"].ToString();
                    objInvoice.Category__IM_Category = dr["IM_Category"].ToString();
                   
                    a1.Add(objInvoice);
                }
                // This close runs only on the success path. The catch handler closes the reader
                // separately, because an exception inside the loop skips this line.
                dr.Close();
              
                return a1;
            }
            catch (Exception ex)
            {
                // The reader may already be closed, or never opened if the failure came from the
                // connection or the command. So it is closed only when it exists and is still
                // open.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The log text combines the runtime class name, the current method name, the
                // exception message and its source. This lets a single log line identify where the
                // read failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry below is written only after the user
                // dismisses it. This also ties the method to a thread that can show UI.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of rethrowing hides the exception from callers. They must
                // check for null before using the list.
                return null;
            }
        }
        #endregion
    }
}
