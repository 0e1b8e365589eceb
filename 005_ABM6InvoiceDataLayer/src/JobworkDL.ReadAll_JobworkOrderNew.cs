/*
 * Reads jobwork master records that match an invoice filter from MySQL and turns each one into a
 * Jobwork object. ReadAll_JobworkOrderNew builds a single SQL statement that joins the master row
 * to its worker, supplier and sales accounts, the worker's account detail, an item and its
 * transaction rows. It then appends one condition for each filter field that is set, using bound
 * parameters for some values and writing others straight into the text. Rows are grouped per
 * master, so the piece totals are sums over that master's transaction rows. The reader is walked
 * once and every column is copied into a new object. Any exception closes the reader, is shown and
 * logged, and makes the method return null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

using Weldano;

using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the matching jobworks ordered by date and then by invoice numbers. An empty list
        /// means nothing matched, and null means an exception occurred, so callers must check for
        /// null before using the result.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkOrderNew(InvoiceFilter ObjInvoiceFilter)
        {
            List<Jobwork> lstTemp = new List<Jobwork>();
            // Declared outside the try and set to null so that the catch block can tell whether a
            // reader was ever opened before it tries to close it.
            MySqlDataReader dt = null;
            try
            {
                // The connection comes from objCmp and is stored in the class field cn, so it is
                // state shared with the rest of the partial class and is not opened or closed
                // locally here.
                cn = objCmp.ConnectForReader();
                lstTemp = new List<Jobwork>();

                String mSql = "";
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                // TotalQty sums IT_RcvdPcs and TotalPcs sums IT_Pcs across one master's
                // transaction rows. WorkerName comes from the customer account (alias A), SuppName
                // from the supplier account (alias B), SalesAcc from the sales account (alias D),
                // and DuptaQuality is the item name joined on IM_SpartyId.
                mSql = "  select M.*, sum(IT_RcvdPcs) TotalQty,sum(IT_Pcs) TotalPcs, IT_Id,A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,  I.IM_ItemName DuptaQuality";
                mSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D, items I,jobwork_transaction TB";
                // All of these are inner joins. A master drops out of the result if it has no
                // transaction rows, or if its customer, supplier, customer detail, sales account
                // or item row is missing.
                mSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId ";
                mSql += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";
                // Only the two exact values "Worker" and "Supplier" narrow the result. With any
                // other account type, or when CustId is 0, no party condition is added. The same
                // CustId is matched against the customer column or the supplier column depending
                // on the type.
                if (ObjInvoiceFilter.FilterAccType!=null)
                {
                        if (ObjInvoiceFilter.FilterAccType.ToString()=="Worker")
                        {
                            if(ObjInvoiceFilter.CustId!=0)
                            {
                                mSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;      
                            }
                        }
                        else if (ObjInvoiceFilter.FilterAccType.ToString()=="Supplier")
                        {
                            if(ObjInvoiceFilter.CustId!=0)
                            {
                                mSql += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;      
                            }
                        }
                }
                
                // The condition is added whenever InvoiceNo is non-empty, but the range bounds are
                // taken from strStartNum and strEndNum rather than from InvoiceNo itself. BETWEEN
                // includes both ends and compares the values as IM_InvoiceNo's column type
                // compares them.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    mSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                
                // The literal text "null" acts as a marker: it selects masters whose IM_OtherRef
                // is a single space. Any other non-empty text is a prefix match, so "AB" becomes
                // the pattern "AB%" and matches "AB12" but not "XAB".
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
               {
                    if (ObjInvoiceFilter.OtherRefNo != "null")
                    {
                        mSql += " and M.IM_OtherRef like @OtherRef";
                        lstParams.Add(new MySqlParameter("@OtherRef", ObjInvoiceFilter.OtherRefNo + "%"));
                    }else
                    {
                        mSql += " and M.IM_OtherRef  = ' ' ";
                    }
                   
                }
                // Prefix and suffix are exact, bound matches. A null or empty value leaves that
                // part of the invoice number unconstrained.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    mSql += " and M.IM_Prefix = @Prefix";
                    lstParams.Add(new MySqlParameter("@Prefix", ObjInvoiceFilter.InvType));
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    mSql += " and M.IM_Suffix = @Suffix";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }
                // A value of -1 means that bound is unused. Each bound is inclusive, so AmountFrom
                // 100 with AmountTo 500 keeps bill amounts from 100 to 500. A 0 is a real bound
                // here, unlike SalesId, UserId and DupattaItem below, where 0 or less switches the
                // filter off.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    mSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    mSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    mSql += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    mSql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // Filters on the same column that is joined to the item table, so it keeps only
                // jobworks for that one item.
                if (ObjInvoiceFilter.DupattaItem > 0)
                {
                    mSql += " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }

                // The year condition is added only when the whole requested range lies inside the
                // company's FromDate–ToDate period. If the range starts before or ends after that
                // period, masters from every IM_Year are eligible and only the date range below
                // applies.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    mSql += " And M.IM_Year = @CurrentYear ";
                    lstParams.Add(new MySqlParameter("@CurrentYear", objCmp.CurrentYear));
                }

                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    mSql += " And M.IM_Year = @CurrentYear2 ";
                    lstParams.Add(new MySqlParameter("@CurrentYear2", objCmp.CurrentYear));
                }

                 // The dates are formatted as yyyy-MM-dd, which MySQL reads as DATE literals, and
                 // written into the text in quotes.
                 String fdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                 String tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                 // date() removes any time part from IM_Date, and BETWEEN includes both days. A
                 // row stamped late in the evening of ToDate is therefore still included, and a
                 // FromDate equal to ToDate selects that single day.
                 mSql += "  and  date(M.IM_Date) BETWEEN  ('" + fdate + "') and ('" + tDate + "') ";

                 // TB.IT_Id equals M.IM_Id through the join, so grouping on it yields one row per
                 // master with its transaction sums. The M.* columns come from that master's own
                 // row.
                 mSql += " group by TB.IT_Id Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo";
              
                MySqlCommand dCmd = new MySqlCommand(mSql, cn);
                // Only the filters that were actually used added parameters, so the list matches
                // the placeholders in mSql. If it is empty, the command simply runs without
                // parameters.
                dCmd.Parameters.AddRange(lstParams.ToArray());
                dt = dCmd.ExecuteReader();

                // Each numeric column is converted through its string form. A NULL or non-numeric
                // value gives a FormatException, which ends the whole read at the catch, so one
                // bad row makes the method return null rather than a partial list.
                while (dt.Read())
                {
                    Jobwork dTemp = new Jobwork();

                    // IM_Id, IM_VoucherId and IM_RefId are read as 64-bit values. The other
                    // whole-number ids and counts are read as 32-bit, so a value beyond the int
                    // range throws an OverflowException.
                    dTemp.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    dTemp.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    dTemp.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    dTemp.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    dTemp.Type__IM_Type = dt["IM_Type"].ToString();
                    dTemp.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    dTemp.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    dTemp.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    
                    // A NULL column converts to an empty string, so the second test skips it and
                    // the date property keeps the default set by Jobwork. The same guard protects
                    // the entry, challan and LR dates. Dates that are non-empty but unparseable
                    // still throw.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        dTemp.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    dTemp.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        dTemp.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    dTemp.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    dTemp.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        dTemp.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    dTemp.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        dTemp.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    dTemp.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    dTemp.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();

                    dTemp.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls around it for these columns: an
                    // empty or non-numeric value throws, and the exception goes to the catch.
                    dTemp.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    dTemp.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    dTemp.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    dTemp.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    dTemp.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName takes the joined worker account name, while CustomerAdd above takes
                    // the address text stored on the master itself.
                    dTemp.CustName = dt["WorkerName"].ToString();
                    dTemp.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    dTemp.SalesAccName = dt["SalesAcc"].ToString();
                    dTemp.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    dTemp.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    dTemp.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    dTemp.SuppName = dt["SuppName"].ToString();
                    dTemp.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    dTemp.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    dTemp.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    dTemp.From__IM_From = dt["IM_From"].ToString();
                    dTemp.To__IM_To = dt["IM_To"].ToString();
                    dTemp.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    dTemp.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    dTemp.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    dTemp.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    dTemp.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    dTemp.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    dTemp.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    dTemp.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    dTemp.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    dTemp.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    dTemp.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    dTemp.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // The amount columns go into doubles, and the matching Perc and Desc columns
                    // stay as strings. A NULL amount throws, so rows that leave charge or tax
                    // slots unused are expected to hold 0 there rather than NULL.
                    dTemp.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    dTemp.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    dTemp.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    dTemp.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    dTemp.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    dTemp.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    dTemp.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    dTemp.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    dTemp.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    dTemp.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    dTemp.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    dTemp.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    dTemp.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    dTemp.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    dTemp.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    dTemp.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    dTemp.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    dTemp.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    dTemp.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    dTemp.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    dTemp.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    dTemp.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    dTemp.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    dTemp.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    dTemp.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    dTemp.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    dTemp.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    dTemp.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    dTemp.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    dTemp.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    dTemp.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    dTemp.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    dTemp.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    dTemp.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    dTemp.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    dTemp.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    dTemp.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    dTemp.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    dTemp.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    dTemp.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    dTemp.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    dTemp.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    dTemp.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    dTemp.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    dTemp.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    dTemp.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    dTemp.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    dTemp.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    dTemp.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    dTemp.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    dTemp.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    dTemp.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    dTemp.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    dTemp.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    dTemp.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    dTemp.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    dTemp.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    dTemp.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    dTemp.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    dTemp.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    dTemp.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    dTemp.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    dTemp.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    dTemp.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    dTemp.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    dTemp.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    dTemp.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    dTemp.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    dTemp.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    dTemp.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    dTemp.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    dTemp.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    dTemp.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    dTemp.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    dTemp.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    dTemp.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    dTemp.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    dTemp.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    dTemp.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    dTemp.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    dTemp.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are copied as stored. Nothing here recomputes BillAmt
                    // from the totals, charges or taxes read above.
                    dTemp.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    dTemp.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    dTemp.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    dTemp.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    
                    dTemp.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    dTemp.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as raw text, and no parsing into separate ids happens
                    // here.
                    dTemp.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    dTemp.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    dTemp.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    dTemp.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    // InvQty receives the sum of IT_Pcs and TotalQty receives the sum of
                    // IT_RcvdPcs. For example, a master with transaction rows of 10 and 5 pieces,
                    // of which 8 and 5 were received, gives InvQty 15 and TotalQty 13.
                    dTemp.InvQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                    dTemp.TotalQty = Convert.ToDouble(dt["TotalQty"].ToString());

                    // Supp2Name is set only when the joined item name is non-empty. Otherwise it
                    // keeps whatever default Jobwork gives it.
                    if (dt["DuptaQuality"] != null && dt["DuptaQuality"].ToString() != "")
                    {
                        dTemp.Supp2Name = dt["DuptaQuality"].ToString();

                    }
                    
                    lstTemp.Add(dTemp);
                }
                // The reader is closed here on the success path. If an exception is thrown while
                // reading, the catch closes it.
                dt.Close();
                return lstTemp;
            }
            catch (Exception Ex)
            {
                // The reader is closed only if it was opened and is still open. An exception
                // thrown before ExecuteReader, for example while connecting, leaves dt null, and
                // this test avoids a second exception inside the catch.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message names the runtime class and this method, followed by the exception
                // message and source, so a log line can be traced back to the query that failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
	            // A modal message box blocks the calling thread until the user dismisses it. The
	            // log entry is written only after that, and null is returned last.
	            MessageBox.Show(LogMessage);
	            oGlobal.objLog.WriteExceptionLog(LogMessage);
	            return null;
            }
        }

        
    }
}
