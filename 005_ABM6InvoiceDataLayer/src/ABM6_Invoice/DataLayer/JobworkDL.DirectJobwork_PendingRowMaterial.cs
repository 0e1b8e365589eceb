/*
 * Loads jobwork master records for a comma-separated list of ids and builds a supplier-wise list
 * of uncleared stock reference entries with the metres received against each. The first method
 * joins jobwork_master to account tables for the worker name, city and sales account name, then
 * copies every column of each row into a Jobwork object. The second builds a query whose filters
 * depend on which arguments are set, and fills the caller's DataTable from it. Both open their
 * connection through objCmp.ConnectForReader(0) into the shared cn field. Both report errors by
 * showing a message box and writing the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Invoice.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Direct Call ( For Direct Show)
        /// </summary>
        public List<Jobwork> Read_JobworkNewForDirectNew_ZENVOBEX(string Id ,string  JID)
        {
            try
            {
                // The connection is stored in the class-level cn field, so it is shared with the
                // other methods of this partial class that also assign it.
                cn = objCmp.ConnectForReader(0);
                string Sql = "";

                List<Jobwork> objrow = new List<Jobwork>();

                Sql += " select M.*, A.Am_AccName WorkerName , C.AD_City City,D.AM_AccName SalesAcc ";
                Sql += "  from jobwork_master M, account_master A,account_detail C,account_master D ";
                // These are inner joins, so a jobwork whose customer has no account_detail row, or
                // whose sales account id matches no account, is left out. A customer with several
                // account_detail rows makes the jobwork appear once per such row.
                Sql += " where  M.IM_CustId=A.AM_AccId    and M.IM_CustId = C.AD_AccId   ";
                Sql += " and M.IM_SalesAccId = D.AM_AccID  ";

                // For example, "12, 15,,20" splits into "12", " 15" and "20", because empty
                // entries are dropped; the later Trim removes the space from " 15".
                string[] jobIds = JID.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (jobIds.Length == 0)
                {
                    // Returning before the query runs keeps the SQL from ending in an empty "in
                    // ()" list, which MySQL would reject.
                    return objrow;
                }
                List<string> jobIdParams = new List<string>();
                for (int i = 0; i < jobIds.Length; i++)
                {
                    // Builds one placeholder per id, so three ids give @JID0, @JID1 and @JID2. The
                    // clause then reads "in (@JID0,@JID1,@JID2)".
                    jobIdParams.Add("@JID" + i);
                }

                Sql = Sql + " and M.IM_Id  in (" + string.Join(",", jobIdParams) + ")";


                 MySqlCommand cmd = new MySqlCommand(Sql, cn);
                for (int i = 0; i < jobIds.Length; i++)
                {
                    // Each id is trimmed and converted to Int64 before it is bound. Text that is
                    // not a whole number, including an entry of only spaces, throws here and ends
                    // in the null return.
                    cmd.Parameters.AddWithValue(jobIdParams[i], Convert.ToInt64(jobIds[i].Trim()));
                }
                // The reader lives on cn, so cn must stay open until the loop below finishes.
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {

                while (rdr.Read())
                {
                    Jobwork _JobworkDefination = new Jobwork();

            // Numeric columns are converted through their string form. A SQL NULL reads as DBNull,
            // whose text is empty, so any NULL in a numeric column throws and the whole call
            // returns null.
            _JobworkDefination.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());
            _JobworkDefination.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
            _JobworkDefination.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
            _JobworkDefination.Type__IM_Type = rdr["IM_Type"].ToString();
            _JobworkDefination.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
            _JobworkDefination.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
            _JobworkDefination.InvNo__IM_InvNo = Convert.ToInt32(rdr["IM_InvNo"].ToString());
              

            // The condition works out to "value present and its text non-empty". A NULL date
            // therefore leaves Date__IM_Date at its default instead of throwing like the numeric
            // columns do.
            if (!(rdr["IM_Date"] == null || !(rdr["IM_Date"].ToString() != "")))
            { 
                _JobworkDefination.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString()); 
            }

            _JobworkDefination.InvoiceNumber__IM_InvoiceNo = (rdr["IM_InvoiceNo"].ToString());


            if (!(rdr["IM_EntryDate"] == null || !(rdr["IM_EntryDate"].ToString() != "")))
            { 
                _JobworkDefination.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString()); 
            }
            
             _JobworkDefination.OrderNo__IM_OrderNo = (rdr["IM_OrderNo"].ToString());

             _JobworkDefination.ChallanNo__IM_ChallanNo = (rdr["IM_ChallanNo"].ToString());


            if (!(rdr["IM_ChallanDate"] == null || !(rdr["IM_ChallanDate"].ToString() != "")))
            { 
                _JobworkDefination.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdr["IM_ChallanDate"].ToString()); 
            }
            
            _JobworkDefination.LRNo__IM_LRNo = (rdr["IM_LRNo"].ToString());

            if (!(rdr["IM_LRDate"] == null || !(rdr["IM_LRDate"].ToString() != "")))
            {
                _JobworkDefination.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString()); 
            }

            _JobworkDefination.CustRefNo__IM_CustRefNo = (rdr["IM_CustRefNo"].ToString());
            _JobworkDefination.OtherRef__IM_OtherRef = (rdr["IM_OtherRef"].ToString());
            _JobworkDefination.BaleNo__IM_BaleNo = (rdr["IM_BaleNo"].ToString());
            // int.Parse behaves like the Convert calls above here: empty or non-numeric text
            // throws and aborts the whole read.
            _JobworkDefination.NoOFBale__IM_NoOfBale = int.Parse(rdr["IM_NoOfBale"].ToString());
            _JobworkDefination.CashCredit__IM_CashCredit = (rdr["IM_CashCredit"].ToString());
            _JobworkDefination.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());
            _JobworkDefination.CustomerAdd__IM_CustAdd = (rdr["IM_CustAdd"].ToString());
            _JobworkDefination.CustomerId__IM_CustId = int.Parse(rdr["IM_CustId"].ToString());
            // WorkerName is the alias for the account name joined on IM_CustId, so CustName is the
            // customer account's name.
            _JobworkDefination.CustName =Convert.ToString(rdr["WorkerName"].ToString());

            _JobworkDefination.SuppPartyId__IM_SPartyId = Convert.ToInt32(rdr["IM_SPartyId"].ToString());
            // SalesAcc comes from the second account_master join on IM_SalesAccId, separate from
            // the customer account.
            _JobworkDefination.SalesAccName =Convert.ToString(rdr["SalesAcc"].ToString());
            

            _JobworkDefination.SalesAccId__IM_SalesAccId = Convert.ToInt32(rdr["IM_SalesAccId"].ToString());
            _JobworkDefination.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdr["IM_SalesDrAccId"].ToString());
            _JobworkDefination.SuppId__IM_SuppId = Convert.ToInt32(rdr["IM_SuppId"].ToString());
            _JobworkDefination.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdr["IM_SubAgentId"].ToString());
            _JobworkDefination.HasteId__IM_HasteId = Convert.ToInt32(rdr["IM_HasteId"].ToString());
            _JobworkDefination.TransportName__IM_Transport = (rdr["IM_Transport"].ToString());
            _JobworkDefination.From__IM_From = (rdr["IM_From"].ToString());
            _JobworkDefination.To__IM_To = (rdr["IM_To"].ToString());
            _JobworkDefination.DeliveryAt__IM_DeliveryAt = (rdr["IM_DeliveryAt"].ToString());
            _JobworkDefination.Freight__IM_Freight = (rdr["IM_Freight"].ToString());
            _JobworkDefination.Weight__IM_Weight = (rdr["IM_Weight"].ToString());
            _JobworkDefination.Courier__IM_Courier = (rdr["IM_Courier"].ToString());
            _JobworkDefination.Insurance__IM_Insurance = (rdr["IM_Insurance"].ToString());

            _JobworkDefination.Rno__IM_RNo = (rdr["IM_Rno"].ToString());

            _JobworkDefination.Remarks1__IM_Remarks1 = (rdr["IM_Remarks1"].ToString());
            _JobworkDefination.Remarks2__IM_Remarks2 = (rdr["IM_Remarks2"].ToString());
            _JobworkDefination.Remarks3__IM_Remarks3 = (rdr["IM_Remarks3"].ToString());

            _JobworkDefination.Note1__IM_Note1 = (rdr["IM_Note1"].ToString());
            _JobworkDefination.Note2__IM_Note2 = (rdr["IM_Note2"].ToString());
            _JobworkDefination.Note3__IM_Note3 = (rdr["IM_Note3"].ToString());

            _JobworkDefination.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rdr["IM_TotalAmt01"].ToString());

            _JobworkDefination.Charges01Desc__IM_Charges01Desc = (rdr["IM_Charges01Desc"].ToString());
            _JobworkDefination.Charges01Perc__IM_Charges01Perc = (rdr["IM_Charges01Perc"].ToString());
            _JobworkDefination.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rdr["IM_Charges01Amt"].ToString());
            _JobworkDefination.Charges02Desc__IM_Charges02Desc = (rdr["IM_Charges02Desc"].ToString());
            _JobworkDefination.Charges02Perc__IM_Charges02Perc = (rdr["IM_Charges02Perc"].ToString());
            _JobworkDefination.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rdr["IM_Charges02Amt"].ToString());
            _JobworkDefination.Charges03Desc__IM_Charges03Desc = (rdr["IM_Charges03Desc"].ToString());
            _JobworkDefination.Charges03Perc__IM_Charges03Perc = (rdr["IM_Charges03Perc"].ToString());
            _JobworkDefination.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rdr["IM_Charges03Amt"].ToString());
            _JobworkDefination.Charges04Desc__IM_Charges04Desc = (rdr["IM_Charges04Desc"].ToString());
            _JobworkDefination.Charges04Perc__IM_Charges04Perc = (rdr["IM_Charges04Perc"].ToString());
            _JobworkDefination.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rdr["IM_Charges04Amt"].ToString());
            _JobworkDefination.Charges05Desc__IM_Charges05Desc = (rdr["IM_Charges05Desc"].ToString());
            _JobworkDefination.Charges05Perc__IM_Charges05Perc = (rdr["IM_Charges05Perc"].ToString());
            _JobworkDefination.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rdr["IM_Charges05Amt"].ToString());

            _JobworkDefination.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rdr["IM_TotalAmt02"].ToString());

            _JobworkDefination.Tax01Desc__IM_Tax01Desc = (rdr["IM_Tax01Desc"].ToString());
            _JobworkDefination.Tax01Perc__IM_Tax01Perc = (rdr["IM_Tax01Perc"].ToString());
            _JobworkDefination.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rdr["IM_Tax01Amt"].ToString());
            _JobworkDefination.Tax02Desc__IM_Tax02Desc = (rdr["IM_Tax02Desc"].ToString());
            _JobworkDefination.Tax02Perc__IM_Tax02Perc = (rdr["IM_Tax02Perc"].ToString());
            _JobworkDefination.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rdr["IM_Tax02Amt"].ToString());
            _JobworkDefination.Tax03Des__IM_Tax03Desc = (rdr["IM_Tax03Desc"].ToString());
            _JobworkDefination.Tax03Perc__IM_Tax03Perc = (rdr["IM_Tax03Perc"].ToString());
            _JobworkDefination.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rdr["IM_Tax03Amt"].ToString());
            _JobworkDefination.Tax04Desc__IM_Tax04Desc = (rdr["IM_Tax04Desc"].ToString());
            _JobworkDefination.Tax04Perc__IM_Tax04Perc = (rdr["IM_Tax04Perc"].ToString());
            _JobworkDefination.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rdr["IM_Tax04Amt"].ToString());
            _JobworkDefination.Tax05Desc__IM_Tax05Desc = (rdr["IM_Tax05Desc"].ToString());
            _JobworkDefination.Tax05Perc__IM_Tax05Perc = (rdr["IM_Tax05Perc"].ToString());
            _JobworkDefination.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rdr["IM_Tax05Amt"].ToString());

            _JobworkDefination.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rdr["IM_TotalAmt03"].ToString());

            _JobworkDefination.Charges06Desc__IM_Charges06Desc = (rdr["IM_Charges06Desc"].ToString());
            _JobworkDefination.Charges06Perc__IM_Charges06Perc = (rdr["IM_Charges06Perc"].ToString());
            _JobworkDefination.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rdr["IM_Charges06Amt"].ToString());
            _JobworkDefination.Charges07Desc__IM_Charges07Desc = (rdr["IM_Charges07Desc"].ToString());
            _JobworkDefination.Charges07Perc__IM_Charges07Perc = (rdr["IM_Charges07Perc"].ToString());
            _JobworkDefination.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rdr["IM_Charges07Amt"].ToString());
            _JobworkDefination.Charges08Desc__IM_Charges08Desc = (rdr["IM_Charges08Desc"].ToString());
            _JobworkDefination.Charges08Perc__IM_Charges08Perc = (rdr["IM_Charges08Perc"].ToString());
            _JobworkDefination.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rdr["IM_Charges08Amt"].ToString());
            _JobworkDefination.Charges09Desc__IM_Charges09Desc = (rdr["IM_Charges09Desc"].ToString());
            _JobworkDefination.Charges09Perc__IM_Charges09Perc = (rdr["IM_Charges09Perc"].ToString());
            _JobworkDefination.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rdr["IM_Charges09Amt"].ToString());
            _JobworkDefination.Charges10Desc__IM_Charges10Desc = (rdr["IM_Charges10Desc"].ToString());
            _JobworkDefination.Charges10Perc__IM_Charges10Perc = (rdr["IM_Charges10Perc"].ToString());
            _JobworkDefination.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rdr["IM_Charges10Amt"].ToString());

            _JobworkDefination.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rdr["IM_TotalAmt04"].ToString());

            _JobworkDefination.tax06Desc__IM_Tax06Desc = (rdr["IM_Tax06Desc"].ToString());
            _JobworkDefination.Tax06Perc__IM_Tax06Perc = (rdr["IM_Tax06Perc"].ToString());
            _JobworkDefination.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rdr["IM_Tax06Amt"].ToString());
            _JobworkDefination.tax07Desc__IM_Tax07Desc = (rdr["IM_Tax07Desc"].ToString());
            _JobworkDefination.Tax07Perc__IM_Tax07Perc = (rdr["IM_Tax07Perc"].ToString());
            _JobworkDefination.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rdr["IM_Tax07Amt"].ToString());
            _JobworkDefination.tax08Desc__IM_Tax08Desc = (rdr["IM_Tax08Desc"].ToString());
            _JobworkDefination.Tax08Perc__IM_Tax08Perc = (rdr["IM_Tax08Perc"].ToString());
            _JobworkDefination.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rdr["IM_Tax08Amt"].ToString());
            _JobworkDefination.tax09Desc__IM_Tax09Desc = (rdr["IM_Tax09Desc"].ToString());
            _JobworkDefination.Tax09Perc__IM_Tax09Perc = (rdr["IM_Tax09Perc"].ToString());
            _JobworkDefination.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rdr["IM_Tax09Amt"].ToString());
            _JobworkDefination.tax10Desc__IM_Tax10Desc = (rdr["IM_Tax10Desc"].ToString());
            _JobworkDefination.Tax10Perc__IM_Tax10Perc = (rdr["IM_Tax10Perc"].ToString());
            _JobworkDefination.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rdr["IM_Tax10Amt"].ToString());

            _JobworkDefination.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rdr["IM_TotalAmt05"].ToString());

            _JobworkDefination.Charges11Desc__IM_Charges11Desc = (rdr["IM_Charges11Desc"].ToString());
            _JobworkDefination.Charges11Perc__IM_Charges11Perc = (rdr["IM_Charges11Perc"].ToString());
            _JobworkDefination.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rdr["IM_Charges11Amt"].ToString());
            _JobworkDefination.Charges12Desc__IM_Charges12Desc = (rdr["IM_Charges12Desc"].ToString());
            _JobworkDefination.Charges12Perc__IM_Charges12Perc = (rdr["IM_Charges12Perc"].ToString());
            _JobworkDefination.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rdr["IM_Charges12Amt"].ToString());
            _JobworkDefination.Charges13Desc__IM_Charges13Desc = (rdr["IM_Charges13Desc"].ToString());
            _JobworkDefination.Charges13Perc__IM_Charges13Perc = (rdr["IM_Charges13Perc"].ToString());
            _JobworkDefination.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rdr["IM_Charges13Amt"].ToString());
            _JobworkDefination.Charges14Desc__IM_Charges14Desc = (rdr["IM_Charges14Desc"].ToString());
            _JobworkDefination.Charges14Perc__IM_Charges14Perc = (rdr["IM_Charges14Perc"].ToString());
            _JobworkDefination.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rdr["IM_Charges14Amt"].ToString());
            _JobworkDefination.Charges15Desc__IM_Charges15Desc = (rdr["IM_Charges15Desc"].ToString());
            _JobworkDefination.Charges15Perc__IM_Charges15Perc = (rdr["IM_Charges15Perc"].ToString());
            _JobworkDefination.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rdr["IM_Charges15Amt"].ToString());
            _JobworkDefination.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rdr["IM_TotalAmt06"].ToString());
            // The round-off and bill amount are read as stored; nothing here recomputes them from
            // the blocks above.
            _JobworkDefination.RoundOff__IM_RndOff = Convert.ToDouble(rdr["IM_RndOff"].ToString());
            _JobworkDefination.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());
            _JobworkDefination.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(rdr["IM_Chrg1Amt"].ToString());
            _JobworkDefination.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(rdr["IM_Chrg2Amt"].ToString());
            _JobworkDefination.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(rdr["IM_Chrg3Amt"].ToString());
            _JobworkDefination.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(rdr["IM_Chrg4Amt"].ToString());
            _JobworkDefination.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(rdr["IM_Chrg5Amt"].ToString());
            _JobworkDefination.RefId__IM_RefId = Convert.ToInt64(rdr["IM_RefId"].ToString());
            _JobworkDefination.AddInStock__IM_AddInStock = (rdr["IM_AddInStock"].ToString());
            _JobworkDefination.VoucherId__IM_VoucherId = Convert.ToInt64(rdr["IM_VoucherId"].ToString());
            _JobworkDefination.PymtDays__IM_PymtDays = Convert.ToInt32(rdr["IM_PymtDays"].ToString());
            _JobworkDefination.PaymentRemarks__IM_PaymentRemarks = (rdr["IM_PaymentRemarks"].ToString());
            _JobworkDefination.ChallanId__IM_ChallanIds = (rdr["IM_ChallanIds"].ToString());
            _JobworkDefination.Paid__IM_Paid = (rdr["IM_Paid"].ToString());
            _JobworkDefination.Cleared__IM_Cleared = (rdr["IM_Cleared"].ToString());



             

                    // Rows are added in the order the reader returns them; the query has no ORDER
                    // BY, so that order is not fixed.
                    objrow.Add(_JobworkDefination);
                }
                // The reader is closed here on success; on an exception the using block closes it
                // before the method returns null.
                rdr.Close();
                return objrow;
                }
            }
            catch (Exception ex)
            {
                // The log text carries the runtime class name and this method's name, so the entry
                // shows where it came from. The message box blocks until the user closes it, and
                // only then is the entry logged and null returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Fills dt with uncleared P and Z1 stock reference entries, each with its purchase
        /// challan, supplier name, item name and the summed metres received against it. An ItemId
        /// or SuppId of zero or less skips that filter, and an empty PInvNo or InvNo does the same.
        /// The date range is always applied.
        /// </summary>
        public void ReadAll_PendingRowMaterial_DataTable(ref DataTable dt,long ItemId,  long SuppId,String InvNo, String PInvNo,DateTime Fdate,DateTime Tdate )
        {
            try
            {
                 

                 


                string Sql = "";
                Sql += " select * from  ";
                // Subquery A holds the source entries, open (SR_Clear = 'F') with type P or Z1.
                // Each is tied to its purchase challan by PC.IM_Id = SR.SR_Id, then to the
                // supplier account and the item row.
                Sql += " (select SR.*,PC.*,S.AM_AccName SuppName ,I.IM_ItemName ItemName  from stock_reference SR,purchasechallan_master PC,account_master S ,Items I";
                Sql += " where    SR_Type in ('P','Z1') and SR_Clear = 'F'  and PC.IM_Id = SR.SR_Id and PC.IM_CustId = S.AM_AccId AND SR.SR_ItemId =I.IM_ItemId";



                if (!(ItemId <= 0))
                {
                    Sql = Sql + "  and SR.SR_ItemId = " + ItemId;
                }
                if (!(SuppId <= 0))
                {
                    // The supplier filter tests the stock entry's SR_AccId, not the challan's
                    // IM_CustId that supplies SuppName.
                    Sql = Sql + " and SR.SR_AccId =" + SuppId + " ";
                }
                if (PInvNo != "")
                {
                    // This is a prefix match, because the bound value gets "%" appended below. A
                    // PInvNo of null is not equal to "", so it also adds this clause, and it binds
                    // just "%".
                    Sql = Sql + " and PC.IM_CustRefno like @PInvNo ";
                }
                if (InvNo != "")
                {
                    // This is an exact match. A null InvNo also adds the clause and binds ""
                    // through the ?? below.
                    Sql = Sql + " and PC.IM_InvoiceNo = @InvNo ";
                }
                // BETWEEN includes both ends, and an Fdate later than Tdate matches nothing. Only
                // the date parts of the arguments are used.
                Sql = Sql + " And PC.IM_Date BETWEEN ('" + Fdate.ToString("yyyy-MM-dd")  + "') and ('" + Tdate.ToString("yyyy-MM-dd") + "')";




                Sql += "   ) A Left join ";
                // Subquery B adds up SR_Mtrs from JO, S and PR entries for each (SR_RefId,
                // SR_ItemId, SR_SRNo, SR_RefType). These are the metres booked against a source
                // entry.
                Sql += "  (select SR_SRNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Mtrs) RcvdMtrs from stock_reference where SR_Type in ('JO','S','PR')  ";

                if (!(ItemId <= 0))
                {
                    // The item filter is repeated so fewer rows are grouped. The join below
                    // already requires the items to match, so the joined rows are the same either
                    // way.
                    Sql = Sql + " and SR_ItemId = " + ItemId + "  ";
                }
                Sql += "  Group by SR_RefId,SR_ItemId,SR_SrNo,SR_RefType) B on ";
                // Worked example: a P entry with SR_Id 40, item 7 and serial 2 matches the JO, S
                // or PR entries carrying SR_RefId 40, SR_RefType 'P', item 7 and serial 2. Entries
                // of 10 and 15 metres give RcvdMtrs 25. B is grouped on all four join keys, so
                // each A row meets at most one B row. The left join leaves RcvdMtrs NULL when
                // nothing has been received.
                Sql += " A.SR_ItemId = B.SR_ItemId and A.SR_SRNo = B.SR_SrNo and B.SR_RefId = A.SR_Id  and B.SR_RefType = A.SR_Type";

                // Rows come out grouped by item name, then by challan date and invoice number.
                Sql += "  order by  A.ItemName ,A.IM_Date,A.IM_InvoiceNo  ";

                 

                // The connection is opened only after the SQL is complete, and it too is kept in
                // the shared cn field.
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter adpt = new MySqlDataAdapter(Sql, this.cn);
                if (PInvNo != "")
                {
                    // The parameters are bound under the same conditions that added their
                    // placeholders, so each placeholder in the SQL gets a value.
                    adpt.SelectCommand.Parameters.AddWithValue("@PInvNo", PInvNo + "%");
                }
                if (InvNo != "")
                {
                    adpt.SelectCommand.Parameters.AddWithValue("@InvNo", InvNo ?? "");
                }
                // Fill adds rows to the table the caller passed in and keeps any rows already
                // there, so a caller wanting a fresh result must clear it first.
                adpt.Fill(dt);

            }
            catch (Exception ex)
            {
                // Nothing signals failure back to the caller except the dialog, and dt keeps
                // whatever rows were filled before the error.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
