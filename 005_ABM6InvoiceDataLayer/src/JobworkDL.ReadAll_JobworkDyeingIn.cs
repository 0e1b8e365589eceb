/*
 * Reads jobwork master records for a date range and a set of filters, joins them to account names
 * and per-record quantity totals, and returns them as a list of Jobwork objects.
 * ReadAll_JobworkDyeingIn builds one MySQL query in stages. An inner select joins jobwork_master
 * to account tables and to an aggregate of jobwork_transaction grouped by IT_Id, and optional
 * WHERE clauses come from the InvoiceFilter. An outer left join then adds a second aggregate
 * grouped by IT_ChallanId. The reader is walked row by row and each column is copied by name into
 * a new Jobwork. The method uses the partial class's cn, objCmp, Company, LogMessage and oGlobal
 * members, and any exception is shown, logged and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using MySql.Data.MySqlClient;

using LorraTor;

using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


        

        #region Readers

        

        /// <summary>
        /// Returns one Jobwork per row of the query, in IM_Date, IM_InvNo, IM_InvoiceNo order. An
        /// empty list means nothing matched, while null means an exception was caught, so callers
        /// must tell the two apart. FromDate and ToDate are always applied, and the other filter
        /// members only add a clause when they hold a non-default value.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkDyeingIn(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close it if the failure happens
            // after ExecuteReader.
            MySqlDataReader myReader = null;
            try
            {

                // Stores the connection in the shared cn field rather than a local one. This
                // method closes the reader but never the connection.
                cn = objCmp.ConnectForReader(0);

                List<Jobwork> lstInv = new List<Jobwork>();

                // Only the string filters (invoice range, challan, prefix, suffix, sales accounts)
                // go through this list. The numeric and date filters are written straight into the
                // SQL text further down.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                string strQry = "";

                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strQry = " select A.* ,B.RcvdPcsPacking  from ( ";
                // The aliases WorkerName, SuppName, City and SalesAcc are the names read back in
                // the loop. Renaming any of them here means renaming the matching myReader index
                // too. City is selected but is not read into the Jobwork below.
                strQry += "  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // The comma joins act as inner joins. A master whose customer, supplier, sales
                // account or customer detail row is missing is dropped. A customer with several
                // account_detail rows returns the same master once per detail row.
                strQry += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , ";
                strQry += "   (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, Sum(IT_PTS) TotalFaint, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                // IM_CustId is matched to account A, whose name becomes WorkerName, and IM_SuppId
                // to account B, whose name becomes SuppName.
                strQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";


                // C supplies the customer's city from account_detail, and D resolves the sales
                // account name from IM_SalesAccId.
                strQry += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";




                //Filter
                if (ObjInvoiceFilter.CustId != 0)
                {
                    // Any non-zero CustId filters, including a negative one. Zero means all
                    // customers.
                    strQry += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                // Only a positive Id narrows the result to that single master.
                if (ObjInvoiceFilter.Id > 0)
                {
                    strQry += " and M.IM_Id = " + ObjInvoiceFilter.Id + "";
                }


                // The test is on InvoiceNo, but the bounds sent are strStartNum and strEndNum. The
                // BETWEEN is inclusive at both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    // A null strStartNum or strEndNum is bound as an empty string instead of a
                    // NULL parameter.
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }


                // ChallanNo is compared as text through a parameter. An empty value adds no
                // clause.
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    strQry += " and M.IM_ChallanNo = @ChallanNo";
                    lstParams.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString()));
                }


                // The null check comes first so that ToString is never called on a null InvType.
                // The same pattern is used for Suffix just below.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strQry += " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strQry += " and M.IM_Suffix = @Suffix";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                // -1 is the "no lower bound" marker. Any other value, including 0, adds IM_BillAmt
                // >= that value, so a filter of 0 to -1 keeps every bill amount that is not
                // negative.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strQry += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                // -1 likewise means no upper bound. Together with AmountFrom this gives an
                // inclusive range on IM_BillAmt.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strQry += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // SalesAccIds is a comma-separated list of ids. Each id becomes its own parameter
                // so the list can be placed in an IN clause.
                if (ObjInvoiceFilter.SalesAccIds != null)
                {
                    if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                    {
                        List<string> lstSalesAccParamNames = new List<string>();
                        // RemoveEmptyEntries only drops entries that are truly empty, such as from
                        // ",,". An entry of spaces survives the split and is caught by the Trim
                        // check below.
                        string[] arrSalesAccIds = ObjInvoiceFilter.SalesAccIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrSalesAccIds.Length; i++)
                        {
                            // Example trace: "5, ,7" splits into "5", " ", "7". The middle entry
                            // trims to "" and is skipped, leaving @SalesAccId0 and @SalesAccId2.
                            // The names keep the loop index, so gaps are expected and harmless.
                            string strSalesAccId = arrSalesAccIds[i].Trim();
                            if (strSalesAccId == "")
                            {
                                continue;
                            }
                            string strParamName = "@SalesAccId" + i;
                            lstSalesAccParamNames.Add(strParamName);
                            lstParams.Add(new MySqlParameter(strParamName, strSalesAccId));
                        }

                        // When every entry was blank, no IN clause is added, so the sales account
                        // filter has no effect rather than matching nothing.
                        if (lstSalesAccParamNames.Count > 0)
                        {
                            strQry += " and M.IM_SalesAccId in (" + string.Join(",", lstSalesAccParamNames) + ")";
                        }
                    }
                }

                // Only a positive UserId restricts the result to records entered by that user.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strQry += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }

                // The IM_Year restriction is added only when the whole requested range lies inside
                // the company's FromDate..ToDate period. A range that runs past either end of the
                // period skips the year filter, so matching records in other years can be
                // returned.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    strQry += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";//Year based filter
                }

                // date() drops the time part of IM_Date, so a record at any time on ToDate is
                // still included. This date range is always applied, whatever other filters are
                // set.
                strQry += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')  ";


                strQry += " ) A Left join (select Sum(IT_Pcs) RcvdPcsPacking,IT_ChallanId from jobwork_transaction group by IT_ChallanId)   B on B.IT_ChallanId = A.IM_Id ";


                // The secondary keys IM_InvNo and IM_InvoiceNo give a fixed order among records
                // that share a date.
                strQry += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";


                MySqlCommand mySqlCommand = new MySqlCommand(strQry, cn);
                // The parameter names added above must match the placeholders in strQry exactly.
                // An unmatched placeholder fails when the command executes.
                mySqlCommand.Parameters.AddRange(lstParams.ToArray());

                myReader = mySqlCommand.ExecuteReader();

                // Each Read advances to the next result row. The loop ends when the rows run out,
                // leaving lstInv empty if the query matched nothing.
                while (myReader.Read())
                {
                    Jobwork objInv = new Jobwork();

                     // The numeric columns are turned into strings and then converted. A NULL
                     // comes back as DBNull, whose ToString is empty, so Convert throws a
                     // FormatException. One NULL in any unguarded numeric column sends the whole
                     // call to the catch and makes it return null.
                     objInv.Id__IM_Id = Convert.ToInt64(myReader["IM_Id"].ToString());
                                objInv.MacId__IM_MacId = Convert.ToInt32(myReader["IM_MacId"].ToString());
                                objInv.RecordId__IM_RecId = Convert.ToInt32(myReader["IM_RecId"].ToString());
                                objInv.UserId__IM_UserId = Convert.ToInt32(myReader["IM_UserId"].ToString());
                                objInv.Type__IM_Type = myReader["IM_Type"].ToString();
                                objInv.Prefix__IM_Prefix = myReader["IM_Prefix"].ToString();
                                objInv.Suffix__IM_Suffix = myReader["IM_Suffix"].ToString();
                                objInv.InvNo__IM_InvNo = Convert.ToInt32(myReader["IM_InvNo"].ToString());
                                // The date columns are guarded. A NULL gives an empty string, the
                                // assignment is skipped, and the property keeps its default value.
                                if (myReader["IM_Date"] != null && myReader["IM_Date"].ToString() != "")
                                {
                                    objInv.Date__IM_Date = Convert.ToDateTime(myReader["IM_Date"].ToString());
                                }
                                // Text columns need no guard, because NULL simply becomes an empty
                                // string.
                                objInv.InvoiceNumber__IM_InvoiceNo = myReader["IM_InvoiceNo"].ToString();

                                if (myReader["IM_EntryDate"] != null && myReader["IM_EntryDate"].ToString() != "")
                                {
                                    objInv.EntryDate__IM_EntryDate = Convert.ToDateTime(myReader["IM_EntryDate"].ToString());
                                }
                                objInv.OrderNo__IM_OrderNo = myReader["IM_OrderNo"].ToString();
                                objInv.ChallanNo__IM_ChallanNo = myReader["IM_ChallanNo"].ToString();
                                if (myReader["IM_ChallanDate"] != null && myReader["IM_ChallanDate"].ToString() != "")
                                {
                                    objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(myReader["IM_ChallanDate"].ToString());
                                }
                                objInv.LRNo__IM_LRNo = myReader["IM_LRNo"].ToString();
                                if (myReader["IM_LRDate"] != null && myReader["IM_LRDate"].ToString() != "")
                                {
                                    objInv.LRDate__IM_LRDate = Convert.ToDateTime(myReader["IM_LRDate"].ToString());
                                }
                                objInv.CustRefNo__IM_CustRefNo = myReader["IM_CustRefNo"].ToString();
                                objInv.OtherRef__IM_OtherRef = myReader["IM_OtherRef"].ToString();
                                objInv.BaleNo__IM_BaleNo = myReader["IM_BaleNo"].ToString();
                                // int.Parse behaves like Convert.ToInt32 for these string inputs
                                // and also throws on an empty value.
                                objInv.NoOFBale__IM_NoOfBale = int.Parse(myReader["IM_NoOfBale"].ToString());
                                objInv.CashCredit__IM_CashCredit = myReader["IM_CashCredit"].ToString();
                                objInv.PartyId__IM_CPartyId = Convert.ToInt32(myReader["IM_CPartyId"].ToString());
                               
                                objInv.CustomerAdd__IM_CustAdd = myReader["IM_CustAdd"].ToString();
                                objInv.CustomerId__IM_CustId = int.Parse(myReader["IM_CustId"].ToString());

                                // CustName takes the WorkerName alias, which is the name of the
                                // account matched through IM_CustId.
                                objInv.CustName = myReader["WorkerName"].ToString();
                               
                                objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(myReader["IM_SPartyId"].ToString());
                                // SalesAccName comes from account D, joined through IM_SalesAccId.
                                // SuppName below comes from account B, joined through IM_SuppId.
                                objInv.SalesAccName = myReader["SalesAcc"].ToString();
                                objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(myReader["IM_SalesAccId"].ToString());
                                objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myReader["IM_SalesDrAccId"].ToString());
                                objInv.SuppId__IM_SuppId = Convert.ToInt32(myReader["IM_SuppId"].ToString());
                                objInv.SuppName = myReader["SuppName"].ToString();
                                objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(myReader["IM_SubAgentId"].ToString());
                                objInv.HasteId__IM_HasteId = Convert.ToInt32(myReader["IM_HasteId"].ToString());
                                objInv.TransportName__IM_Transport = myReader["IM_Transport"].ToString();
                                objInv.From__IM_From = myReader["IM_From"].ToString();
                                objInv.To__IM_To = myReader["IM_To"].ToString();
                                objInv.DeliveryAt__IM_DeliveryAt = myReader["IM_DeliveryAt"].ToString();
                                objInv.Freight__IM_Freight = myReader["IM_Freight"].ToString();
                                objInv.Weight__IM_Weight = myReader["IM_Weight"].ToString();
                                objInv.Courier__IM_Courier = myReader["IM_Courier"].ToString();
                                objInv.Insurance__IM_Insurance = myReader["IM_Insurance"].ToString();
                                objInv.Rno__IM_RNo = myReader["IM_Rno"].ToString();
                                objInv.Remarks1__IM_Remarks1 = myReader["IM_Remarks1"].ToString();
                                objInv.Remarks2__IM_Remarks2 = myReader["IM_Remarks2"].ToString();
                                objInv.Remarks3__IM_Remarks3 = myReader["IM_Remarks3"].ToString();
                                objInv.Note1__IM_Note1 = myReader["IM_Note1"].ToString();
                                objInv.Note2__IM_Note2 = myReader["IM_Note2"].ToString();
                                objInv.Note3__IM_Note3 = myReader["IM_Note3"].ToString();

                                objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(myReader["IM_TotalAmt01"].ToString());
                                objInv.Charges01Desc__IM_Charges01Desc = myReader["IM_Charges01Desc"].ToString();
                                objInv.Charges01Perc__IM_Charges01Perc = myReader["IM_Charges01Perc"].ToString();
                                objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(myReader["IM_Charges01Amt"].ToString());
                                objInv.Charges02Desc__IM_Charges02Desc = myReader["IM_Charges02Desc"].ToString();
                                objInv.Charges02Perc__IM_Charges02Perc = myReader["IM_Charges02Perc"].ToString();
                                objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(myReader["IM_Charges02Amt"].ToString());
                                objInv.Charges03Desc__IM_Charges03Desc = myReader["IM_Charges03Desc"].ToString();
                                objInv.Charges03Perc__IM_Charges03Perc = myReader["IM_Charges03Perc"].ToString();
                                objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(myReader["IM_Charges03Amt"].ToString());
                                objInv.Charges04Desc__IM_Charges04Desc = myReader["IM_Charges04Desc"].ToString();
                                objInv.Charges04Perc__IM_Charges04Perc = myReader["IM_Charges04Perc"].ToString();
                                objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(myReader["IM_Charges04Amt"].ToString());
                                objInv.Charges05Desc__IM_Charges05Desc = myReader["IM_Charges05Desc"].ToString();
                                objInv.Charges05Perc__IM_Charges05Perc = myReader["IM_Charges05Perc"].ToString();
                                objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(myReader["IM_Charges05Amt"].ToString());

                                objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(myReader["IM_TotalAmt02"].ToString());
                                objInv.Tax01Desc__IM_Tax01Desc = myReader["IM_Tax01Desc"].ToString();
                                objInv.Tax01Perc__IM_Tax01Perc = myReader["IM_Tax01Perc"].ToString();
                                objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(myReader["IM_Tax01Amt"].ToString());
                                objInv.Tax02Desc__IM_Tax02Desc = myReader["IM_Tax02Desc"].ToString();
                                objInv.Tax02Perc__IM_Tax02Perc = myReader["IM_Tax02Perc"].ToString();
                                objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(myReader["IM_Tax02Amt"].ToString());
                                objInv.Tax03Des__IM_Tax03Desc= myReader["IM_Tax03Desc"].ToString();
                                objInv.Tax03Perc__IM_Tax03Perc = myReader["IM_Tax03Perc"].ToString();
                                objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(myReader["IM_Tax03Amt"].ToString());
                                objInv.Tax04Desc__IM_Tax04Desc = myReader["IM_Tax04Desc"].ToString();
                                objInv.Tax04Perc__IM_Tax04Perc = myReader["IM_Tax04Perc"].ToString();
                                objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(myReader["IM_Tax04Amt"].ToString());
                                objInv.Tax05Desc__IM_Tax05Desc = myReader["IM_Tax05Desc"].ToString();
                                objInv.Tax05Perc__IM_Tax05Perc = myReader["IM_Tax05Perc"].ToString();
                                objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(myReader["IM_Tax05Amt"].ToString());

                                objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(myReader["IM_TotalAmt03"].ToString());

                                objInv.Charges06Desc__IM_Charges06Desc = myReader["IM_Charges06Desc"].ToString();
                                objInv.Charges06Perc__IM_Charges06Perc = myReader["IM_Charges06Perc"].ToString();
                                objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(myReader["IM_Charges06Amt"].ToString());
                                objInv.Charges07Desc__IM_Charges07Desc = myReader["IM_Charges07Desc"].ToString();
                                objInv.Charges07Perc__IM_Charges07Perc = myReader["IM_Charges07Perc"].ToString();
                                objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(myReader["IM_Charges07Amt"].ToString());
                                objInv.Charges08Desc__IM_Charges08Desc = myReader["IM_Charges08Desc"].ToString();
                                objInv.Charges08Perc__IM_Charges08Perc = myReader["IM_Charges08Perc"].ToString();
                                objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(myReader["IM_Charges08Amt"].ToString());
                                objInv.Charges09Desc__IM_Charges09Desc = myReader["IM_Charges09Desc"].ToString();
                                objInv.Charges09Perc__IM_Charges09Perc = myReader["IM_Charges09Perc"].ToString();
                                objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(myReader["IM_Charges09Amt"].ToString());
                                objInv.Charges10Desc__IM_Charges10Desc = myReader["IM_Charges10Desc"].ToString();
                                objInv.Charges10Perc__IM_Charges10Perc = myReader["IM_Charges10Perc"].ToString();
                                objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(myReader["IM_Charges10Amt"].ToString());

                                objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(myReader["IM_TotalAmt04"].ToString());

                                objInv.tax06Desc__IM_Tax06Desc = myReader["IM_Tax06Desc"].ToString();
                                objInv.Tax06Perc__IM_Tax06Perc = myReader["IM_Tax06Perc"].ToString();
                                objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(myReader["IM_Tax06Amt"].ToString());
                                objInv.tax07Desc__IM_Tax07Desc = myReader["IM_Tax07Desc"].ToString();
                                objInv.Tax07Perc__IM_Tax07Perc= myReader["IM_Tax07Perc"].ToString();
                                objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(myReader["IM_Tax07Amt"].ToString());
                                objInv.tax08Desc__IM_Tax08Desc = myReader["IM_Tax08Desc"].ToString();
                                objInv.Tax08Perc__IM_Tax08Perc = myReader["IM_Tax08Perc"].ToString();
                                objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(myReader["IM_Tax08Amt"].ToString());
                                objInv.tax09Desc__IM_Tax09Desc = myReader["IM_Tax09Desc"].ToString();
                                objInv.Tax09Perc__IM_Tax09Perc = myReader["IM_Tax09Perc"].ToString();
                                objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(myReader["IM_Tax09Amt"].ToString());
                                objInv.tax10Desc__IM_Tax10Desc = myReader["IM_Tax10Desc"].ToString();
                                objInv.Tax10Perc__IM_Tax10Perc = myReader["IM_Tax10Perc"].ToString();
                                objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(myReader["IM_Tax10Amt"].ToString());

                                objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(myReader["IM_TotalAmt05"].ToString());

                                objInv.Charges11Desc__IM_Charges11Desc = myReader["IM_Charges11Desc"].ToString();
                                objInv.Charges11Perc__IM_Charges11Perc = myReader["IM_Charges11Perc"].ToString();
                                objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(myReader["IM_Charges11Amt"].ToString());
                                objInv.Charges12Desc__IM_Charges12Desc = myReader["IM_Charges12Desc"].ToString();
                                objInv.Charges12Perc__IM_Charges12Perc = myReader["IM_Charges12Perc"].ToString();
                                objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(myReader["IM_Charges12Amt"].ToString());
                                objInv.Charges13Desc__IM_Charges13Desc = myReader["IM_Charges13Desc"].ToString();
                                objInv.Charges13Perc__IM_Charges13Perc = myReader["IM_Charges13Perc"].ToString();
                                objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(myReader["IM_Charges13Amt"].ToString());
                                objInv.Charges14Desc__IM_Charges14Desc = myReader["IM_Charges14Desc"].ToString();
                                objInv.Charges14Perc__IM_Charges14Perc = myReader["IM_Charges14Perc"].ToString();
                                objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(myReader["IM_Charges14Amt"].ToString());
                                objInv.Charges15Desc__IM_Charges15Desc = myReader["IM_Charges15Desc"].ToString();
                                objInv.Charges15Perc__IM_Charges15Perc = myReader["IM_Charges15Perc"].ToString();
                                objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(myReader["IM_Charges15Amt"].ToString());

                                objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(myReader["IM_TotalAmt06"].ToString());
                                // IM_RndOff and IM_BillAmt are read as they are stored and are not
                                // recomputed from the charges and taxes above.
                                objInv.RoundOff__IM_RndOff = Convert.ToDouble(myReader["IM_RndOff"].ToString());
                                objInv.BillAmt__IM_BillAmt = Convert.ToDouble(myReader["IM_BillAmt"].ToString());
                                objInv.AddInStock__IM_AddInStock = myReader["IM_AddInStock"].ToString();
                                // VoucherId and RefId are read as Int64, matching IM_Id. The other
                                // id columns are read as Int32.
                                objInv.VoucherId__IM_VoucherId = Convert.ToInt64(myReader["IM_VoucherId"].ToString());
                                objInv.PymtDays__IM_PymtDays = Convert.ToInt32(myReader["IM_PymtDays"].ToString());
                                objInv.PaymentRemarks__IM_PaymentRemarks = myReader["IM_PaymentRemarks"].ToString();
                                objInv.ChallanId__IM_ChallanIds = myReader["IM_ChallanIds"].ToString();
                                objInv.Paid__IM_Paid = myReader["IM_Paid"].ToString();
                                objInv.Cleared__IM_Cleared = myReader["IM_Cleared"].ToString();
                                objInv.RefId__IM_RefId = Convert.ToInt64(myReader["IM_RefId"].ToString());
                                // RcvdPcsPacking is the only aggregate that can be NULL by design,
                                // because of the left join. When it is absent, RcvdCommAmount
                                // keeps its default value.
                                if (myReader["RcvdPcsPacking"] != null && myReader["RcvdPcsPacking"].ToString() != "")
                                {
                                    objInv.RcvdCommAmount = Convert.ToDouble(myReader["RcvdPcsPacking"].ToString());
                                }
                                // These values come from the TB aggregate. InvQty, TotalQty,
                                // RcvdQty, DamagedQty, SortedQty and NetRcvdQty are the sums of
                                // IT_InvQty, IT_pcs, IT_RcvdPcs, IT_DamagedPCS, IT_SortedPcs and
                                // IT_TotalPcs over the master's transaction rows.
                                objInv.InvQty = Convert.ToDouble(myReader["InvQty"].ToString());
                                objInv.TotalQty = Convert.ToDouble(myReader["totalQty"].ToString());
                                objInv.RcvdQty = Convert.ToDouble(myReader["RcvdPcs"].ToString());
                                objInv.DamagedQty = Convert.ToDouble(myReader["DamagedPcs"].ToString());
                                objInv.SortedQty = Convert.ToDouble(myReader["SortedPcs"].ToString());
                                objInv.NetRcvdQty = Convert.ToDouble(myReader["TotalPcs"].ToString());
                                // TotalRoundOff receives TotalFaint, the sum of IT_PTS for this
                                // master.
                                objInv.TotalRoundOff = Convert.ToDouble(myReader["TotalFaint"].ToString());

                    lstInv.Add(objInv);
                }



                // The reader has to be closed before the connection can run another command. On
                // the success path this is its only close.
                myReader.Close();

                return lstInv;

            }
            catch (Exception Ex)
            {
                // The reader may be null if the failure came before ExecuteReader, so it is
                // checked for null before being closed.
                if (myReader != null && !myReader.IsClosed) myReader.Close();
                // The message carries the runtime class name and this method's name so that the
                // log entry points back here.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";

                // The error is shown to the user in a modal dialog before it is logged, so the log
                // write waits until the dialog is dismissed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Null here means failure. A successful query with no matching rows returns an
                // empty list instead.
                return null;
            }
        }


        #endregion

      
    }
}
