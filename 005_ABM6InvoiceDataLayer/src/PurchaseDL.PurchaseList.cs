/*
 * Reads purchase data from MySQL for the purchase report and stages one purchase for printing.
 * Read_RcvdMTrs totals meters from stock_reference. ReadAll_PurchaseList builds a filtered query
 * over purchase_master and maps each row into a Purchase, filling party names through
 * GetAgentName. Delete_rpt_invoice clears rpt_invoice rows for the current oGlobal.MacId, and
 * Print_PurchaseList fills an rpt_invoice from a Purchase and saves it through ObjAmiDL. Every
 * method reassigns the shared cn field from objCmp. On an exception, each one shows the message,
 * writes it to the exception log and returns a fallback value: 0, or null for the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Quote.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region "  SALE REPORT   "

        /// <summary>
        /// Returns the total of SR_Mtrs over stock_reference rows whose Sr_RefId equals Id and
        /// whose Sr_RefType equals Flag. A null Flag is bound as an empty string. Example: two
        /// matching rows holding 12.5 and 7.5 give 20. With no matching rows, SUM still returns one
        /// row, but its value is NULL, so the method returns 0.
        /// </summary>
        public double Read_RcvdMTrs(Int64 Id, string Flag)
        {
            try
            {
                // The connection is stored in the class-level cn field, which the other methods
                // here also overwrite on each call.
                cn = objCmp.ConnectForReader(2);
                double Mtrs = 0;

                string i = "select sum(SR_Mtrs) Mtrs from stock_reference where Sr_RefId = @Id and Sr_RefType = @Flag ";

                MySqlCommand cmd = new MySqlCommand(i, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                MySqlDataReader read = cmd.ExecuteReader();
                while (read.Read())
                {
                    // A NULL sum comes back as DBNull rather than null, and its ToString() is "".
                    // The empty-string test is therefore what keeps Mtrs at 0 when nothing
                    // matched. The loop runs once at most, because an aggregate without GROUP BY
                    // yields a single row.
                    if ((read["Mtrs"] != null) && (read["Mtrs"].ToString() != ""))
                    {
                        Mtrs = Convert.ToDouble(read["Mtrs"].ToString());
                    }
                }
                read.Close();
                return Mtrs;
            }
            catch (Exception Ex)
            {
                // The logged text has the form "Err ~ PurchaseDL ~  Read_RcvdMTrs()  :   <message>
                // Source : <source>". The 0 returned here is the same value as an empty total, so
                // callers cannot tell the two apart from the result alone.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #region " Read_SaleList "

        /// <summary>
        /// Returns one Purchase per purchase_master row whose IM_Date falls between
        /// ObjInvoiceFilter.FromDate and ToDate and that passes the optional filters below. A
        /// positive Id also restricts rows to that IM_SalesAccId. The result is an empty list when
        /// nothing matches and null when any step throws, so callers must handle both cases.
        /// </summary>
        public List<Purchase> ReadAll_PurchaseList(InvoiceFilter ObjInvoiceFilter,Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Purchase> PurchaseLists = new List<Purchase>();
                List<MySqlParameter> SqlParams = new List<MySqlParameter>();
                string strSQL = "";
                int x = 0;
                x = strSQL.Length;
                x -= 1;

                string sFDy = ObjInvoiceFilter.FromDate.Day.ToString();
                string sFMnth = ObjInvoiceFilter.FromDate.Month.ToString();
                string sFYr = ObjInvoiceFilter.FromDate.Year.ToString();

                string sTDy = ObjInvoiceFilter.ToDate.Day.ToString();
                string sTMnth = ObjInvoiceFilter.ToDate.Month.ToString();
                string sTYr = ObjInvoiceFilter.ToDate.Year.ToString();

                // Both bounds are formatted as yyyy-MM-dd. The query compares them with
                // date(IM_Date), which drops the time part, so BETWEEN includes records at any
                // time of day on both the FromDate day and the ToDate day.
                string sFD = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string sTD = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSQL = "Select * from purchase_master where date(IM_Date) BETWEEN ('" + sFD + "') and ('" + sTD + "')";

                // Account Type
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    // The account filter is applied only when FilterAccType is exactly "Supplier"
                    // or "Supplier Agent". Any other value, or a zero id for that type, leaves the list
                    // unrestricted by party.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSQL = strSQL + " and IM_CustId=" + ObjInvoiceFilter.CustId + "";
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier Agent")
                    {
                        // The agent clause is added only when AgentId is non-zero.
                        if (ObjInvoiceFilter.AgentId != 0)
                        {
                            strSQL = strSQL + " and IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                        }
                    }
                }

                //InvoiceNo
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // The invoice number must match IM_InvoiceNo exactly. It is bound as a
                    // parameter, which is added to the command after the SQL text is complete.
                    strSQL = strSQL + " and IM_InvoiceNo = @InvoiceNo";
                    SqlParams.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }

                //LR No
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo.ToString() != ""))
                {
                    // This filter tests IM_CustRefNo, not IM_LRNo, and it matches by prefix. A "%"
                    // is appended to the input, so an input of "AB" matches "AB", "AB12" and
                    // "ABX". Any % or _ typed by the user also acts as a LIKE wildcard.
                    strSQL = strSQL + " and IM_CustRefNo like @LRNo";
                    SqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }

                //Transport Name
                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    // The transport name must equal IM_Transport exactly. A null or empty
                    // TransportName adds no clause.
                    strSQL = strSQL + " and IM_Transport = @Transport";
                    SqlParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                // Bill Amount
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    // The value -1 means no bound, and each side is applied on its own; both
                    // comparisons are inclusive. Example: AmountFrom 1000 with AmountTo -1 keeps
                    // only bills of 1000 or more. AmountFrom 1000 with AmountTo 5000 keeps bills
                    // from 1000 through 5000.
                    strSQL = strSQL + " and IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL = strSQL + " and IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // This clause also appends ORDER BY IM_InvoiceNo, so it has to stay the last
                // addition to strSQL. Any condition appended after it would follow ORDER BY and
                // break the statement. When Id is 0 or negative, no ORDER BY is added, and rows
                // arrive in whatever order the server returns.
                if (Id > 0)
                {
                    strSQL = strSQL + " and IM_SalesAccId =" + Id + " Order by IM_InvoiceNo";
                }

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // Only the InvoiceNo, LRNo and Transport values travel as parameters. The dates,
                // ids and amounts are already part of the SQL text.
                cmd.Parameters.AddRange(SqlParams.ToArray());
                MySqlDataReader read = cmd.ExecuteReader();
                while (read.Read())
                {
                    // Numeric columns are read through ToString() and then Convert or int.Parse. A
                    // NULL in any of them becomes "", which throws FormatException. That aborts
                    // the whole read, and the method returns null rather than a partial list.
                    Purchase ObjPurchaseList = new Purchase();
                    ObjPurchaseList.Id__IM_Id = Convert.ToInt64(read["IM_Id"].ToString());
                    ObjPurchaseList.MacId__IM_MacId = Convert.ToInt32(read["IM_MacId"].ToString());
                    ObjPurchaseList.RecordId__IM_RecId = Convert.ToInt32(read["IM_RecId"].ToString());
                    ObjPurchaseList.UserId__IM_UserId = Convert.ToInt32(read["IM_UserId"].ToString());
                    ObjPurchaseList.Type__IM_Type = read["IM_Type"].ToString();
                    ObjPurchaseList.Prefix__IM_Prefix = read["IM_Prefix"].ToString();
                    ObjPurchaseList.Suffix__IM_Suffix = read["IM_Suffix"].ToString();
                    ObjPurchaseList.InvNo__IM_InvNo = Convert.ToInt32(read["IM_InvNo"].ToString());

                    var dateValue = read["IM_Date"].ToString();
                    // Only the date columns are guarded this way. A NULL date leaves the matching
                    // Purchase property at its default value instead of throwing.
                    if ((read["IM_Date"] != null) && (read["IM_Date"].ToString() != ""))
                    {
                        ObjPurchaseList.Date__IM_Date = Convert.ToDateTime(read["IM_Date"].ToString());
                    }

                    ObjPurchaseList.InvoiceNumber__IM_InvoiceNo = read["IM_InvoiceNo"].ToString();

                    if ((read["IM_EntryDate"] != null) && (read["IM_EntryDate"].ToString() != ""))
                    {
                        ObjPurchaseList.EntryDate__IM_EntryDate = Convert.ToDateTime(read["IM_EntryDate"].ToString());
                    }

                    ObjPurchaseList.OrderNo__IM_OrderNo = read["IM_OrderNo"].ToString();
                    ObjPurchaseList.ChallanNo__IM_ChallanNo = read["IM_ChallanNo"].ToString();

                    if ((read["IM_ChallanDate"] != null) && (read["IM_ChallanDate"].ToString() != ""))
                    {
                        ObjPurchaseList.ChallanDate__IM_ChallanDate = Convert.ToDateTime(read["IM_ChallanDate"].ToString());
                    }

                    ObjPurchaseList.LRNo__IM_LRNo = read["IM_LRNo"].ToString();

                    if ((read["IM_LRDate"] != null) && (read["IM_LRDate"].ToString() != ""))
                    {
                        ObjPurchaseList.LRDate__IM_LRDate = Convert.ToDateTime(read["IM_LRDate"].ToString());
                    }
                    ObjPurchaseList.CustRefNo__IM_CustRefNo = read["IM_CustRefNo"].ToString();
                    ObjPurchaseList.OtherRef__IM_OtherRef = read["IM_OtherRef"].ToString();
                    ObjPurchaseList.BaleNo__IM_BaleNo = read["IM_BaleNo"].ToString();
                    ObjPurchaseList.NoOFBale__IM_NoOfBale = int.Parse(read["IM_NoOfBale"].ToString());
                    ObjPurchaseList.CashCredit__IM_CashCredit = read["IM_CashCredit"].ToString();
                    ObjPurchaseList.PartyId__IM_CPartyId = Convert.ToInt32(read["IM_CPartyId"].ToString());
                    int A = ObjPurchaseList.PartyId__IM_CPartyId;
                    // GetAgentName maps a party id to the display name stored on the Purchase. The
                    // same lookup is used here for the customer, supplier and agent ids.
                    string B = GetAgentName(A);
                    ObjPurchaseList.CustName = B.ToString();

                    ObjPurchaseList.CustName = GetAgentName(ObjPurchaseList.PartyId__IM_CPartyId);
                    ObjPurchaseList.CustomerAdd__IM_CustAdd = read["IM_CustAdd"].ToString();
                    ObjPurchaseList.CustomerId__IM_CustId = int.Parse(read["IM_CustId"].ToString());
                    // CustName is assigned for the last time here. The name resolved from
                    // IM_CustId is therefore the one kept, and it replaces the earlier value taken
                    // from IM_CPartyId.
                    ObjPurchaseList.CustName = GetAgentName(ObjPurchaseList.CustomerId__IM_CustId);
                    ObjPurchaseList.SuppPartyId__IM_SPartyId = Convert.ToInt32(read["IM_SPartyId"].ToString());

                    int C = ObjPurchaseList.SuppPartyId__IM_SPartyId;
                    string D = GetAgentName(C);
                    // SuppName comes from IM_SPartyId. It is looked up again two lines below with
                    // the same id, so the final value is unchanged.
                    ObjPurchaseList.SuppName = D.ToString();

                    ObjPurchaseList.SuppName = GetAgentName(ObjPurchaseList.SuppPartyId__IM_SPartyId);
                    ObjPurchaseList.SalesAccId__IM_SalesAccId = Convert.ToInt32(read["IM_SalesAccId"].ToString());
                    ObjPurchaseList.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(read["IM_SalesDrAccId"].ToString());
                    ObjPurchaseList.AgentId__IM_AgentId = Convert.ToInt32(read["IM_AgentId"].ToString());

                    int E = ObjPurchaseList.AgentId__IM_AgentId;
                    string F = GetAgentName(E);
                    // AgentName comes from IM_AgentId through the same lookup. The sub-agent and
                    // haste ids below are stored as ids only, with no name resolved.
                    ObjPurchaseList.AgentName = F.ToString();

                    ObjPurchaseList.AgentName = GetAgentName(ObjPurchaseList.AgentId__IM_AgentId);
                    ObjPurchaseList.SubAgentId__IM_SubAgentId = Convert.ToInt32(read["IM_SubAgentId"].ToString());
                    ObjPurchaseList.HasteId__IM_HasteId = Convert.ToInt32(read["IM_HasteId"].ToString());
                    ObjPurchaseList.TransportName__IM_Transport = read["IM_Transport"].ToString();
                    ObjPurchaseList.From__IM_From = read["IM_From"].ToString();
                    ObjPurchaseList.To__IM_To = read["IM_To"].ToString();
                    ObjPurchaseList.DeliveryAt__IM_DeliveryAt = read["IM_DeliveryAt"].ToString();
                    ObjPurchaseList.Freight__IM_Freight = read["IM_Freight"].ToString();
                    ObjPurchaseList.Weight__IM_Weight = read["IM_Weight"].ToString();
                    ObjPurchaseList.Courier__IM_Courier = read["IM_Courier"].ToString();
                    ObjPurchaseList.Insurance__IM_Insurance = read["IM_Insurance"].ToString();
                    ObjPurchaseList.Rno__IM_RNo = read["IM_Rno"].ToString();
                    ObjPurchaseList.Remarks1__IM_Remarks1 = read["IM_Remarks1"].ToString();
                    ObjPurchaseList.Remarks2__IM_Remarks2 = read["IM_Remarks2"].ToString();
                    ObjPurchaseList.Remarks3__IM_Remarks3 = read["IM_Remarks3"].ToString();
                    ObjPurchaseList.Note1__IM_Note1 = read["IM_Note1"].ToString();
                    ObjPurchaseList.Note2__IM_Note2 = read["IM_Note2"].ToString();
                    ObjPurchaseList.Note3__IM_Note3 = read["IM_Note3"].ToString();
                    // The amount columns follow a fixed order: TotalAmt01, charges 01 to 05,
                    // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                    // 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, round-off and bill
                    // amount. Each Desc and Perc column is kept as a string, while each Amt and
                    // TotalAmt column is parsed as a double.
                    ObjPurchaseList.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(read["IM_TotalAmt01"].ToString());
                    ObjPurchaseList.Charges01Desc__IM_Charges01Desc = read["IM_Charges01Desc"].ToString();
                    ObjPurchaseList.Charges01Perc__IM_Charges01Perc = read["IM_Charges01Perc"].ToString();
                    ObjPurchaseList.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(read["IM_Charges01Amt"].ToString());
                    ObjPurchaseList.Charges02Desc__IM_Charges02Desc = read["IM_Charges02Desc"].ToString();
                    ObjPurchaseList.Charges02Perc__IM_Charges02Perc = read["IM_Charges02Perc"].ToString();
                    ObjPurchaseList.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(read["IM_Charges02Amt"].ToString());
                    ObjPurchaseList.Charges03Desc__IM_Charges03Desc = read["IM_Charges03Desc"].ToString();
                    ObjPurchaseList.Charges03Perc__IM_Charges03Perc = read["IM_Charges03Perc"].ToString();
                    ObjPurchaseList.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(read["IM_Charges03Amt"].ToString());
                    ObjPurchaseList.Charges04Desc__IM_Charges04Desc = read["IM_Charges04Desc"].ToString();
                    ObjPurchaseList.Charges04Perc__IM_Charges04Perc = read["IM_Charges04Perc"].ToString();
                    ObjPurchaseList.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(read["IM_Charges04Amt"].ToString());
                    ObjPurchaseList.Charges05Desc__IM_Charges05Desc = read["IM_Charges05Desc"].ToString();
                    ObjPurchaseList.Charges05Perc__IM_Charges05Perc = read["IM_Charges05Perc"].ToString();
                    ObjPurchaseList.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(read["IM_Charges05Amt"].ToString());
                    ObjPurchaseList.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(read["IM_TotalAmt02"].ToString());
                    ObjPurchaseList.Tax01Desc__IM_Tax01Desc = read["IM_Tax01Desc"].ToString();
                    ObjPurchaseList.Tax01Perc__IM_Tax01Perc = read["IM_Tax01Perc"].ToString();
                    ObjPurchaseList.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(read["IM_Tax01Amt"].ToString());
                    ObjPurchaseList.Tax02Desc__IM_Tax02Desc = read["IM_Tax02Desc"].ToString();
                    ObjPurchaseList.Tax02Perc__IM_Tax02Perc = read["IM_Tax02Perc"].ToString();
                    ObjPurchaseList.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(read["IM_Tax02Amt"].ToString());
                    ObjPurchaseList.Tax03Des__IM_Tax03Desc = read["IM_Tax03Desc"].ToString();
                    ObjPurchaseList.Tax03Perc__IM_Tax03Perc = read["IM_Tax03Perc"].ToString();
                    ObjPurchaseList.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(read["IM_Tax03Amt"].ToString());
                    ObjPurchaseList.Tax04Desc__IM_Tax04Desc = read["IM_Tax04Desc"].ToString();
                    ObjPurchaseList.Tax04Perc__IM_Tax04Perc = read["IM_Tax04Perc"].ToString();
                    ObjPurchaseList.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(read["IM_Tax04Amt"].ToString());
                    ObjPurchaseList.Tax05Desc__IM_Tax05Desc = read["IM_Tax05Desc"].ToString();
                    ObjPurchaseList.Tax05Perc__IM_Tax05Perc = read["IM_Tax05Perc"].ToString();
                    ObjPurchaseList.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(read["IM_Tax05Amt"].ToString());
                    ObjPurchaseList.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(read["IM_TotalAmt03"].ToString());
                    ObjPurchaseList.Charges06Desc__IM_Charges06Desc = read["IM_Charges06Desc"].ToString();
                    ObjPurchaseList.Charges06Perc__IM_Charges06Perc = read["IM_Charges06Perc"].ToString();
                    ObjPurchaseList.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(read["IM_Charges06Amt"].ToString());
                    ObjPurchaseList.Charges07Desc__IM_Charges07Desc = read["IM_Charges07Desc"].ToString();
                    ObjPurchaseList.Charges07Perc__IM_Charges07Perc = read["IM_Charges07Perc"].ToString();
                    ObjPurchaseList.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(read["IM_Charges07Amt"].ToString());
                    ObjPurchaseList.Charges08Desc__IM_Charges08Desc = read["IM_Charges08Desc"].ToString();
                    ObjPurchaseList.Charges08Perc__IM_Charges08Perc = read["IM_Charges08Perc"].ToString();
                    ObjPurchaseList.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(read["IM_Charges08Amt"].ToString());
                    ObjPurchaseList.Charges09Desc__IM_Charges09Desc = read["IM_Charges09Desc"].ToString();
                    ObjPurchaseList.Charges09Perc__IM_Charges09Perc = read["IM_Charges09Perc"].ToString();
                    ObjPurchaseList.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(read["IM_Charges09Amt"].ToString());
                    ObjPurchaseList.Charges10Desc__IM_Charges10Desc = read["IM_Charges10Desc"].ToString();
                    ObjPurchaseList.Charges10Perc__IM_Charges10Perc = read["IM_Charges10Perc"].ToString();
                    ObjPurchaseList.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(read["IM_Charges10Amt"].ToString());
                    ObjPurchaseList.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(read["IM_TotalAmt04"].ToString());
                    ObjPurchaseList.tax06Desc__IM_Tax06Desc = read["IM_Tax06Desc"].ToString();
                    ObjPurchaseList.Tax06Perc__IM_Tax06Perc = read["IM_Tax06Perc"].ToString();
                    ObjPurchaseList.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(read["IM_Tax06Amt"].ToString());
                    ObjPurchaseList.tax07Desc__IM_Tax07Desc = read["IM_Tax07Desc"].ToString();
                    ObjPurchaseList.Tax07Perc__IM_Tax07Perc = read["IM_Tax07Perc"].ToString();
                    ObjPurchaseList.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(read["IM_Tax07Amt"].ToString());
                    ObjPurchaseList.tax08Desc__IM_Tax08Desc = read["IM_Tax08Desc"].ToString();
                    ObjPurchaseList.Tax08Perc__IM_Tax08Perc = read["IM_Tax08Perc"].ToString();
                    ObjPurchaseList.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(read["IM_Tax08Amt"].ToString());
                    ObjPurchaseList.tax09Desc__IM_Tax09Desc = read["IM_Tax09Desc"].ToString();
                    ObjPurchaseList.Tax09Perc__IM_Tax09Perc = read["IM_Tax09Perc"].ToString();
                    ObjPurchaseList.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(read["IM_Tax09Amt"].ToString());
                    ObjPurchaseList.tax10Desc__IM_Tax10Desc = read["IM_Tax10Desc"].ToString();
                    ObjPurchaseList.Tax10Perc__IM_Tax10Perc = read["IM_Tax10Perc"].ToString();
                    ObjPurchaseList.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(read["IM_Tax10Amt"].ToString());
                    ObjPurchaseList.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(read["IM_TotalAmt05"].ToString());
                    ObjPurchaseList.Charges11Desc__IM_Charges11Desc = read["IM_Charges11Desc"].ToString();
                    ObjPurchaseList.Charges11Perc__IM_Charges11Perc = read["IM_Charges11Perc"].ToString();
                    ObjPurchaseList.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(read["IM_Charges11Amt"].ToString());
                    ObjPurchaseList.Charges12Desc__IM_Charges12Desc = read["IM_Charges12Desc"].ToString();
                    ObjPurchaseList.Charges12Perc__IM_Charges12Perc = read["IM_Charges12Perc"].ToString();
                    ObjPurchaseList.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(read["IM_Charges12Amt"].ToString());
                    ObjPurchaseList.Charges13Desc__IM_Charges13Desc = read["IM_Charges13Desc"].ToString();
                    ObjPurchaseList.Charges13Perc__IM_Charges13Perc = read["IM_Charges13Perc"].ToString();
                    ObjPurchaseList.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(read["IM_Charges13Amt"].ToString());
                    ObjPurchaseList.Charges14Desc__IM_Charges14Desc = read["IM_Charges14Desc"].ToString();
                    ObjPurchaseList.Charges14Perc__IM_Charges14Perc = read["IM_Charges14Perc"].ToString();
                    ObjPurchaseList.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(read["IM_Charges14Amt"].ToString());
                    ObjPurchaseList.Charges15Desc__IM_Charges15Desc = read["IM_Charges15Desc"].ToString();
                    ObjPurchaseList.Charges15Perc__IM_Charges15Perc = read["IM_Charges15Perc"].ToString();
                    ObjPurchaseList.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(read["IM_Charges15Amt"].ToString());
                    ObjPurchaseList.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(read["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are copied as stored. Nothing in this method
                    // recomputes them from the charges and taxes above.
                    ObjPurchaseList.RoundOff__IM_RndOff = Convert.ToDouble(read["IM_RndOff"].ToString());
                    ObjPurchaseList.BillAmt__IM_BillAmt = Convert.ToDouble(read["IM_BillAmt"].ToString());
                    ObjPurchaseList.AddInStock__IM_AddInStock = read["IM_AddInStock"].ToString();
                    ObjPurchaseList.VoucherId__IM_VoucherId = Convert.ToInt64(read["IM_VoucherId"].ToString());
                    ObjPurchaseList.PymtDays__IM_PymtDays = Convert.ToInt32(read["IM_PymtDays"].ToString());
                    ObjPurchaseList.PaymentRemarks__IM_PaymentRemarks = read["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as a single string in ChallanId__IM_ChallanIds. It is
                    // not split into separate ids here.
                    ObjPurchaseList.ChallanId__IM_ChallanIds = read["IM_ChallanIds"].ToString();
                    ObjPurchaseList.Paid__IM_Paid = read["IM_Paid"].ToString();
                    ObjPurchaseList.Cleared__IM_Cleared = read["IM_Cleared"].ToString();

                    PurchaseLists.Add(ObjPurchaseList);

                }
                // The reader is closed only after every row has been mapped. The list keeps the
                // order in which the query returned the rows.
                read.Close();
                return PurchaseLists;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null, not an empty list, is how callers learn that the query or a row
                // conversion failed.
                return null;
            }

        }

        #endregion

        /// <summary>
        /// Deletes every rpt_invoice row whose IM_MacId equals oGlobal.MacId, the machine id held
        /// in the global object. Rows for other machine ids are left alone. It returns 1 once the
        /// statement runs, however many rows were removed, and 0 if the delete throws.
        /// </summary>
        public int Delete_rpt_invoice(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int MacId = oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + MacId + "", cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region " PRINT INVOICE "

        /// <summary>
        /// Builds one rpt_invoice from ObjPuchase and saves it through ObjAmiDL.Save. OriginalDup
        /// is stored as text, and the WithAddress character is stored in Visible__IM_Visible. The
        /// method returns 1 on success and 0 if any step throws.
        /// </summary>
        public int Print_PurchaseList(Purchase ObjPuchase, string OriginalDup, char WithAddress, string SectionType)
        {
            try
            {
                // ObjData is declared as AmiData and later receives the rpt_invoice. This compiles
                // only because rpt_invoice can be assigned to AmiData, and it is what lets
                // ObjAmiDL.Save accept it.
                AmiData ObjData = new AmiData();
                rpt_invoice PPR = new rpt_invoice();

                // SectionType is dereferenced here, so a null value goes to the catch block and
                // the method returns 0.
                if (SectionType.ToString() == "PurchaseList")
                {
                }

                PPR = new rpt_invoice();
                // Print_MasterData receives both objects by ref, so it can fill PPR and may
                // replace either reference. The original/duplicate text and visibility flag are
                // set after it returns, so whatever it writes to those two fields is overwritten.
                Print_MasterData(ref PPR, ref ObjPuchase);
                PPR.OriinalDuplicate__IM_OriginalDup = OriginalDup.ToString();
                PPR.Visible__IM_Visible = WithAddress;
               
                PPR.SaveFlag = "New";
                ObjData = PPR;

                // The record is passed to Save with SaveFlag "New", and Save's result is converted
                // to Int64. A result that is not numeric throws there, and the method then returns
                // 0 even if the save itself completed.
                Int64 Id = Convert.ToInt64(ObjAmiDL.Save(ObjData));

                return 1;
            }
            catch (Exception Ex)
            {
                // Logging follows the same pattern as the other methods in this file. The message
                // box and log entry both name PurchaseDL and Print_PurchaseList.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }
}
