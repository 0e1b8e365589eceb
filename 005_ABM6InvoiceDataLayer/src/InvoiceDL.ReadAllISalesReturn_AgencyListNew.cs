/*
 * Runs one MySQL query that lists invoices matching an InvoiceFilter and turns each result row
 * into a Defination.Invoice. The query joins each invoice to the names of its linked accounts, to
 * the supplier's city, to per-invoice quantity and bale totals, and to its summed receipts of type
 * 'IS'. One WHERE clause is appended for each filter field that is set. Numeric ids and amounts
 * are written straight into the text, while text values go in as MySqlParameters. After reading,
 * received and pending amounts are worked out per row. Any exception closes the reader, shows and
 * logs the message and returns null; otherwise the list is returned, empty when no rows match.
 */
using System;
using System.Reflection;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Account.DataLayer;
using ABM6_Voucher.Defination;
using LorraTor;
using ABM6_Item;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
		
		/// <summary>
        /// Read all list of Invoice 
        /// </summary>
        /// <returns></returns>
        public List<Defination.Invoice> ReadAllISalesReturn_AgencyListNew(Weldano.InvoiceFilter ObjInvoiceFilter, string DateType, string RFlag)
        {
            // Declared outside the try so that the catch block can still reach the reader and
            // close it.
            MySqlDataReader reader = null;
            try
            {
                // The connection is stored in the class field cn, which other members of the
                // partial class share, and the reader below runs on it.
                cn = objCmp.ConnectForReader(0);
                // Gets one entry per result row in query order; with no matching rows it comes
                // back empty rather than null.
                List<Defination.Invoice> gList = new List<Defination.Invoice>();
                // Each parameter is added in the same branch that adds its @name to the SQL, so
                // the text and the collection always stay matched.
                List<MySqlParameter> prms = new List<MySqlParameter>();

                // Only the date part is kept, so any time of day in the filter is dropped and the
                // bounds become whole days written as quoted literals.
                string fdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string tdt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select returns every column of the derived invoice table plus the
                // receipt columns joined on later.
                string SQLCmd = " select * from ";
                // Account names are aliased per role so that six separate joins to account_master
                // each give a distinct column name for the reader.
                SQLCmd += "(select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City ,F.AM_AccName Cust2Name ";
                SQLCmd += " from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,account_master F,";
                // tb sums pieces and IT_Desc1 per IT_Id, and because it joins on M.IM_Id =
                // tb.ItemId, an invoice with no invoice_transaction rows drops out entirely.
                SQLCmd += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales from invoice_transaction T group by T.IT_Id) tb ";
                // Every join here is an inner join. An invoice is listed only when each of its six
                // account ids exists in account_master and its supplier has an account_detail row.
                // Several account_detail rows for one supplier repeat the invoice once per row.
                SQLCmd += " where M.IM_SuppId = AD.AD_AccId and M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  and  M.IM_Cust2Id=F.AM_AccId";

                // The year clause is added only when the whole filter range lies inside the
                // company's range. A range that starts before Company.FromDate or ends after
                // Company.ToDate searches every year.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    SQLCmd = SQLCmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }


                // DateType is matched case-sensitively against three exact strings. At most one
                // clause is added, and any other value, such as an empty string, adds no date
                // filter at all.
                if (DateType.ToString() == "InvoiceDate")
                {
                    // date() strips the time from IM_Date, so an invoice timed late on the To day
                    // still falls inside the inclusive BETWEEN.
                    SQLCmd = SQLCmd + " and date(M.IM_Date) BETWEEN ('" + fdt + "') and ('" + tdt + "')";
                }
                if (DateType.ToString() == "EntryDate")
                {
                    // Unlike the invoice date, the entry date column is compared as stored against
                    // the midnight literals.
                    SQLCmd = SQLCmd + " and M.IM_EntryDate BETWEEN ('" + fdt + "') and ('" + tdt + "')";
                }

                if (DateType.ToString() == "DeliverDate")
                {
                    SQLCmd = SQLCmd + " and M.IM_DeliverDate BETWEEN ('" + fdt + "') and ('" + tdt + "')";
                }

                // For this and the other id filters, zero means no filter. Any other value is
                // written into the text as a number and must match exactly.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }

                // The text "--All--" means no station filter. Any other value must equal
                // IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    SQLCmd = SQLCmd + " and M.IM_Remarks2=@StationType";
                    prms.Add(new MySqlParameter("@StationType", ObjInvoiceFilter.StationType.ToString()));
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                if (ObjInvoiceFilter.UserId != 0)
                {
                    SQLCmd = SQLCmd + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                // A null InvoiceNo passes this check, and the ?? below then sends it as an empty
                // string.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    SQLCmd = SQLCmd + " and M.IM_InvoiceNo=@InvoiceNo";
                    prms.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? ""));
                }
                // The Suffix value is compared against the IM_Prefix column, not IM_Suffix.
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    SQLCmd = SQLCmd + " and M.IM_Prefix  =@Suffix";
                    prms.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                // The literal text "null" selects invoices whose LR number is a single space. Any
                // other value is a prefix match, so "LR12" becomes "LR12%" and matches "LR12" and
                // "LR123".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo.ToString() == "null")
                    {
                        SQLCmd = SQLCmd + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        SQLCmd = SQLCmd + " and M.IM_LRNo Like @LRNo";
                        prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));


                    }
                }

                // The literal text "null" selects a transport of a single space. Otherwise the
                // transport name must match in full.
                if (ObjInvoiceFilter.TransportName != "")
                {
                    if (ObjInvoiceFilter.TransportName.ToString() == "null")
                    {
                        SQLCmd = SQLCmd + " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        SQLCmd = SQLCmd + " and M.IM_Transport = @TransportName";
                        prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));

                    }
                }
                // City is the only one of these three text filters that is checked for null, and
                // it filters on the supplier's account_detail row joined above.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        SQLCmd = SQLCmd + " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        SQLCmd = SQLCmd + " and AD.AD_City  = @City";
                        prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));

                    }
                }
                // -1 leaves this side of the range open. Both bounds are inclusive, so AmountFrom
                // 500 with AmountTo 1000 keeps bills of 500 through 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQLCmd = SQLCmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQLCmd = SQLCmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }


                // CustRefNo is skipped when null or empty; otherwise it must equal IM_CustRefNo
                // exactly.
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    SQLCmd = SQLCmd + " and M.IM_CustRefNo=@CustRefNo";
                    prms.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }

                // The invoice query is closed here as derived table A so that the receipt totals
                // can be left-joined onto it. The sort is also applied to the outer query.
                SQLCmd += " Order By M.IM_EntryDate, M.IM_InvNo ) A left join";
                // Receipts are the reference rows of type 'IS', summed per invoice id. The left
                // join keeps invoices with no receipts, and for those RcvdAmount, R_Date and
                // R_Clear come back empty. R_Date and R_Clear are taken as the greatest value in
                // the group, so R_Date is the latest receipt date.
                SQLCmd += " (Select sum(R_Amt) RcvdAmount,max(R_Clear) R_Clear,max(R_Date) R_Date,R_REfId from reference where  R_RefType = 'IS' group by R_RefId) B On B.R_RefId = A.IM_Id Order By A.IM_EntryDate, A.IM_InvNo ";

                // The command is built only after the SQL text is final, and every @name in that
                // text occurs once, with a matching parameter in prms.
                MySqlCommand cmd = new MySqlCommand(SQLCmd, cn);
                cmd.Parameters.AddRange(prms.ToArray());
               
                
          
                // Rows arrive sorted by entry date and then invoice number, which is the order the
                // list keeps.
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {

                    // Properties not assigned for this row keep whatever default
                    // Defination.Invoice gives them.
                    Defination.Invoice Gd = new Defination.Invoice();

                    // Each numeric column is read through ToString. A SQL NULL becomes "", the
                    // conversion throws FormatException, and the whole call ends in the catch
                    // returning null.
                    Gd.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    Gd.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    Gd.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    Gd.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    Gd.Type__IM_Type = reader["IM_Type"].ToString();
                    Gd.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    Gd.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    Gd.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // A SQL NULL comes back as DBNull, not C# null, so the empty-string test does
                    // the real check and leaves the date at its default.
                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
                    {
                        Gd.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    Gd.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();

                    if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
                    {
                        Gd.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }

                    Gd.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    Gd.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                    {
                        Gd.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    Gd.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                    {
                        Gd.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    Gd.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    Gd.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    Gd.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    // This value is replaced further down by the summed Bales from the transaction
                    // totals.
                    Gd.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    Gd.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    Gd.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    Gd.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());

                    Gd.Customer2Id__IM_Cust2Id = int.Parse(reader["IM_Cust2Id"].ToString());
                    Gd.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    if (reader["IM_DeliverDate"] != null && reader["IM_DeliverDate"].ToString() != "")
                    {
                        Gd.DeliverDate__IM_DeliverDate = Convert.ToDateTime(reader["IM_DeliverDate"].ToString());
                    }
                    Gd.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    Gd.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    Gd.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    Gd.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    Gd.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());



                    // These names come from the role-specific account_master aliases in the inner
                    // select.
                    Gd.PartyNameCustomer = reader["PartyNameCustomer"].ToString();
                    Gd.CustName = reader["CustomerName"].ToString();

                    Gd.PartyNameSupplier = reader["PartyNameSupplier"].ToString();
                    Gd.SuppName = reader["SupplierName"].ToString();
                    Gd.AgentName = reader["AgentName"].ToString();
                    Gd.Customer2Name = reader["Cust2Name"].ToString();
                    // City is the supplier's city from account_detail, not the customer's.
                    Gd.City = reader["City"].ToString();

                    Gd.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());


                    Gd.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    Gd.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    Gd.From__IM_From = reader["IM_From"].ToString();
                    Gd.To__IM_To = reader["IM_To"].ToString();
                    Gd.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    Gd.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    Gd.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    Gd.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    Gd.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    Gd.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    Gd.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    Gd.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    Gd.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    Gd.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    Gd.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    Gd.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    Gd.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());

                    Gd.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    Gd.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    Gd.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());

                    Gd.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    Gd.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    Gd.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());

                    Gd.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    Gd.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    Gd.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());

                    Gd.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    Gd.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    Gd.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());

                    Gd.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    Gd.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    Gd.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    Gd.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());

                    Gd.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    Gd.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    Gd.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());

                    Gd.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    Gd.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    Gd.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());


                    Gd.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    Gd.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    Gd.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());

                    Gd.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    Gd.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    Gd.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());

                    Gd.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    Gd.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    Gd.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    Gd.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());

                    Gd.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    Gd.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    Gd.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());

                    Gd.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    Gd.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    Gd.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());

                    Gd.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    Gd.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    Gd.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());

                    Gd.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    Gd.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    Gd.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());

                    Gd.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    Gd.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    Gd.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    Gd.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());

                    Gd.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    Gd.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    Gd.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());

                    Gd.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    Gd.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    Gd.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());

                    Gd.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    Gd.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    Gd.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());

                    Gd.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    Gd.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    Gd.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());

                    Gd.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    Gd.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    Gd.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    Gd.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());

                    Gd.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    Gd.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    Gd.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());

                    Gd.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    Gd.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    Gd.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());

                    Gd.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    Gd.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    Gd.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());

                    Gd.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    Gd.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    Gd.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());

                    Gd.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    Gd.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    Gd.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    Gd.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());


                    // TotalQty is the sum of IT_PCs over the invoice's transaction rows, taken
                    // from tb.
                    Gd.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    Gd.TotalQuntityBill = Convert.ToDouble(reader["TotalQty"].ToString());
                    Gd.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());

                    double totalchange = 0;
                    Gd.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());

                    Gd.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                    Gd.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                    Gd.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                    Gd.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                    Gd.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                    Gd.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());

                    Gd.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                    Gd.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                    totalchange = totalchange + Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                    Gd.NetAmt__IM_NetAmt = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    // When the left join finds no receipts, RcvdAmount is empty, and 0 is stored
                    // so that the pending amount below falls back to the bill amount.
                    if (reader["RcvdAmount"] != null && reader["RcvdAmount"].ToString() != "")
                    {
                        Gd.ReceivedAmount = Convert.ToDouble(reader["RcvdAmount"].ToString());
                    }
                    else
                    {

                        Gd.ReceivedAmount = 0;
                    }
                    // With no receipt the received date stays at its default, and when several
                    // receipts exist it is the latest one.
                    if (reader["R_Date"] != null && reader["R_Date"].ToString() != "")
                    {
                        Gd.RcvdDate__IM_RcvdDate = Convert.ToDateTime(reader["R_Date"].ToString());
                    }
                    // R_Clear is the greatest value in the receipt group; with no receipts the
                    // property is left unassigned.
                    if (reader["R_Clear"] != null && reader["R_Clear"].ToString() != "")
                    {
                        Gd.ReceivedClear = reader["R_Clear"].ToString();
                    }
                    // The pending amount is the bill amount less what was received. With no receipt
                    // it is the bill amount. For example, a bill of 1000 with
                    // 400 received gives a pending amount of 600.
                    if (Gd.ReceivedAmount != 0)
                    {
                        // A receipt total above the bill amount gives a negative pending amount,
                        // for example 1000 billed and 1200 received gives -200.
                        Gd.PendingAmount = Gd.BillAmt__IM_BillAmt - Gd.ReceivedAmount;
                    }
                    else
                    {
                        Gd.PendingAmount = Gd.BillAmt__IM_BillAmt;
                    }

                    Gd.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // The voucher id is read as 64-bit, like the invoice id, and a NULL here also
                    // ends in the catch.
                    Gd.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    Gd.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    Gd.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // The challan id list is assigned only when the column holds text; otherwise
                    // the property keeps its default.
                    if (reader["IM_ChallanIds"] != null && reader["IM_ChallanIds"].ToString() != "")
                    {
                        Gd.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }


                    Gd.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    Gd.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();

                    // Bales is the summed IT_Desc1 from tb. int.Parse accepts only whole-number
                    // text, so a sum printed with a decimal part throws and the call returns null.
                    Gd.NoOFBale__IM_NoOfBale = int.Parse(reader["Bales"].ToString());


                    Gd.CommPer__IM_CommPer = Convert.ToDouble(reader["IM_CommPer"].ToString());
                    Gd.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());


                    // A row is added only after every conversion above has succeeded, so no partly
                    // filled invoice reaches the list.
                    gList.Add(Gd);

                }
                // The reader is closed here on success. If an exception skips this line, the
                // catch closes it.
                reader.Close();

                // A non-null list here means the query and every row conversion succeeded.
                return gList;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the failure came before ExecuteReader, and it
                // may already be closed if the failure came after reader.Close().
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // The message holds the runtime class name, this method's name, the exception
                // message and its source, so the log entry alone identifies where the failure
                // happened.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks the calling thread until the user dismisses the box, and
                // only then is the log written.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks a failure, as distinct from the empty list returned when nothing
                // matches, so callers must check for it before use.
                return null;

            }
        }




    }
    
}
