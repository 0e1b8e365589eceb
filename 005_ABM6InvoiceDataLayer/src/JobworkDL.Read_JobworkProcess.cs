/*
 * Loads one jobwork record by its id and returns it as a Jobwork object, or null if anything
 * throws. A single SQL statement joins the master row with three account names, a city, and
 * per-document quantity totals from jobwork_transaction, and left-joins a separate total of
 * transaction metres whose IT_RefId points at the same id. Each column of the result row is copied
 * into a matching Jobwork property. On an exception the reader is closed, the error is shown in a
 * message box and written to the log before null is returned, so callers must tell null (failure)
 * apart from a default-valued Jobwork (no matching row).
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using Microsoft.Office.Interop.Excel;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


        /// <summary>
        /// Gives three outcomes: a filled Jobwork when the query returns a row; a Jobwork left at
        /// its default values when no row matches (the inner joins drop the master row if any
        /// joined account, detail or transaction total is missing); and null when the query or any
        /// conversion throws.
        /// </summary>
        public Jobwork Read_JobworkProcess(Int64 Id)
        {
            // Declared outside the try so the catch block can still close the reader if the
            // failure happens after ExecuteReader.
            MySqlDataReader dr = null;
            try
            {

                // Sets the class-level connection field cn; the command below runs on it and the
                // method does not close it.
                cn = objCmp.ConnectForReader(0);
                // The statement is built from two derived tables: JO holds the master row with its
                // joined names and transaction totals, and JI holds the metres total of rows that
                // refer back to this id.
                String sql = "";
                Jobwork aJobworkDef = new Jobwork();
                sql += " select  * from ";
                // account_master is joined three times under different aliases, so the customer,
                // supplier and sales account names come back as WorkerName, SuppName and SalesAcc,
                // and account_detail supplies the customer's city.
                sql += " (select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                sql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                // TB collapses each document's transaction rows into one row of sums keyed by
                // IT_Id; for example, rows with IT_Mtrs 10 and 15 give BillingQty 25. A master row
                // with no transaction rows has no TB row and so drops out of the inner join.
                sql += "  (select sum(IT_Mtrs) BillingQty,sum(IT_RMMtrs) RvcdQty,sum(IT_RMcut) Rejection,sum(IT_Cut) Sortage   ,sum(IT_InvQty) TotalQty, IT_Id    from jobwork_transaction group by IT_ID) TB ";
                // These are inner joins, so the master row appears only when the customer,
                // supplier, sales account and customer detail all exist; more than one
                // account_detail row for the customer would repeat the master row.
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                sql += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                // The id is a 64-bit integer, so the text it adds is always plain digits.
                sql += " and M.IM_Id  = " + Id;
                sql += " )JO";
                // JI is an aggregate with no GROUP BY, so it always yields one row; when no
                // transaction has IT_RefId equal to the id, its sum is NULL and the left join
                // leaves Processing NULL rather than dropping the master row.
                sql += "   left join (select sum(IT_RMMtrs) Processing,IT_RefId Id from jobwork_transaction where IT_RefId = " + Id + ") JI on JO.IM_Id = JI.Id ";
                

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Returns a forward-only reader over the result; column values are then fetched by
                // name, not position.
                dr = cmd.ExecuteReader();
                // Every row overwrites the same object, so if the joins produce several rows the
                // values from the last row read are the ones returned.
                while (dr.Read())
                {
                    // Each numeric column is read as text and then converted, so a NULL column
                    // arrives as an empty string and makes Convert throw, which ends in the catch
                    // block and a null result. The columns converted this way must therefore be
                    // non-NULL.
                    aJobworkDef.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    aJobworkDef.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    aJobworkDef.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    aJobworkDef.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    aJobworkDef.Type__IM_Type = dr["IM_Type"].ToString();
                    aJobworkDef.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    aJobworkDef.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    aJobworkDef.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL column is returned as DBNull, which is not null, so the first test
                    // never filters it; the empty-string test catches it because DBNull converts
                    // to an empty string. When the date is missing the property keeps its default
                    // value.
                    if ((dr["IM_Date"] != null ) && (dr["IM_Date"].ToString() != ""))
                    {
                        aJobworkDef.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    aJobworkDef.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null ) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        aJobworkDef.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    aJobworkDef.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    aJobworkDef.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        aJobworkDef.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    aJobworkDef.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        aJobworkDef.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    aJobworkDef.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    aJobworkDef.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    aJobworkDef.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                    {
                        aJobworkDef.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    // Int32.Parse and Convert.ToInt32 behave the same on a non-empty string; both
                    // throw on an empty or non-numeric value.
                    aJobworkDef.NoOFBale__IM_NoOfBale = Int32.Parse(dr["IM_NoOfBale"].ToString());
                    aJobworkDef.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    aJobworkDef.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    aJobworkDef.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    aJobworkDef.CustomerId__IM_CustId = Int32.Parse(dr["IM_CustId"].ToString());
                    // WorkerName is the alias given to the customer's account name, so CustName
                    // carries the name of the account in IM_CustId.
                    aJobworkDef.CustName = dr["WorkerName"].ToString();
                    aJobworkDef.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    aJobworkDef.SalesAccName = dr["SalesAcc"].ToString();
                    aJobworkDef.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    aJobworkDef.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    aJobworkDef.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    aJobworkDef.SuppName = dr["SuppName"].ToString();
                    aJobworkDef.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    aJobworkDef.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    aJobworkDef.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    aJobworkDef.From__IM_From = dr["IM_From"].ToString();
                    aJobworkDef.To__IM_To = dr["IM_To"].ToString();
                    aJobworkDef.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    aJobworkDef.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    aJobworkDef.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    aJobworkDef.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    aJobworkDef.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    aJobworkDef.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    aJobworkDef.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    aJobworkDef.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    aJobworkDef.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    aJobworkDef.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    aJobworkDef.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    aJobworkDef.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    aJobworkDef.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    aJobworkDef.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // The percentage columns are kept as raw text, while each matching amount is
                    // converted to double.
                    aJobworkDef.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    aJobworkDef.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    aJobworkDef.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    aJobworkDef.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    aJobworkDef.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    aJobworkDef.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    aJobworkDef.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    aJobworkDef.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    aJobworkDef.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    aJobworkDef.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    aJobworkDef.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    aJobworkDef.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    aJobworkDef.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    aJobworkDef.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    aJobworkDef.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    aJobworkDef.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    aJobworkDef.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    aJobworkDef.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    aJobworkDef.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    aJobworkDef.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    aJobworkDef.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    aJobworkDef.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    aJobworkDef.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    aJobworkDef.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    aJobworkDef.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    aJobworkDef.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    aJobworkDef.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    aJobworkDef.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    aJobworkDef.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    aJobworkDef.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    aJobworkDef.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    aJobworkDef.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    aJobworkDef.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    aJobworkDef.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    aJobworkDef.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    aJobworkDef.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    aJobworkDef.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    aJobworkDef.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    aJobworkDef.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    aJobworkDef.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    aJobworkDef.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    aJobworkDef.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    aJobworkDef.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    aJobworkDef.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    aJobworkDef.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    aJobworkDef.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    aJobworkDef.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    aJobworkDef.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    aJobworkDef.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    aJobworkDef.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    aJobworkDef.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    aJobworkDef.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    aJobworkDef.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    aJobworkDef.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    aJobworkDef.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    aJobworkDef.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    aJobworkDef.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    aJobworkDef.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    aJobworkDef.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    aJobworkDef.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    aJobworkDef.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    aJobworkDef.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    aJobworkDef.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    aJobworkDef.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    aJobworkDef.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    aJobworkDef.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    aJobworkDef.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    aJobworkDef.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    aJobworkDef.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    aJobworkDef.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    aJobworkDef.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    aJobworkDef.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    aJobworkDef.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    aJobworkDef.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    aJobworkDef.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    aJobworkDef.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    aJobworkDef.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    aJobworkDef.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    aJobworkDef.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount come straight from the stored master row;
                    // nothing here recomputes them from the charge and tax totals.
                    aJobworkDef.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    aJobworkDef.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RefId, VoucherId and OrderId are read as 64-bit values, the same width as
                    // the id used to look the record up.
                    aJobworkDef.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    aJobworkDef.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    aJobworkDef.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    aJobworkDef.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    aJobworkDef.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as a single string; any list it holds is not split
                    // here.
                    aJobworkDef.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    aJobworkDef.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    aJobworkDef.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    aJobworkDef.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // These four quantities come from the TB sums: TotalQty from IT_InvQty,
                    // RcvdQty from IT_RMMtrs, DamagedQty from IT_RMcut and SortedQty from IT_Cut.
                    aJobworkDef.TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                    // The query's alias is spelled RvcdQty, so the column name used here has to
                    // match that spelling.
                    aJobworkDef.RcvdQty  = Convert.ToDouble(dr["RvcdQty"].ToString());
                    aJobworkDef.DamagedQty = Convert.ToDouble(dr["Rejection"].ToString());
                    aJobworkDef.SortedQty = Convert.ToDouble(dr["Sortage"].ToString());
                    // Processing is the only TB or JI column that can be NULL on a returned row,
                    // because it comes through the left join. When no transaction refers to this
                    // id, NetRcvdQty keeps its default value instead of throwing.
                    if (( dr["Processing"] != null) && (dr["Processing"].ToString() != ""))
                    {
                        aJobworkDef.NetRcvdQty = Convert.ToDouble(dr["Processing"].ToString());
                    }
                    // Mtrs takes BillingQty, the sum of IT_Mtrs over this document's transactions.
                    aJobworkDef.Mtrs = Convert.ToDouble(dr["BillingQty"].ToString());
                }
                // The reader is closed here on the success path. On an exception, control jumps
                // straight to the catch block, which closes it.
                dr.Close();
                // When the reader returned no rows this is the freshly constructed Jobwork with
                // every property still at its default.
                return aJobworkDef;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the connection or ExecuteReader failed, hence
                // the check before closing.
                if (dr != null) dr.Close();
                // The message records the runtime class name and this method's name alongside the
                // exception text and source, so log entries can be traced back to this read.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling thread until the user dismisses it, and only
                // then is the log written.
                MessageBox.Show(LogMessage);
                // The log write goes through the global log object, which must already exist when
                // this catch runs.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive null only on failure; an id with no matching row still returns a
                // non-null Jobwork.
                return null;
            }
        }
    }
}
