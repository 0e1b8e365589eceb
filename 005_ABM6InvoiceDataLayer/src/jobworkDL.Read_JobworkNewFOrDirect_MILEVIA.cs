/*
 * Loads jobwork invoice headers for a comma-separated list of ids from MySQL and turns each result
 * row into a Jobwork object. The method builds one SQL text that joins the header to four account
 * lookups and to a per-invoice summary of its transaction rows, binds each id as its own
 * parameter, and reads the rows through the connection held in the class member cn. Each row is
 * copied field by field into a new Jobwork. On any exception the reader is closed, a message is
 * built in the class member LogMessage, shown to the user and written through oGlobal.objLog, and
 * the caller receives null instead of a list.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

using LorraTor;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns one Jobwork per jobwork_master row whose IM_Id is in the comma-separated Id
        /// list, or null after any failure (the error is shown and logged). An empty list means no
        /// id matched, which differs from null.
        /// </summary>
        public List<Jobwork> Read_JobworkNewFOrDirect_MILEVIA(string Id)
        {
            // Declared outside the try block so the catch block can still see and close a reader
            // that was opened before the failure.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the shared member cn, which the command built below
                // runs on.
                cn = objCmp.ConnectForReader();
                String Str = "";

                // Created before the query runs, so a query that matches nothing still returns
                // this empty list rather than null.
                List<Jobwork> list = new List<Jobwork>();



                // M.* and TB.* put the raw IM_ and summary columns into each row under their own
                // names. The four aliases give the looked-up names unique column names, because
                // account_master is joined three times.
                Str += " select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // The tables are listed with commas and joined in the WHERE clause, so every link
                // below is an inner join.
                Str += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,";
                // The derived table sums every jobwork_transaction row per IT_ID, so each invoice
                // header carries its own piece and metre totals. Because it is an inner join, an
                // invoice with no transaction rows is dropped from the result.
                Str += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs, IT_Id   from jobwork_transaction group by IT_ID) TB  ";
                // All joins here are inner joins: a header whose customer, supplier or sales
                // account has no account_master row, or whose customer has no account_detail row,
                // is not returned. More than one account_detail row for a customer returns that
                // invoice more than once.
                Str += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                // Ties each summary row to its header. Without this condition every header would
                // pair with every summary row.
                Str += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";

                // A null Id is treated as an empty string, which still splits into one empty
                // element. The IN list therefore always has at least one parameter and the SQL
                // stays valid.
                string[] idList = (Id ?? "").Split(',');
                // Collects the placeholder list that goes inside IN (...).
                string idParams = "";
                // Builds one placeholder per id, for example "5,7,9" gives "@Id0,@Id1,@Id2". The
                // parameter loop below must use the same names in the same order.
                for (int n = 0; n < idList.Length; n++)
                {
                    // A comma goes before every placeholder except the first, so the list has no
                    // leading or trailing comma.
                    if (n > 0)
                        idParams += ",";
                    idParams += "@Id" + n;
                }
                // The ids are passed as parameters, not pasted into the SQL. Only the generated
                // placeholder names are concatenated into the text.
                Str = Str + " and M.IM_Id  in (" + idParams + ")";

                // The command is created only after the SQL text is final, because the parameters
                // added next must match placeholders that already exist in it.
                MySqlCommand cmd = new MySqlCommand(Str, cn);
                // Uses the same bounds as the placeholder loop, so each @IdN gets exactly one
                // value. For example, "5, '7'" binds @Id0 to 5 and @Id1 to 7.
                for (int n = 0; n < idList.Length; n++)
                {
                    // Spaces and single quotes are trimmed so that a quoted list such as "'5','7'"
                    // still binds as 5 and 7. The value is bound as a string and MySQL converts it
                    // when comparing with IM_Id.
                    cmd.Parameters.AddWithValue("@Id" + n, idList[n].Trim().Trim('\''));
                }
                // If any step below throws, the catch block closes the reader before returning.
                dr = cmd.ExecuteReader();
                // Each Read moves to the next joined row. The SQL has no ORDER BY, so the list
                // follows whatever order MySQL returns.
                while (dr.Read())
                {
                    // A fresh object for every row, so list entries never share state.
                    Jobwork objItem = new Jobwork();

                    // Numeric columns are converted through their string form. A NULL column reads
                    // as an empty string, and Convert then throws a FormatException, so one NULL
                    // number fails the whole call with null.
                    objItem.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // The machine id comes from the stored row, not from the running session.
                    objItem.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objItem.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objItem.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objItem.Type__IM_Type = dr["IM_Type"].ToString();
                    objItem.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objItem.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // The invoice number is an int, while IM_Id above is read as a long.
                    objItem.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Only the date columns are guarded. A NULL date leaves the property at its
                    // default value instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // The date round-trips through text, so ToString and ToDateTime both use
                        // the current culture and agree with each other.
                        objItem.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objItem.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objItem.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());

                    }
                    objItem.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objItem.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objItem.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); ;
                    }
                    objItem.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objItem.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    objItem.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objItem.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objItem.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse fails here in the same way as Convert.ToInt32 does, because the
                    // string from ToString is empty but never null.
                    objItem.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objItem.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // The customer-side party id is kept separate from IM_CustId, which is read
                    // two lines below.
                    objItem.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objItem.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // This is the same id that the SQL used to join account A and account_detail
                    // C.
                    objItem.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // The customer name comes from the WorkerName alias of account A, which is
                    // joined on IM_CustId.
                    objItem.CustName = dr["WorkerName"].ToString();
                    // The supplier-side party id pairs with IM_SuppId, whose name comes from
                    // account B.
                    objItem.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    // SalesAcc is the name from account D, joined on the IM_SalesAccId value read
                    // on the next line.
                    objItem.SalesAccName = dr["SalesAcc"].ToString();
                    objItem.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objItem.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objItem.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // SuppName is the name from account B, joined on IM_SuppId.
                    objItem.SuppName = dr["SuppName"].ToString();
                    objItem.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objItem.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objItem.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objItem.From__IM_From = dr["IM_From"].ToString();
                    objItem.To__IM_To = dr["IM_To"].ToString();
                    objItem.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objItem.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objItem.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objItem.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objItem.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objItem.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objItem.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objItem.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objItem.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objItem.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objItem.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objItem.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Starts the first amount block: TotalAmt01 followed by charges 01 to 05, each
                    // with a description, a percentage text and an amount.
                    objItem.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objItem.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // The Perc columns are kept as strings, while the matching Amt columns are
                    // parsed to double.
                    objItem.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objItem.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objItem.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objItem.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objItem.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objItem.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objItem.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objItem.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objItem.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objItem.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objItem.Charges04Amt__IM_Charges04Amt =Convert.ToDouble( dr["IM_Charges04Amt"].ToString());
                    objItem.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objItem.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objItem.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    // TotalAmt02 comes before taxes 01 to 05, which follow the same description,
                    // percentage and amount pattern.
                    objItem.TotalAmt02__IM_TotalAmt02 =Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objItem.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objItem.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objItem.Tax01Amt__IM_Tax01Amt = Convert.ToDouble( dr["IM_Tax01Amt"].ToString());
                    objItem.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objItem.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objItem.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objItem.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objItem.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objItem.Tax03Amt__IM_Tax03Amt =Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objItem.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objItem.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objItem.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objItem.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objItem.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objItem.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    // TotalAmt03 comes before charges 06 to 10.
                    objItem.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objItem.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objItem.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objItem.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objItem.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objItem.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objItem.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objItem.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objItem.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objItem.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objItem.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objItem.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objItem.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objItem.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objItem.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objItem.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    // TotalAmt04 comes before taxes 06 to 10. Their description properties begin
                    // with a lowercase "tax" on the Jobwork type.
                    objItem.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objItem.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objItem.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objItem.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objItem.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objItem.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objItem.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objItem.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objItem.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objItem.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objItem.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objItem.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objItem.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objItem.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objItem.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objItem.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    // TotalAmt05 comes before charges 11 to 15, the last charge block.
                    objItem.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objItem.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objItem.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objItem.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objItem.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objItem.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objItem.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objItem.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objItem.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objItem.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objItem.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objItem.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objItem.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objItem.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objItem.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objItem.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objItem.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored. No amounts are recomputed
                    // here.
                    objItem.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objItem.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RefId and VoucherId are read as long, like IM_Id.
                    objItem.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    objItem.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objItem.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objItem.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objItem.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // The challan id column is copied as raw text, with no splitting or parsing.
                    objItem.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objItem.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objItem.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // totalQty is the summed IT_pcs, not IT_TotalPcs. The summed IT_TotalPcs goes
                    // into NetRcvdQty below.
                    objItem.TotalQty = Convert.ToDouble(dr["totalQty"].ToString());
                    // These come from SUM in the summary table. If every summed value in a group
                    // is NULL, SUM gives NULL, the string is empty, and the conversion throws.
                    objItem.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    objItem.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                    objItem.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                    objItem.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());

                    // Metre totals are summed in the same summary table as the piece counts, so
                    // they cover every transaction row of the invoice.
                    objItem.Mtrs = Convert.ToDouble(dr["totalMtrs"].ToString());
                    objItem.RMMtrs  = Convert.ToDouble(dr["totalRMMtrs"].ToString());


                    // An item is added only after all of its fields convert. A failure partway
                    // through a row discards the whole list, not just that row.
                    list.Add(objItem);
                }
                // The reader is closed on the success path before returning, because the MySQL
                // connector allows only one open reader per connection.
                dr.Close();
                return list;
            }
            catch (Exception exc)
            {
                // dr is still null if the failure happened before ExecuteReader, for example while
                // connecting or building the command, so it is tested first.
                if (dr != null) dr.Close();
                // The message has the form "Err ~ JobworkDL ~  Read_JobworkNewFOrDirect_MILEVIA()  :
                // <message> Source : <source>". It is shown in a message box before it is logged,
                // so the log is written only after the user closes the dialog.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                // MessageBox.Show blocks the calling thread until the dialog is dismissed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal, so callers must test for it before iterating.
                return null;
            }
        }
    }
}
