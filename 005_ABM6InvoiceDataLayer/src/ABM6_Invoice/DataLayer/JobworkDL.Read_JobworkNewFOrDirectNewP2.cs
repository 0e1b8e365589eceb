/*
 * Loads jobwork master records whose ids appear in a comma-separated list. Each record is joined
 * to the customer account, an item row, the customer's account detail, a sales account, and
 * per-record totals from the transaction lines. The method builds a parameterised IN list from the
 * split ids, runs the query on the connection held in the field cn, and copies the columns of each
 * result row into a new Jobwork. A NULL or non-numeric value in any numeric column makes its
 * conversion throw, and that fails the whole call. On any exception the message is shown in a
 * dialog, written to the exception log, and null is returned instead of a list.
 */
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using LorraTor;
using ABM6_Invoice.Defination;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        public List<ABM6_Invoice.Defination.Jobwork> Read_JobworkNewFOrDirectNewP2(string Id, string JID)  
        {
            // Declared outside the try so the catch block can still close a reader that was opened
            // before the failure.
            MySqlDataReader dr = null;
            try
            {
                // cn is a class field shared across JobworkDL, so this assignment replaces
                // whatever connection it held before; the command built below runs on it.
                cn = objCmp.ConnectForReader(0);
                string str = "";
                // Filled in row order by the read loop and returned as is, so an id list that
                // matches nothing yields an empty list, not null.
                List<Jobwork> employees = new List<Jobwork>();

                // A null Id is treated as an empty string, and Split on "" still returns one empty
                // element, so the query always has at least one placeholder and never ends in "in
                // ()". For example, "12, 15" splits into "12" and " 15".
                string[] idParts = (Id ?? "").Split(',');
                List<string> idNames = new List<string>();
                for (int i = 0; i < idParts.Length; i++)
                {
                    // Placeholder names are positional: "12, 15" gives @id0 and @id1, so a list of
                    // any length gets one parameter per entry and no id value is pasted into the
                    // SQL text.
                    idNames.Add("@id" + i);
                }

                // M.* and TB.* bring every jobwork_master and aggregate column into the row, and
                // the four aliases carry names from the joined tables; the reader below looks
                // columns up by these names, so renaming an alias means changing the matching
                // dr[...] lookup too.
                str += " select M.*,TB.*, A.Am_AccName WorkerName ,B.IM_ItemName SuppName, C.AD_City City,D.AM_AccName SalesAcc   ";
                str += "   from jobwork_master M, account_master A, items B,account_detail C,account_master D , ";
                // TB has one row per IT_ID holding the sums of pieces, rate and subtotal over all
                // transaction lines with that id, so a master record is not repeated once per
                // line. For example, two lines with IT_pcs 3 and 5 give totalQty 8.
                str += "(select sum(IT_pcs) totalQty,sum(IT_Rate) Rate,sum(IT_SubTotal) SubTotal, IT_Id from jobwork_transaction group by IT_ID) TB ";
                // The comma joins act as inner joins. A master record appears only if its
                // customer, item, account detail, sales account and at least one transaction line
                // all match, and it appears once for each account_detail row of that customer.
                str += " where  M.IM_CustId=A.AM_AccId  and M.IM_SpartyId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId    and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id   ";
                // Only placeholder names go into the SQL text; the id values themselves are bound
                // in the loop after the command is created.
                str += " and M.IM_Id  in (" + string.Join(",", idNames) + ")";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                for (int i = 0; i < idParts.Length; i++)
                {
                    // Index i pairs each placeholder with the part at the same position. Each part
                    // is trimmed, so " 15" binds as "15", and an empty part, such as the middle of
                    // "12,,15", binds as an empty string.
                    cmd.Parameters.AddWithValue(idNames[i], idParts[i].Trim());
                }
                // The reader is closed here on success and in the catch when reading throws.
                dr = cmd.ExecuteReader();
                // Each iteration handles one joined row. The lookups below go by column name, so
                // their order among themselves does not matter, but all of them run for every row.
                while (dr.Read())
                {
                    Jobwork employee = new Jobwork();
                    // dr[...].ToString() turns a database NULL into an empty string, and
                    // Convert.ToInt64 or Convert.ToInt32 of an empty string throws a
                    // FormatException. That sends control to the catch and discards the rows
                    // already read. The same holds for every numeric field below.
                    employee.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    employee.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    employee.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    employee.Type__IM_Type = dr["IM_Type"].ToString();
                    employee.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    employee.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    employee.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The reader's indexer returns DBNull.Value rather than null for a NULL
                    // column, and Convert.ToString of DBNull gives an empty string. So it is the
                    // second test that skips NULL dates and leaves Date__IM_Date unassigned here.
                    // The other three dates use the same guard.
                    if (dr["IM_Date"] != null && Convert.ToString(dr["IM_Date"]) != "")
                    {
                        // The value is formatted to text and parsed back with Convert.ToDateTime,
                        // both under the current culture.
                        employee.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    employee.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && Convert.ToString(dr["IM_EntryDate"]) != "")
                    {
                        employee.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    employee.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    employee.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && Convert.ToString(dr["IM_ChallanDate"]) != "")
                    {
                        employee.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    employee.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && Convert.ToString(dr["IM_LRDate"]) != "")
                    {
                        employee.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    employee.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    employee.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    employee.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls here: an empty or non-numeric
                    // IM_NoOfBale throws and fails the whole call.
                    employee.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    employee.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    employee.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    employee.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    employee.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the account_master name
                    // matched on IM_CustId.
                    employee.CustName = dr["WorkerName"].ToString();
                    employee.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    // SalesAccName comes from the second account_master join, alias D, matched on
                    // IM_SalesAccId.
                    employee.SalesAccName = dr["SalesAcc"].ToString();
                    employee.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    employee.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    employee.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // SuppName is the items name matched on IM_SpartyId, while SuppId__IM_SuppId
                    // above is copied straight from its master column with no lookup.
                    employee.SuppName = dr["SuppName"].ToString();
                    employee.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    employee.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    employee.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    employee.From__IM_From = dr["IM_From"].ToString();
                    employee.To__IM_To = dr["IM_To"].ToString();
                    employee.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    employee.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    employee.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    employee.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    employee.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    employee.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    employee.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    employee.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    employee.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    employee.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    employee.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    employee.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    employee.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    employee.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // The Perc fields, by contrast, are kept as text, so a NULL percentage arrives
                    // as an empty string without error.
                    employee.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    employee.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    employee.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    employee.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    employee.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    employee.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    employee.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    employee.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    employee.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    employee.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    employee.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    employee.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    employee.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    employee.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    employee.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    employee.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    employee.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    employee.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    employee.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    employee.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    employee.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    employee.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    employee.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    employee.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    employee.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    employee.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    employee.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    employee.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    employee.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    employee.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    employee.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    employee.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    employee.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    employee.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    employee.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    employee.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    employee.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    employee.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    employee.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    employee.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    employee.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    employee.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    employee.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    employee.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    employee.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    employee.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    employee.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    employee.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    employee.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    employee.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    employee.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    employee.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    employee.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    employee.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    employee.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    employee.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    employee.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    employee.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    employee.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    employee.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    employee.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    employee.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    employee.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    employee.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    employee.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    employee.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    employee.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    employee.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    employee.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    employee.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    employee.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    employee.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    employee.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    employee.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    employee.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    employee.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    employee.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    employee.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    employee.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    employee.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    employee.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RefId and VoucherId are read as 64-bit values, like IM_Id, while the other
                    // id columns go through Convert.ToInt32.
                    employee.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    employee.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    employee.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    employee.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    employee.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    employee.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    employee.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    employee.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // The last three values come from the TB aggregate, not from jobwork_master:
                    // InvQty is the summed IT_pcs for this record.
                    employee.InvQty = Convert.ToDouble(dr["totalQty"].ToString());
                    // NetRcvdQty is filled from the Rate alias, the sum of IT_Rate over the
                    // record's lines, so two lines at rates 10 and 12 give 22.
                    employee.NetRcvdQty = Convert.ToDouble(dr["Rate"].ToString());
                    // NetAmt__IM_NetAmt takes the summed IT_SubTotal and not a master column.
                    employee.NetAmt__IM_NetAmt = Convert.ToDouble(dr["SubTotal"].ToString());
                    employees.Add(employee);
                }
                // Reached only when every row converted. The reader is closed before returning
                // because a MySQL connection allows one open reader at a time.
                dr.Close();
                return employees;
            }
            catch (Exception err)
            {
                // dr is still null if the failure came from getting the connection, building the
                // command or executing it, which is why it is checked before closing.
                if (dr != null) dr.Close();
                // The message names the runtime class and this method, for example "Err ~
                // JobworkDL ~  Read_JobworkNewFOrDirectNewP2()  :   " followed by the exception
                // message and source. It is stored in the LogMessage field, so it stays readable
                // after the call.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show blocks until the user dismisses the dialog, so the log entry is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null, not an empty list, signals failure, and any rows read before the
                // exception are dropped.
                return null;
            }
        }
    }
}
