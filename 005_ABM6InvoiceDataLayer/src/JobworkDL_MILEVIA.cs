/*
 * Reads and saves jobwork entries kept in jobwork_master (headers) and jobwork_transaction (lines,
 * linked by IT_Id = IM_Id), and keeps stock_master in step with them. ReadAll_JobworkCutting
 * builds one filtered query that returns one row per job, with its metre totals, its roll numbers
 * and the numbers of the JI-C entries that refer back to it. SaveToJobInDyeing writes the header,
 * then its lines, then (when the company INI flag allows) rewrites the stock rows through
 * Save_JobInToStockMaster_Dyeing and Delete_Fromstock_master_Dyeing, and finally updates the job
 * the entry refers to. The methods share the cn connection field, which objCmp.ConnectForReader
 * reassigns before most queries. Errors are shown in a message box and logged rather than
 * rethrown, except in Read_RcvdQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Account;
using ABM6_Challan.Defination;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns one Jobwork per matching job, or null if anything throws, so callers must tell
        /// null apart from an empty list. Each filter is ANDed onto the inner query only when it is
        /// set. The unset values are 0 for Id and CustId, -1 for the amounts, null or empty for the
        /// strings, and a UserId of 0 or less.
        /// </summary>
        public List<ABM6_Invoice.Defination.Jobwork> ReadAll_JobworkCutting(InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dt = null;
            try
            {
                // Opens the reader connection into the shared cn field, which the command below
                // runs on.
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Jobwork> objInvoice = new List<ABM6_Invoice.Defination.Jobwork>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                string strSQL = "";
                string StartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string EndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

     
                strSQL = "select * from ";
                // The inner query A returns one row per job. The group by TB.IT_Id (equal to
                // M.IM_Id) folds the job's lines into a comma list of IT_Extra4 roll numbers and a
                // metre sum. The correlated subquery adds the RM metres of all lines whose
                // IT_RefId points at this job. IT_ItemId and the item name are not aggregated, so
                // for a job with several lines they come from one of those lines.
                strSQL += "  (select M.*,Group_Concat(TB.IT_Extra4) RollNo,ifnull(sum(TB.IT_Mtrs),0) totalMtrs,(select ifnull(sum(R.IT_RMMtrs),0) from jobwork_transaction R where R.IT_RefId = M.IM_Id) totalRMMtrs,TB.IT_Id,IT_ItemId, A.Am_AccName WorkerName,I.IM_ItemName Haste ";
                strSQL += "  from jobwork_master M, account_master A, items I, jobwork_transaction TB";
                // These are inner joins, so a job with no lines, or whose customer or item has no
                // row in account_master or items, is left out.
                strSQL += " where  M.IM_CustId=A.AM_AccId   and TB.IT_Id = M.IM_Id and TB.IT_ItemId = I.IM_ItemId";
               

                if (ObjInvoiceFilter.Id != 0)
                {
                    strSQL += " and M.IM_Id=" + ObjInvoiceFilter.Id;
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // The range uses strStartNum and strEndNum; InvoiceNo only switches the filter
                    // on.
                    strSQL += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // The literal text "null" selects entries whose reference is a single space.
                    // Any other text is a prefix match: "AB" becomes LIKE 'AB%'.
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        strSQL += " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        strSQL += " and M.IM_CustRefNo like @CustRefNo";
                        lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                    }
                }

                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    // Same rule as CustRefNo: "null" picks references that are a single space, and
                    // other text is a prefix match.
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        strSQL += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        strSQL += " and M.IM_OtherRef like @OtherRefNo";
                        lstParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSQL += " and M.IM_Suffix = @Suffix";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSQL += " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // -1 is the unset marker for both amount bounds, so a bound of 0 still filters.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // StartDate is a "yyyy-MM-dd" string, so an unset date is "0001-01-01" and the date
                // filter is then skipped.
                if (StartDate != "0001-01-01")
                {
                    // The year filter is added only when the whole requested range lies inside the
                    // company's FromDate to ToDate period. A range reaching outside that period is
                    // searched across all years by date alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSQL += " And M.IM_Year = @CurrentYear ";
                        lstParams.Add(new MySqlParameter("@CurrentYear", objCmp.CurrentYear));
                    }

                    strSQL += "  and  date(M.IM_Date) BETWEEN  (@StartDate) and (@EndDate) ";
                    lstParams.Add(new MySqlParameter("@StartDate", StartDate));
                    lstParams.Add(new MySqlParameter("@EndDate", EndDate));
                }

                strSQL += " Group By TB.IT_Id ) A ";

                strSQL += " left join";
                // B lists, for each job id, the invoice numbers of the JI-C entries whose IM_RefId
                // points at that job. The left join keeps jobs that have none, with JobInNO NULL.
                strSQL += " ( select Group_Concat(IM_InvoiceNo) JobInNO,IM_RefId RefId ";
                strSQL += " from jobwork_master IM";
                strSQL += " where  IM.IM_Prefix = 'JI-C' group by IM.IM_RefId) B on ";
                strSQL += " A.IM_Id= B.RefId  ";


                // The outer A here is the derived table, not the account_master alias used inside
                // it.
                strSQL += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddRange(lstParams.ToArray());

                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Jobwork InvoiceDl = new Jobwork();
                    // Numeric columns go through ToString and Convert. A NULL comes back as
                    // DBNull, whose text is empty, so the conversion throws and the whole read
                    // ends in the catch, returning null.
                    InvoiceDl.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    InvoiceDl.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    InvoiceDl.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    InvoiceDl.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    InvoiceDl.Type__IM_Type = dt["IM_Type"].ToString();
                    InvoiceDl.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    InvoiceDl.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    InvoiceDl.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    InvoiceDl.Year__IM_Year = dt["IM_Year"].ToString();

                    // Date columns are set only when they are non-NULL; otherwise the property
                    // keeps its default.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        InvoiceDl.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    InvoiceDl.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();

                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        InvoiceDl.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    InvoiceDl.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    InvoiceDl.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        InvoiceDl.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    InvoiceDl.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        InvoiceDl.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    InvoiceDl.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    InvoiceDl.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    InvoiceDl.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    InvoiceDl.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    InvoiceDl.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    InvoiceDl.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    InvoiceDl.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName and HasteName come from the joined account and item names, not from
                    // jobwork_master.
                    InvoiceDl.CustName = dt["WorkerName"].ToString();
                    InvoiceDl.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    InvoiceDl.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    InvoiceDl.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    InvoiceDl.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    InvoiceDl.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    // HasteId is taken from the line's IT_ItemId, not from IM_HasteId.
                    InvoiceDl.HasteId__IM_HasteId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    InvoiceDl.HasteName = dt["Haste"].ToString();
                    // The metres sent (the job's lines) and received back (the lines of the JI-C entries made
                    // against it, which carry the job as IT_RefId).
                    InvoiceDl.Mtrs = Convert.ToDouble(dt["totalMtrs"].ToString());
                    InvoiceDl.RMMtrs = Convert.ToDouble(dt["totalRMMtrs"].ToString());
                   
                    InvoiceDl.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    InvoiceDl.From__IM_From = dt["IM_From"].ToString();
                    InvoiceDl.To__IM_To = dt["IM_To"].ToString();
                    InvoiceDl.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    InvoiceDl.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    InvoiceDl.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    InvoiceDl.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    InvoiceDl.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    InvoiceDl.Rno__IM_RNo = dt["IM_Rno"].ToString();

                    InvoiceDl.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    InvoiceDl.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    InvoiceDl.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    InvoiceDl.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    InvoiceDl.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    InvoiceDl.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    InvoiceDl.Paid__IM_Paid = dt["IM_Paid"].ToString();


                    InvoiceDl.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    InvoiceDl.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    InvoiceDl.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    InvoiceDl.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    InvoiceDl.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    InvoiceDl.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    InvoiceDl.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    // A NULL column is DBNull rather than null, so in that case the property is
                    // set to an empty string.
                    if (dt["IM_Next"] != null)
                    {
                        InvoiceDl.Next__IM_Next = dt["IM_Next"].ToString();
                    }

                    if (dt["IM_Previous"] != null)
                    {
                        InvoiceDl.Previous__IM_Previous = dt["IM_Previous"].ToString();
                    }
                    InvoiceDl.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());

                    // From__IM_From, filled from IM_From above, is replaced here by the JI-C entry
                    // numbers, or by an empty string when there are none. The stored IM_From
                    // therefore never reaches the caller.
                    if (dt["JobInNO"] != null && dt["JobInNO"].ToString() != "")
                    {
                        InvoiceDl.From__IM_From = dt["JobInNO"].ToString();
                    }
                    else
                    {
                      InvoiceDl.From__IM_From = "";
                    }

                    // Note2 is likewise replaced by the concatenated roll numbers of the job's
                    // lines.
                    InvoiceDl.Note2__IM_Note2 = dt["RollNo"].ToString();

                    objInvoice.Add(InvoiceDl);
                }
                dt.Close();
                return objInvoice;
            }
            catch (Exception ex)
            {
                // The reader is also closed here, because an exception inside the loop skips the
                // Close above.
                if (dt != null && !dt.IsClosed) dt.Close();

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +

                ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Sums IT_Pcs over the lines of every 'JO ' entry whose IM_RefId is RefId, leaving out
        /// entry Id so that an entry being edited does not count its own pieces. For example, Id 10
        /// with RefId 5 adds up the pieces of all other JO entries that refer to 5. With no match
        /// SUM gives NULL, the empty-text check skips it and 0 is returned. Exceptions are not
        /// caught here.
        /// </summary>
        public Double Read_RcvdQty(long Id, long RefId)
        {
            string StrSQL =
            " select sum(IT.IT_Pcs) RcvdPcs from jobwork_master IM,jobwork_transaction IT ";
            StrSQL += " where IM_Id != " + Id + " and IM.IM_Id = IT.IT_Id and IM_RefId = " + RefId + " and IM.IM_Prefix = 'JO '";

            cn = objCmp.ConnectForReader(1);
            MySqlCommand cmd = new MySqlCommand(StrSQL, cn);
            Double dblRcvdQty = 0;
            MySqlDataReader dt = cmd.ExecuteReader();
            while (dt.Read())
            {
                if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                {
                    dblRcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
                }
            }
            dt.Close();
            return dblRcvdQty;
        }


        /// <summary>
        /// Saves a job-in entry according to SaveFlag. "New" assigns ids and inserts the header and
        /// its lines; "Edit" resaves the header and replaces all its lines; any other flag saves
        /// nothing. Returns ObjInvoice.Id__IM_Id whatever the saves returned, and 0 only when an
        /// exception is caught.
        /// </summary>
        public long SaveToJobInDyeing(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> lstItem = new List<Item>();


                long Result = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // RecId is taken for the entry type first because GetId builds the id from the
                    // type and that RecId. The id is kept in InvoiceId for the lines below.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    // A Save result of 1 is turned into the new id, so the later Result > 0 checks
                    // hold for a saved entry.
                    Result = ObjAmiDL.Save(objAmiData);
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(InvoiceId);
                    }

                    if (Result > 0)
                    {
                        Jobwork InvoiceDl = (Jobwork)ObjInvoice;
                        // Each line is tied to the header through IT_Id. Every line's save
                        // overwrites Result, so the stock steps below follow the last line's
                        // result, or the header's result when there are no lines.
                        for (int i = 0; i <= InvoiceDl.InvoiceItemDetail.Count - 1; i++)
                        {
                            InvoiceDl.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            InvoiceDl.InvoiceItemDetail[i].SaveFlag = "New";


                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(InvoiceDl.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = InvoiceDl.InvoiceItemDetail[i].Rate__IT_Rate;
                            lstItem.Add(objItem);

                            objAmiData = InvoiceDl.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(objAmiData);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // The StockSaveFlag key in section JobworkINNewProcess2 of the company INI
                    // decides whether stock rows are written. When the key is absent it defaults
                    // to T.
                    string OneItemAddInAllLocationStock = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (Result > 0 && OneItemAddInAllLocationStock.ToString() == "T")
                    {
                        Save_JobInToStockMaster_Dyeing(ref ObjInvoice, "New");
                    }

                    if (Result > 0)
                    {
                        // Runs after the stock step whether or not stock rows were written.
                        Save_stock_referenceMILEVIA(ref ObjInvoice, 0);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    Result = ObjAmiDL.Save(objAmiData);
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // cn is reopened before the delete below, which runs on it directly.
                    cn = objCmp.ConnectForReader(0);
                    if (Result > 0)
                    {
                        // All old lines are deleted before the current ones are inserted with
                        // SaveFlag New. Without this, a resave would leave duplicate lines, and
                        // lines removed from the entry would stay behind.
                        string strDelete = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmdDelete = new MySqlCommand(strDelete, cn);
                        cmdDelete.ExecuteNonQuery();


                        Jobwork InvoiceDl = (Jobwork)ObjInvoice;
                        for (int i = 0; i <= InvoiceDl.InvoiceItemDetail.Count - 1; i++)
                        {
                            InvoiceDl.InvoiceItemDetail[i].SaveFlag = "New";
                            InvoiceDl.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            objAmiData = InvoiceDl.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(objAmiData);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    string OneItemAddInAllLocationStock = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (Result > 0 && OneItemAddInAllLocationStock.ToString() == "T")
                    {
                        // Old stock rows are removed before the new ones are written; otherwise
                        // each edit would add the quantities again. If the voucher prefix changed,
                        // the rows stored under the old prefix are removed as well.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master_Dyeing(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }

                        Save_JobInToStockMaster_Dyeing(ref ObjInvoice, "New");
                    }

                    if (Result > 0)
                    {
                        Save_stock_referenceMILEVIA(ref ObjInvoice, 0);
                    }
                }

                if (Result > 0)
                {
                    // Runs for both New and Edit once Result is positive, on the job this entry
                    // refers to through IM_RefId.
                    update_JobOut_Clear_Dyeing(ObjInvoice.RefId__IM_RefId);
                }
                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +

                ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Writes one stock_master row per line, adding (+) the line's received pieces. Each row
        /// carries the entry's id, date, year, customer and prefix as voucher type, with Remark4 as
        /// the roll number and the damaged pieces as the category. After each row, the item's
        /// opening and closing stock is recomputed. The same StockMaster object is refilled for
        /// every line. An exception is shown and logged, not rethrown, so rows written before it
        /// remain and the caller carries on.
        /// </summary>
        public void Save_JobInToStockMaster_Dyeing(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                StockMaster objStock = new StockMaster(objCmp, oGlobal);
                Jobwork ObjJobIn = (Jobwork)ObjInvoice;
                for (int i = 0; i <= ObjJobIn.InvoiceItemDetail.Count - 1; i++)
                {
                    objStock.Id__S_Id = ObjJobIn.Id__IM_Id;
                    objStock.MacId__S_MacId = ObjJobIn.MacId__IM_MacId;
                    objStock.RecId__S_RecId = ObjJobIn.RecordId__IM_RecId;
                    objStock.Date__S_Date = ObjJobIn.Date__IM_Date;
                    objStock.Year__S_Year = ObjJobIn.Year__IM_Year;
                    objStock.EntryNo__S_EntryNo = "";
                    objStock.AccId__S_AccId = ObjJobIn.CustomerId__IM_CustId;
                    objStock.QtySign__S_QtySign = '+';
                    objStock.BillNo__S_BillNo = ObjJobIn.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStock.VoucherType__S_VoucherType = ObjJobIn.Prefix__IM_Prefix.ToString();
                    objStock.SrNo__S_SrNo = int.Parse(ObjJobIn.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    objStock.ItemId__S_ItemId = long.Parse(ObjJobIn.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    objStock.Qty__S_Qty = double.Parse(ObjJobIn.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs.ToString());
                    objStock.RollNo__S_RollNo = ObjJobIn.InvoiceItemDetail[i].Remark4__IT_Remark4;
                    objStock.Category__S_Category = ObjJobIn.InvoiceItemDetail[i].DamagedPCS__IT_DamagedPCS.ToString();
                    objStock.SaveFlag = "New";
                    objStock.WhereCondition = "";

                    AmiData objstockAmiData = new AmiData();

                    objstockAmiData = objStock;
                    ObjAmiDL.Save(objstockAmiData);

                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock((objStock.ItemId__S_ItemId), objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletes the stock rows of entry Id under voucher type Flag, then recomputes stock for
        /// each item those rows held. Errors are shown and logged, not rethrown.
        /// </summary>
        public void Delete_Fromstock_master_Dyeing(long Id, string Flag)
        {
            try
            {
                // The distinct item ids are read before the delete because afterwards the rows are
                // gone; the group by S_ItemId gives one row per item. This read uses cn as the
                // caller left it, before the reconnect below.
                string StrSQL
                    = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter cmd = new MySqlDataAdapter(StrSQL, cn);
                cmd.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dt = new DataTable();
                cmd.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdDelete = new MySqlCommand("delete from stock_master where S_Id=" + Id
                    + " and S_VoucherType=@Flag", cn);
                cmdDelete.Parameters.AddWithValue("@Flag", Flag);

                cmdDelete.ExecuteNonQuery();

                // Recomputing only after the delete makes each item's totals exclude the removed
                // rows.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    long ItemId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString()); ;
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock((ItemId), objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                 ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
