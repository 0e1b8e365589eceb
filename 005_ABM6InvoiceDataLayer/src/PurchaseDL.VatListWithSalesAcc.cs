/*
 * Reads purchase records, filtered by a date range and several optional criteria, into a list of
 * Purchase objects, and checks whether a supplier bill number is already used in the current year.
 * Both methods open a reader connection through objCmp and store it in the shared cn field. They
 * then build SQL text, bind @-parameters and run it. On any exception each method builds
 * LogMessage, shows it in a message box, writes it to the exception log and returns a fallback
 * value: null for the list, false for the duplicate check. The list reader gets its name fields
 * from GetAgentName, not from the joined name columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns one Purchase per matching purchase_master row, ordered by IM_InvoiceNo, or an
        /// empty list when nothing matches. It returns null when anything fails, including a failed
        /// conversion on a single row. A SalesId of 0 means no sales-account filter; any other
        /// value keeps only rows whose IM_SalesAccId equals it.
        /// </summary>
        public List<Purchase> ReadAll_PurchaseVatListWithSalesAcc(Weldano.InvoiceFilter ObjInvoiceFilter, int SalesId)
        {
            try
            {
                // The connection goes into the class-level cn field, so the command below runs on
                // whatever connection ConnectForReader(0) returns.
                cn = objCmp.ConnectForReader(0);
                List<Purchase> ien = new List<Purchase>();
                string sSql;
                sSql = "";

                // Both bounds are formatted as plain yyyy-MM-dd dates, and the query compares them
                // with date(IM.IM_Date), which drops the time part. For that reason a row stamped
                // late in the evening of the ToDate day still falls inside the range.
                string SDT = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string EDT = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The three account_master joins are written as WHERE equalities, which makes them
                // inner joins. A purchase row is left out when any one of its customer, agent or
                // supplier-party ids has no account_master row.
                sSql = "select  IM.* , AM1.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SuppName ";
                sSql = sSql + "  from  purchase_master IM ,account_master AM1 , account_master AM2, account_master AM3";
                sSql = sSql + " where  IM.IM_CustId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SPartyId = AM3.AM_AccId ";
                sSql = sSql + " and  date(IM.IM_Date)" + " BETWEEN (@FromDate) and (@ToDate)";

                // At most one of the customer or agent filters is applied, chosen by the string
                // form of FilterAccType. A zero id for the chosen type adds no condition. A null
                // FilterAccType, or any value other than "Customer" or "Agent", also adds nothing.
                if (ObjInvoiceFilter.FilterAccType != null)
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer" )
                    {
                        if(ObjInvoiceFilter.CustId != 0)
                           sSql += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                    {
                        if (ObjInvoiceFilter.AgentId != 0)
                            sSql += " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                    }
                // An invoice number whose string form is empty adds no condition; otherwise
                // IM_InvoiceNo must equal it exactly.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    sSql = sSql + " and IM.IM_InvoiceNo = @InvoiceNo";
                // The LR filter matches on a prefix, because the bound value gets a trailing '%'.
                // For example, "LR12" matches "LR12" and "LR123" but not "XLR12".
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                    sSql = sSql + " and IM.IM_LRNo like @LRNo";
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                    sSql = sSql + " and IM.IM_Transport = @Transport";
                // -1 is the "no bound" value for both amount limits, and both limits are
                // inclusive. For example, AmountFrom 1000 with AmountTo -1 keeps only bills of
                // 1000 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    sSql = sSql + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom ;
                if (ObjInvoiceFilter.AmountTo != -1)
                    sSql = sSql + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
               
                // The sales-account condition has to be appended before ORDER BY, so both branches
                // end with the same ordering clause.
                if (SalesId == 0)
                    sSql = sSql + " Order by IM.IM_InvoiceNo ";
                else
                    sSql = sSql + " and IM.IM_SalesAccId =" + SalesId + " Order by IM.IM_InvoiceNo";

                // All five parameters are bound on every call, whichever clauses were added, so
                // only the SQL text decides which ones take part in the filter.
                MySqlCommand Pcmd = new MySqlCommand(sSql, cn);
                Pcmd.Parameters.AddWithValue("@FromDate", SDT);
                Pcmd.Parameters.AddWithValue("@ToDate", EDT);
                Pcmd.Parameters.AddWithValue("@InvoiceNo", Convert.ToString(ObjInvoiceFilter.InvoiceNo));
                // When LRNo is null, C# string concatenation turns it into "" here, giving "%".
                // That value is only used if the LR clause was added, and that clause is skipped
                // for null.
                Pcmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                Pcmd.Parameters.AddWithValue("@Transport", Convert.ToString(ObjInvoiceFilter.TransportName));
                // Rows are read forward only, one at a time, and each row becomes a new Purchase.
                MySqlDataReader Prd = Pcmd.ExecuteReader();
                while (Prd.Read())
                {
                    Purchase Ino = new Purchase();

                    #region

                    // Each column is read as a string and then converted. A NULL numeric column
                    // becomes an empty string, so the conversion throws, control goes to the
                    // catch, and the whole call returns null instead of a partial list.
                    Ino.Id__IM_Id = Convert.ToInt64(Prd["IM_Id"].ToString());
                    Ino.MacId__IM_MacId = Convert.ToInt32(Prd["IM_MacId"].ToString());
                    Ino.RecordId__IM_RecId = Convert.ToInt32(Prd["IM_RecId"].ToString());
                    Ino.UserId__IM_UserId = Convert.ToInt32(Prd["IM_UserId"].ToString());
                    Ino.Type__IM_Type = Prd["IM_Type"].ToString();
                    Ino.Prefix__IM_Prefix = Prd["IM_Prefix"].ToString();
                    Ino.Suffix__IM_Suffix = Prd["IM_Suffix"].ToString();
                    Ino.InvNo__IM_InvNo = Convert.ToInt32(Prd["IM_InvNo"].ToString());
                    // Date columns are converted only when their string form is non-empty, so a
                    // NULL date leaves the property at its default instead of throwing.
                    if (Prd["IM_Date"] != null && Prd["IM_Date"].ToString() != "")
                        Ino.Date__IM_Date = Convert.ToDateTime(Prd["IM_Date"].ToString());
                    Ino.InvoiceNumber__IM_InvoiceNo = Prd["IM_InvoiceNo"].ToString();
                    if (Prd["IM_EntryDate"] != null && Prd["IM_EntryDate"].ToString() != "")
                        Ino.EntryDate__IM_EntryDate = Convert.ToDateTime(Prd["IM_EntryDate"].ToString());
                    Ino.OrderNo__IM_OrderNo = Prd["IM_OrderNo"].ToString();
                    Ino.ChallanNo__IM_ChallanNo = Prd["IM_ChallanNo"].ToString();
                    if (Prd["IM_ChallanDate"] != null && Prd["IM_ChallanDate"].ToString() != "")
                        Ino.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Prd["IM_ChallanDate"].ToString());
                    Ino.LRNo__IM_LRNo = Prd["IM_LRNo"].ToString();
                    if (Prd["IM_LRDate"] != null && Prd["IM_LRDate"].ToString() != "")
                        Ino.LRDate__IM_LRDate = Convert.ToDateTime(Prd["IM_LRDate"].ToString());
                    Ino.CustRefNo__IM_CustRefNo = Prd["IM_CustRefNo"].ToString();
                    Ino.OtherRef__IM_OtherRef = Prd["IM_OtherRef"].ToString();
                    Ino.BaleNo__IM_BaleNo = Prd["IM_BaleNo"].ToString();
                    Ino.NoOFBale__IM_NoOfBale = int.Parse(Prd["IM_NoOfBale"].ToString());
                    Ino.CashCredit__IM_CashCredit = Prd["IM_CashCredit"].ToString();
                    // CustName is first filled from the name for IM_CPartyId. It is assigned again
                    // below from IM_CustId, so the caller sees the customer id's name.
                    Ino.PartyId__IM_CPartyId = Convert.ToInt32(Prd["IM_CPartyId"].ToString());
                    int C_PartyId = Ino.PartyId__IM_CPartyId;
                    string CName = GetAgentName(C_PartyId);
                    Ino.CustName = CName.ToString();
                    Ino.CustName = GetAgentName(Ino.PartyId__IM_CPartyId);
                
                    Ino.CustomerAdd__IM_CustAdd = Prd["IM_CustAdd"].ToString();
                    // This later assignment from IM_CustId gives CustName its final value.
                    Ino.CustomerId__IM_CustId = int.Parse(Prd["IM_CustId"].ToString());
                    Ino.CustName = GetAgentName(Ino.CustomerId__IM_CustId);
                    // SuppName comes from GetAgentName for the supplier-party id, the same lookup
                    // used for customer and agent names.
                    Ino.SuppPartyId__IM_SPartyId = Convert.ToInt32(Prd["IM_SPartyId"].ToString());
                    int S_PartyId = Ino.SuppPartyId__IM_SPartyId;
                    string CSName = GetAgentName(S_PartyId);
                    Ino.SuppName = CSName.ToString();
                    Ino.SuppName = GetAgentName(Ino.SuppPartyId__IM_SPartyId);
                    Ino.SalesAccId__IM_SalesAccId = Convert.ToInt32(Prd["IM_SalesAccId"].ToString());
                    Ino.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Prd["IM_SalesDrAccId"].ToString());
                    // AgentName is likewise filled through GetAgentName for IM_AgentId and is not
                    // taken from the joined AgentName column.
                    Ino.AgentId__IM_AgentId = Convert.ToInt32(Prd["IM_AgentId"].ToString());
                    int Agnt_Id = Ino.AgentId__IM_AgentId;
                    string Name = GetAgentName(Agnt_Id);
                    Ino.AgentName = Name.ToString();
                    
                    
                    Ino.AgentName = GetAgentName(Ino.AgentId__IM_AgentId);
                   
                    
                    // Sub-agent and haste ids are stored as raw ids; no name is looked up for
                    // them.
                    Ino.SubAgentId__IM_SubAgentId = Convert.ToInt32(Prd["IM_SubAgentId"].ToString());
                    Ino.HasteId__IM_HasteId = Convert.ToInt32(Prd["IM_HasteId"].ToString());
                    Ino.TransportName__IM_Transport = Prd["IM_Transport"].ToString();
                    Ino.From__IM_From = Prd["IM_From"].ToString();
                    Ino.To__IM_To = Prd["IM_To"].ToString();
                    Ino.DeliveryAt__IM_DeliveryAt = Prd["IM_DeliveryAt"].ToString();
                    Ino.Freight__IM_Freight = Prd["IM_Freight"].ToString();
                    Ino.Weight__IM_Weight = Prd["IM_Weight"].ToString();
                    Ino.Courier__IM_Courier = Prd["IM_Courier"].ToString();
                    Ino.Insurance__IM_Insurance = Prd["IM_Insurance"].ToString();
                    Ino.Rno__IM_RNo = Prd["IM_Rno"].ToString();
                    Ino.Remarks1__IM_Remarks1 = Prd["IM_Remarks1"].ToString();
                    Ino.Remarks2__IM_Remarks2 = Prd["IM_Remarks2"].ToString();
                    Ino.Remarks3__IM_Remarks3 = Prd["IM_Remarks3"].ToString();
                    Ino.Note1__IM_Note1 = Prd["IM_Note1"].ToString();
                    Ino.Note2__IM_Note2 = Prd["IM_Note2"].ToString();
                    Ino.Note3__IM_Note3 = Prd["IM_Note3"].ToString();
                    Ino.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Prd["IM_TotalAmt01"].ToString());
                    Ino.Charges01Desc__IM_Charges01Desc = Prd["IM_Charges01Desc"].ToString();
                    // Percent columns are kept as strings and are not parsed, so a blank or
                    // non-numeric percent does not stop the row from loading.
                    Ino.Charges01Perc__IM_Charges01Perc = Prd["IM_Charges01Perc"].ToString();
                    Ino.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Prd["IM_Charges01Amt"].ToString());
                    Ino.Charges02Desc__IM_Charges02Desc = Prd["IM_Charges02Desc"].ToString();
                    Ino.Charges02Perc__IM_Charges02Perc = Prd["IM_Charges02Perc"].ToString();
                    Ino.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Prd["IM_Charges02Amt"].ToString());
                    Ino.Charges03Desc__IM_Charges03Desc = Prd["IM_Charges03Desc"].ToString();
                    Ino.Charges03Perc__IM_Charges03Perc = Prd["IM_Charges03Perc"].ToString();
                    Ino.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Prd["IM_Charges03Amt"].ToString());
                    Ino.Charges04Desc__IM_Charges04Desc = Prd["IM_Charges04Desc"].ToString();
                    Ino.Charges04Perc__IM_Charges04Perc = Prd["IM_Charges04Perc"].ToString();
                    Ino.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Prd["IM_Charges04Amt"].ToString());
                    Ino.Charges05Desc__IM_Charges05Desc = Prd["IM_Charges05Desc"].ToString();
                    Ino.Charges05Perc__IM_Charges05Perc = Prd["IM_Charges05Perc"].ToString();
                    Ino.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Prd["IM_Charges05Amt"].ToString());
                    // The totals at each stage (TotalAmt01 to TotalAmt06) are copied as stored.
                    // Nothing here recomputes them from the charge and tax amounts.
                    Ino.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Prd["IM_TotalAmt02"].ToString());
                    Ino.Tax01Desc__IM_Tax01Desc = Prd["IM_Tax01Desc"].ToString();
                    Ino.Tax01Perc__IM_Tax01Perc = Prd["IM_Tax01Perc"].ToString();
                    Ino.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Prd["IM_Tax01Amt"].ToString());
                    Ino.Tax02Desc__IM_Tax02Desc = Prd["IM_Tax02Desc"].ToString();
                    Ino.Tax02Perc__IM_Tax02Perc = Prd["IM_Tax02Perc"].ToString();
                    Ino.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Prd["IM_Tax02Amt"].ToString());
                    Ino.Tax03Des__IM_Tax03Desc = Prd["IM_Tax03Desc"].ToString();
                    Ino.Tax03Perc__IM_Tax03Perc = Prd["IM_Tax03Perc"].ToString();
                    Ino.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Prd["IM_Tax03Amt"].ToString());
                    Ino.Tax04Desc__IM_Tax04Desc = Prd["IM_Tax04Desc"].ToString();
                    Ino.Tax04Perc__IM_Tax04Perc = Prd["IM_Tax04Perc"].ToString();
                    Ino.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Prd["IM_Tax04Amt"].ToString());
                    Ino.Tax05Desc__IM_Tax05Desc = Prd["IM_Tax05Desc"].ToString();
                    Ino.Tax05Perc__IM_Tax05Perc = Prd["IM_Tax05Perc"].ToString();
                    Ino.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Prd["IM_Tax05Amt"].ToString());
                    Ino.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Prd["IM_TotalAmt03"].ToString());
                    Ino.Charges06Desc__IM_Charges06Desc = Prd["IM_Charges06Desc"].ToString();
                    Ino.Charges06Perc__IM_Charges06Perc = Prd["IM_Charges06Perc"].ToString();
                    Ino.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Prd["IM_Charges06Amt"].ToString());
                    Ino.Charges07Desc__IM_Charges07Desc = Prd["IM_Charges07Desc"].ToString();
                    Ino.Charges07Perc__IM_Charges07Perc = Prd["IM_Charges07Perc"].ToString();
                    Ino.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Prd["IM_Charges07Amt"].ToString());
                    Ino.Charges08Desc__IM_Charges08Desc = Prd["IM_Charges08Desc"].ToString();
                    Ino.Charges08Perc__IM_Charges08Perc = Prd["IM_Charges08Perc"].ToString();
                    Ino.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Prd["IM_Charges08Amt"].ToString());
                    Ino.Charges09Desc__IM_Charges09Desc = Prd["IM_Charges09Desc"].ToString();
                    Ino.Charges09Perc__IM_Charges09Perc = Prd["IM_Charges09Perc"].ToString();
                    Ino.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Prd["IM_Charges09Amt"].ToString());
                    Ino.Charges10Desc__IM_Charges10Desc = Prd["IM_Charges10Desc"].ToString();
                    Ino.Charges10Perc__IM_Charges10Perc = Prd["IM_Charges10Perc"].ToString();
                    Ino.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Prd["IM_Charges10Amt"].ToString());
                    Ino.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Prd["IM_TotalAmt04"].ToString());
                    Ino.tax06Desc__IM_Tax06Desc = Prd["IM_Tax06Desc"].ToString();
                    Ino.Tax06Perc__IM_Tax06Perc = Prd["IM_Tax06Perc"].ToString();
                    Ino.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Prd["IM_Tax06Amt"].ToString());
                    Ino.tax07Desc__IM_Tax07Desc = Prd["IM_Tax07Desc"].ToString();
                    Ino.Tax07Perc__IM_Tax07Perc = Prd["IM_Tax07Perc"].ToString();
                    Ino.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Prd["IM_Tax07Amt"].ToString());
                    Ino.tax08Desc__IM_Tax08Desc = Prd["IM_Tax08Desc"].ToString();
                    Ino.Tax08Perc__IM_Tax08Perc = Prd["IM_Tax08Perc"].ToString();
                    Ino.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Prd["IM_Tax08Amt"].ToString());
                    Ino.tax09Desc__IM_Tax09Desc = Prd["IM_Tax09Desc"].ToString();
                    Ino.Tax09Perc__IM_Tax09Perc = Prd["IM_Tax09Perc"].ToString();
                    Ino.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Prd["IM_Tax09Amt"].ToString());
                    Ino.tax10Desc__IM_Tax10Desc = Prd["IM_Tax10Desc"].ToString();
                    Ino.Tax10Perc__IM_Tax10Perc = Prd["IM_Tax10Perc"].ToString();
                    Ino.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Prd["IM_Tax10Amt"].ToString());
                    Ino.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Prd["IM_TotalAmt05"].ToString());
                    Ino.Charges11Desc__IM_Charges11Desc = Prd["IM_Charges11Desc"].ToString();
                    Ino.Charges11Perc__IM_Charges11Perc = Prd["IM_Charges11Perc"].ToString();
                    Ino.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Prd["IM_Charges11Amt"].ToString());
                    Ino.Charges12Desc__IM_Charges12Desc = Prd["IM_Charges12Desc"].ToString();
                    Ino.Charges12Perc__IM_Charges12Perc = Prd["IM_Charges12Perc"].ToString();
                    Ino.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Prd["IM_Charges12Amt"].ToString());
                    Ino.Charges13Desc__IM_Charges13Desc = Prd["IM_Charges13Desc"].ToString();
                    Ino.Charges13Perc__IM_Charges13Perc = Prd["IM_Charges13Perc"].ToString();
                    Ino.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Prd["IM_Charges13Amt"].ToString());
                    Ino.Charges14Desc__IM_Charges14Desc = Prd["IM_Charges14Desc"].ToString();
                    Ino.Charges14Perc__IM_Charges14Perc = Prd["IM_Charges14Perc"].ToString();
                    Ino.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Prd["IM_Charges14Amt"].ToString());
                    Ino.Charges15Desc__IM_Charges15Desc = Prd["IM_Charges15Desc"].ToString();
                    Ino.Charges15Perc__IM_Charges15Perc = Prd["IM_Charges15Perc"].ToString();
                    Ino.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Prd["IM_Charges15Amt"].ToString());
                    Ino.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Prd["IM_TotalAmt06"].ToString());
                    // The round-off and final bill amount are read as stored. IM_BillAmt is the
                    // same column the AmountFrom and AmountTo filters compare against.
                    Ino.RoundOff__IM_RndOff = Convert.ToDouble(Prd["IM_RndOff"].ToString());
                    Ino.BillAmt__IM_BillAmt = Convert.ToDouble(Prd["IM_BillAmt"].ToString());
                    Ino.AddInStock__IM_AddInStock = Prd["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, like IM_Id, while most other ids
                    // here are 32-bit.
                    Ino.VoucherId__IM_VoucherId = Convert.ToInt64(Prd["IM_VoucherId"].ToString());
                    Ino.PymtDays__IM_PymtDays = Convert.ToInt32(Prd["IM_PymtDays"].ToString());
                    Ino.PaymentRemarks__IM_PaymentRemarks = Prd["IM_PaymentRemarks"].ToString();
                    // Challan ids are kept as one string, exactly as stored in IM_ChallanIds.
                    Ino.ChallanId__IM_ChallanIds = Prd["IM_ChallanIds"].ToString();
                    Ino.Paid__IM_Paid = Prd["IM_Paid"].ToString();
                    Ino.Cleared__IM_Cleared = Prd["IM_Cleared"].ToString();
                    #endregion
                    ien.Add(Ino);
                }
                // The reader is closed once every row has been read, and then the list is
                // returned.
                Prd.Close();
                return ien;
            }
            catch (Exception ex)
            {
                // The message combines the class name, this method's name, the exception message
                // and its source, so the log shows where the failure happened.
                LogMessage ="Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets callers tell a failure apart from an empty result, which is
                // a list with zero items.
                return null;
            }
        }
        /// <summary>
        /// Returns true when another purchase row already has the same customer id, customer
        /// reference number (the bill number), prefix and current year. Rows with IM_TaxTypeId 10
        /// and the row whose IM_ID equals Id are excluded. Passing the record's own Id lets an edit
        /// avoid matching itself. On any error it returns false, which reads as "not a duplicate".
        /// </summary>
        public bool IsDuplicate_Record(long SuppId, string BillNo, string Prefix,  long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sSql = "";

                // The supplier id passed in is compared against the IM_CustId column, and the year
                // comes from the company object, not from the bill date.
                sSql = "select count(*) from purchase_master where IM_TaxTypeId != 10 and IM_CustId =" + SuppId + " and IM_CustRefNo = @BillNo and IM_Prefix = @Prefix and IM_Year = @Year and IM_ID != " + Id;

                MySqlCommand Jcmd = new MySqlCommand(sSql, cn);
                Jcmd.Parameters.AddWithValue("@BillNo", BillNo);
                Jcmd.Parameters.AddWithValue("@Prefix", Prefix);
                // The current year is bound as a string, so the comparison with IM_Year follows
                // MySQL's rules for comparing a string with that column's type.
                Jcmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // COUNT(*) always returns one row, so ExecuteScalar yields a number. For example,
                // a count of 0 gives false, and a count of 1 or more gives true.
                int D1 = int.Parse(Jcmd.ExecuteScalar().ToString());
                if (D1 == 0)

                    return false;
                else

                    return true;
            }
            catch (Exception ex) { LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage); return false; }
        }
    }
}
