/*
 * Reads the open process-1 jobwork lines for one or more workers from MySQL and turns each joined
 * row into a Jobwork object with its Item filled in. A reader connection is opened into the class
 * field cn, and the comma-separated worker ids become bound parameters in an IN list. The query
 * inner-joins master, transaction, account and item rows, then left-joins a grouped sum of pieces
 * taken from 'jo-p'/'p3' rows that point back to each line. Rows are mapped field by field. On any
 * exception the reader is closed, the error is shown in a dialog and written to the log, and null
 * is returned instead of a list.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Object
        #endregion

        /// <summary>
        /// Returns one Jobwork per matching transaction line, so a master with three lines appears
        /// three times with the same Id__IM_Id. If no rows match, the list is empty. Null is
        /// returned only when an exception was caught. With a null, empty or all-comma workerId the
        /// IN list is empty, which MySQL rejects as a syntax error, so that call also ends in the
        /// catch block and returns null.
        /// </summary>
        public List<Jobwork> Read_PendingRecord_FromProcess1(string workerId)
        {
            // Declared outside the try so the catch block can still see the reader and close it.
            MySqlDataReader dr = null;
            try
            {
                // The connection is kept in the shared field cn, and the command built below runs
                // on it.
                cn = objCmp.ConnectForReader();
                string strSQL = string.Empty,
                       strId = string.Empty;
                List<Jobwork> Lst = new List<Jobwork>();
                // Empty pieces between commas are dropped, but pieces holding only blanks or
                // quotes remain; for example "'12', '15',," splits into "'12'" and " '15'".
                string[] workerIds = (workerId ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> workerParams = new List<string>();
                // One placeholder per id (@WorkerId0, @WorkerId1, ...), so the IN list always has
                // exactly as many slots as there are values bound below.
                for (int n = 0; n < workerIds.Length; n++)
                {
                    workerParams.Add("@WorkerId" + n);
                }
                // The inner part selects every master and transaction column, plus the joined
                // names under fixed aliases, which the mapping loop reads by those alias names.
                strSQL = "      SELECT * FROM (  select M.*,IT.*, A.Am_AccName WorkerName ,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName  ";
                strSQL = strSQL + "  ,B.IM_ItemName SuppName, C.AD_City City,D.AM_AccName SalesAcc      ";
                // These are comma-separated inner joins, so a line is skipped when any of the
                // joined account, detail or item rows is missing. A customer with several
                // account_detail rows yields one copy of the line per detail row.
                strSQL = strSQL + " from jobwork_master M,jobwork_transaction IT, account_master A, items B,account_detail C,account_master D ,items I,items I1  ";
                strSQL = strSQL + " where  M.IM_CustId=A.AM_AccId   ";
                strSQL = strSQL + "  and M.IM_SpartyId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId   ";
                strSQL = strSQL + "  and M.IM_SalesAccId = D.AM_AccID AND  M.IM_ID = IT.IT_ID and IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Keeps only 'JI'/'P1' rows for the given workers. Because != 'T' is never true
                // for NULL, lines whose IT_CLEARED is NULL are excluded as well.
                strSQL = strSQL + " and M.IM_CustId  in (" + string.Join(",", workerParams) + ")   and IT.IT_CLEARED != 'T' AND M.IM_Prefix = 'JI' AND M.IM_Suffix = 'P1'  ) A";
                // The left join adds RCVDPcs, the total IT_PCS of 'jo-p'/'p3' lines whose challan
                // id, item and ref serial match this line's IT_ID, item and serial. A line with no
                // such rows still appears, with RCVDPcs NULL.
                strSQL = strSQL + "    left join (SELECT SUM(JT.IT_PCS) RCVDPcs,JT.IT_challanID,MAX(JM.IM_ID AND JT.IT_ID) , JT.it_itemid,JT.it_refsrno FROM  ";
                strSQL = strSQL + "  jobwork_transaction JT, jobwork_master JM WHERE JM.IM_ID = JT.IT_ID AND  JM.IM_SUFFIX = 'p3'  ";
                strSQL = strSQL + "  and jm.im_prefix = 'jo-p'  GROUP BY JT.it_itemid,JT.it_refsrno,JT.it_CHALLANID)B ON B.IT_challanID = A.IT_ID  and B.it_itemid = A.IT_ItemId and B.it_refsrno = A.IT_Srno   ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                for (int n = 0; n < workerIds.Length; n++)
                {
                    // Blanks and single quotes are trimmed from each id, so a quoted list like
                    // "'12','15'" binds 12 and 15. The values are bound as strings and compared
                    // against IM_CustId by MySQL.
                    cmd.Parameters.AddWithValue(workerParams[n], workerIds[n].Trim(' ', '\''));
                }
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Jobwork o = new Jobwork();
                    // Numeric columns go through ToString and then a parse. A NULL column reads as
                    // DBNull, whose text is empty, so the parse throws and the whole call returns
                    // null rather than skipping the row.
                    o.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    strId = strId + o.Id__IM_Id.ToString() + ",";
                    o.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    o.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    o.Type__IM_Type = dr["IM_Type"].ToString();
                    o.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    o.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    o.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL date column gives an empty string and is skipped, so the date
                    // property keeps whatever value a new Jobwork starts with.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        o.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    o.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        o.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    o.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    o.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        o.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    o.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        o.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    o.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    o.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    o.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same on these strings: an empty or
                    // non-numeric value throws.
                    o.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    o.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    o.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    o.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    o.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // WorkerName is the account name of IM_CustId, taken from the account_master
                    // join.
                    o.CustName = dr["WorkerName"].ToString();
                    o.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    o.SalesAccName = dr["SalesAcc"].ToString();
                    o.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    o.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    o.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // SuppName is the item name from items B, matched on IM_SpartyId; it does not
                    // come from an account table.
                    o.SuppName = dr["SuppName"].ToString();
                    o.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    o.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    o.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    o.From__IM_From = dr["IM_From"].ToString();
                    o.To__IM_To = dr["IM_To"].ToString();
                    o.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    o.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    o.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    o.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    o.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    o.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    o.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    o.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    o.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                    o.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    o.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    o.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amounts are turned into text and parsed back with the current thread
                    // culture, so the decimal separator the reader produces must be one that
                    // culture accepts.
                    o.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    o.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percent fields stay as raw text and are not parsed, so a NULL percent
                    // becomes an empty string instead of throwing.
                    o.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    o.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    o.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    o.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    o.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    o.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    o.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    o.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    o.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    o.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    o.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    o.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    o.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    o.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());

                    // Each stage total is read before its group of five tax or charge entries,
                    // following the column order of the master row.
                    o.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    o.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    o.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    o.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    o.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    o.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString(); ;
                    o.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    o.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    o.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    o.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    o.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    o.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    o.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    o.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    o.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    o.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());

                    o.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    o.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    o.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    o.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    o.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    o.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    o.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    o.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    o.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    o.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    o.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    o.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    o.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    o.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    o.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    o.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());

                    o.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // The lower-case 'tax' prefix is the actual property name on Jobwork for taxes
                    // 06 to 10.
                    o.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    o.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    o.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    o.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    o.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    o.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    o.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    o.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    o.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    o.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    o.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    o.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    o.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    o.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    o.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());

                    o.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    o.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    o.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    o.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    o.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    o.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    o.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    o.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    o.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    o.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    o.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    o.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    o.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    o.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    o.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    o.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());

                    o.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount follow the last stage total and are parsed the
                    // same way as the other amounts.
                    o.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    o.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    o.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    o.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // RefId and VoucherId are parsed as 64-bit values, like the master Id, and a
                    // NULL in either aborts the read.
                    o.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    o.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    o.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    o.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    o.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    o.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // o.Item is written without being created here, so it must already exist on a
                    // new Jobwork; otherwise this line throws and the call returns null.
                    o.Item.ItemId__IT_ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    o.Item.ItemName = dr["ItemName"].ToString();
                    // Item fields come from the transaction row IT, while ItemName comes from
                    // items I, matched on IT_ItemId.
                    o.Item.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    // NetAmt is a master column even though it is set among the Item fields, so
                    // every line of one master carries the same value.
                    o.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    o.Item.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    // IT_SrNo is also one of the three left-join keys, so it ties this row to its
                    // received-pieces total.
                    o.Item.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    // RCVDPcs is NULL when the left join found no matching rows, and RcvdPcs then
                    // keeps its initial value instead of being set to zero here.
                    if (dr["RCVDPcs"] != null && dr["RCVDPcs"].ToString() != "")
                    {
                        o.Item.RcvdPcs = Convert.ToDouble(dr["RCVDPcs"].ToString());
                    }
                    // Rows are added in the order the reader returns them; the query has no ORDER
                    // BY.
                    Lst.Add(o);
                }
                // The reader is closed here on success and in the catch block when reading throws.
                dr.Close();
                // The list is returned only after the reader is closed, so callers get fully built
                // objects and no open reader.
                return Lst;
            }
            catch (Exception ex)
            {
                // dr is still null if the failure came before ExecuteReader, for example in the
                // connect call or the SQL itself, so the check avoids a second exception here.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // This builds text such as "Err ~ JobworkDL ~  Read_PendingRecord_FromProcess1()
                // :   <message> Source : <source>", using the runtime type name and the current
                // method name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog blocks until the user closes it, and only then is the message written
                // to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, not an empty list, tells callers that the read failed rather than that
                // nothing was pending.
                return null;
            }
        }
    }
}
