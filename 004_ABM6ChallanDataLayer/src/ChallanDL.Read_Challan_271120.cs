/*
 * Loads one challan by id: a single query reads its challan_master row along with the customer,
 * agent and haste account names. Each column is then copied onto a new Challan, with text fields
 * taken as they are and numbers and dates parsed from the column's string form. Once that reader
 * is closed, Read_Transaction_Data_Invoice fills the same object by ref with its line data. Any
 * exception in the query, the mapping or the line-item load is shown in a message box and written
 * to the log, and the method then returns null.
 */
#region

using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account.DataLayer;
using ABM6_Challan.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher.Defination;


#endregion

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Returns the filled Challan, or null after any exception. The connection is opened
        /// through objCmp and kept in the class field cn, so other ChallanDL methods see that
        /// connection after this call.
        /// </summary>
        public Challan Read_Challan_271120(long Id)
        {
            // Declared outside the try so the catch can still reach the reader and close it if it
            // is open.
            MySqlDataReader dr = null;
            try
            {
                // The argument 0 is passed as it stands; what it selects is decided inside
                // ConnectForReader.
                cn = objCmp.ConnectForReader(0);
                Challan oChallan = new Challan();
                string cmdStr = "";
                // account_master is joined three times, and each copy has the same AM_AccName
                // column. The aliases CustName, AgentName and HasteName let the reader pick out
                // each name, while IM.* supplies every challan_master column under its own name.
                cmdStr = "select  IM.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName  ";
                cmdStr += "  from challan_master IM, account_master C, account_master A, account_master H";

                // All three account joins are inner joins, so a challan whose customer, agent or
                // haste id has no row in account_master returns no rows at all. The loop body then
                // never runs, and a Challan holding only constructor defaults still goes on to the
                // line-item load and is returned as if found. An agent or haste left unpicked is
                // 0, which the built-in account 0 ("-") matches.
                cmdStr += " where    IM.IM_Id=@Id and  IM.IM_CustId = C.AM_AccId and  IM.IM_AgentId = A.AM_AccId ";
                
                cmdStr += "  and  IM.IM_HasteId = H.AM_AccId   ";


                // Id goes in as the @Id parameter and is never spliced into the SQL text.
                var cmd = new MySqlCommand(cmdStr, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // The reader stays open on cn until the Close below, or until the catch closes it
                // when an exception is thrown while mapping.
                dr = cmd.ExecuteReader();
                // The body runs once for each row returned. If more than one row came back, each
                // row would overwrite the same fields and the last row read would stay.
                while (dr.Read())
                {
                    // A SQL NULL comes back as DBNull, and its ToString() is "". Unguarded numeric
                    // conversions like this one throw a FormatException on "", which sends control
                    // to the catch and makes the whole read return null. Only the fields wrapped
                    // in an empty-string check keep their constructor value when the column is
                    // NULL.
                    oChallan.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oChallan.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oChallan.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oChallan.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oChallan.Type__IM_Type = dr["IM_Type"].ToString();

                    // OrderId, OrderNo, TaxTypeId, InvoiceTypeId and RateListId are set only when
                    // the column text is not empty. Otherwise the Challan keeps whatever its
                    // constructor gave those properties.
                    if (dr["IM_OrderId"].ToString() != "" && dr["IM_OrderId"] != null)
                    {
                        oChallan.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    if (dr["IM_OrderNo"].ToString() != "" && dr["IM_OrderNo"] != null)
                    {
                        oChallan.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    }
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        oChallan.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        oChallan.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    if (dr["IM_RateListId"] != null && dr["IM_RateListId"].ToString() != "")
                    {
                        oChallan.RateListId__IM_RateListId = Convert.ToInt32(dr["IM_RateListId"].ToString());
                    }
                    // Prefix and Suffix are read as raw text, so a NULL becomes "". InvNo just
                    // below is parsed with no guard and must hold an integer.
                    oChallan.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oChallan.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oChallan.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // Convert.ToDateTime(string) parses with the current culture, the same
                        // culture DataReader-to-string used to format the value. An empty date
                        // column skips the assignment and leaves the constructor's date.
                        oChallan.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    oChallan.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        oChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    // This assignment is unconditional. When IM_OrderNo is NULL the property ends
                    // up as "", whatever the guarded assignment above did.
                    oChallan.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        oChallan.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    oChallan.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        oChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    oChallan.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        oChallan.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    oChallan.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oChallan.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oChallan.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // NoOfBale, CPartyId, CustId and SubSalesManId are parsed without a guard, so
                    // a NULL in any of them ends the read in the catch.
                    oChallan.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    oChallan.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    oChallan.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oChallan.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    oChallan.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString());
                    // CustName comes from the joined account row and not from challan_master, so
                    // it reflects the account's current name.
                    oChallan.CustName = dr["CustName"].ToString();

                    oChallan.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oChallan.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                    // SuppId, SalesAccId and SalesDrAccId must be non-NULL integers. Tax1AccId and
                    // Tax2AccId below are optional and keep their default when empty.
                    oChallan.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        oChallan.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        oChallan.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    oChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oChallan.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // AgentName and HasteName come from the second and third account_master
                    // copies, matched by IM_AgentId and IM_HasteId.
                    oChallan.AgentName = dr["AgentName"].ToString();

                    oChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oChallan.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oChallan.HasteName = dr["HasteName"].ToString();

                    // Transport, freight, weight and similar fields are all kept as strings. A
                    // NULL in any of them becomes "" and never throws.
                    oChallan.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oChallan.From__IM_From = dr["IM_From"].ToString();
                    oChallan.To__IM_To = dr["IM_To"].ToString();
                    oChallan.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oChallan.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oChallan.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oChallan.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oChallan.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oChallan.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    // The three remarks and three notes are plain text copies, and each becomes ""
                    // when NULL.
                    oChallan.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oChallan.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oChallan.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oChallan.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oChallan.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oChallan.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // Each charge or tax slot has a text description, a percentage held as text
                    // and an amount parsed as a double. Since the percentage is never parsed, a
                    // NULL or non-numeric value there is stored as text and does not throw.
                    oChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oChallan.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    oChallan.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());

                    oChallan.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oChallan.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());

                    oChallan.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oChallan.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());

                    oChallan.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oChallan.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());

                    oChallan.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oChallan.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    // The TotalAmt columns come between the groups: 01 before charges 1-5, 02
                    // before taxes 1-5, 03 before charges 6-10, 04 before taxes 6-10, 05 before
                    // charges 11-15 and 06 after them. All are taken as stored and not recomputed
                    // from the slots.
                    oChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oChallan.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oChallan.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());

                    oChallan.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oChallan.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());

                    // The target property here is named Tax03Des, not Tax03Desc. It still receives
                    // IM_Tax03Desc.
                    oChallan.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oChallan.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());

                    oChallan.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oChallan.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());

                    oChallan.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oChallan.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    oChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    oChallan.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oChallan.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());

                    oChallan.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oChallan.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());

                    oChallan.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oChallan.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());

                    oChallan.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oChallan.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());

                    oChallan.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oChallan.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    oChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    // For taxes 6 to 10 the description properties begin with a lowercase "tax".
                    // They still map one-to-one to IM_Tax06Desc to IM_Tax10Desc.
                    oChallan.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oChallan.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());

                    oChallan.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oChallan.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());

                    oChallan.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oChallan.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());

                    oChallan.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oChallan.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());

                    oChallan.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oChallan.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    oChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    oChallan.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oChallan.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());

                    oChallan.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oChallan.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());

                    oChallan.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oChallan.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());

                    oChallan.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oChallan.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());

                    oChallan.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oChallan.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    oChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    // RndOff and BillAmt are parsed with no guard. A NULL in either sends the read
                    // to the catch.
                    oChallan.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // ReceivedAmount is not read from this row, so the result depends on whatever
                    // value the Challan already holds. For example, with ReceivedAmount 0, a
                    // BillAmt of 1180.50 gives a PendingAmount of 1180.50.
                    oChallan.PendingAmount = oChallan.BillAmt__IM_BillAmt - oChallan.ReceivedAmount;

                    oChallan.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as a 64-bit value like IM_Id, while most other ids here
                    // are parsed as 32-bit integers.
                    oChallan.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    oChallan.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oChallan.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();


                    // ChallanIds is kept as a single string exactly as stored, and this method
                    // does not split or parse it.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        oChallan.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    // Paid, Cleared, AddInStock and RcvdChallan are copied as text, so their
                    // meaning rests on the stored values.
                    oChallan.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oChallan.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // DiscPer is the only optional double here. An empty column leaves the
                    // constructor's value in place.
                    if (dr["IM_DiscPer"].ToString() != "" && dr["IM_DiscPer"] != null)
                    {
                        oChallan.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    oChallan.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();

                    // Category and SubCategory are the last columns mapped. Any column added to
                    // challan_master needs its own line in this loop before it reaches the
                    // Challan.
                    oChallan.SubCategory__IM_SubCategory = dr["IM_SubCategory"].ToString();
                    oChallan.Category__IM_Category = dr["IM_Category"].ToString();
                }
                // The reader must be closed before the line-item load, because a MySqlConnection
                // allows only one open reader at a time.
                dr.Close();
                // oChallan goes in by ref with the same Id, so the callee can add to this object
                // or replace it. An exception thrown there is also caught below, and the whole
                // result becomes null.
                Read_Transaction_Data_Invoice(ref oChallan, Id);
                return oChallan;
            }
            catch (Exception e)
            {
                // The reader may already be closed here, for example when the exception came from
                // the line-item load after the Close above. The IsClosed test skips a second
                // Close.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The text takes the form "Err ~ <runtime class name> ~  <method name>()  :
                // <message> Source : <source>". GetType() gives the runtime type of this instance.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // The message box blocks the calling thread until the user dismisses it, so the
                // log entry is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null means the read failed, which callers must check for. A challan that matched
                // no rows does not give null; it comes back as a default-filled Challan.
                return null;
            }
        }

    }
}
