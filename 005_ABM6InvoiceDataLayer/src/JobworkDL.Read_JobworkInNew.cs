/*
 * Loads one jobwork header together with its customer, supplier and sales account names and the
 * summed quantities of its transaction lines, and returns them as a Jobwork object.
 * Read_JobworkInNew builds a single SQL text that joins the master row to account_master three
 * times, to account_detail and to jobwork_transaction, filters it by the given Id and groups it on
 * the transaction key, so at most one row comes back. Each column of that row is then copied into
 * the matching property by parsing its string form. The method uses the cn, objCmp, LogMessage and
 * oGlobal fields of the partial class. It returns a default Jobwork when nothing matches and null
 * when any step throws.
 */
using LorraTor;
using ABM6_Invoice.Defination;
using System;

using System.Data.SqlClient;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Id is matched against the master key IM_Id. There are three outcomes: a filled object, a
        /// Jobwork with default values when no row matches, or null after an exception has been
        /// shown and logged. A caller can tell "not found" from failure only by checking for null
        /// and then testing a field such as Id__IM_Id.
        /// </summary>
        public Jobwork Read_JobworkInNew(Int64 Id)
        {
            // Declared outside the try block so that the catch block can still close the reader if
            // the failure happens after it was opened.
            MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the shared cn field, and the command below runs on
                // that field.
                cn = objCmp.ConnectForReader(0);
                String cmdText = "";
                // Created before the query runs, so a query that returns no rows still hands back
                // this default object rather than null.
                Jobwork oObj = new Jobwork();

                // M.* brings every jobwork_master column. A, B and D are the same account_master
                // table read three times, for the customer, supplier and sales account names. The
                // aliases WorkerName, SuppName and SalesAcc are the keys the reader uses below.
                cmdText += " select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,  ";
                // These sums cover every transaction row of the jobwork. For example, two lines
                // with IT_pcs 10 and 15 give totalQty 25. IT_PTS is summed under the alias
                // TotalRoundOff.
                cmdText += "  sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, sum(IT_PTS) TotalRoundOff,IT_Id  ";
                // Tables listed with commas and linked in WHERE act as inner joins. If the
                // customer, supplier, sales account, customer detail row or every transaction row
                // is absent, the query returns no row at all.
                cmdText += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , jobwork_transaction TB";

                // The customer id links both to A, for the name, and to C, for the detail row. The
                // supplier id links to B.
                cmdText += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                // Transaction rows are tied to the master through IT_Id = IM_Id.
                cmdText += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                cmdText += " and M.IM_Id  = @Id";
                // IT_Id equals IM_Id, and IM_Id is fixed to @Id, so every joined row has the same
                // IT_Id. The grouping therefore yields a single row whose sums cover all the
                // lines.
                cmdText += " group by TB.IT_ID ";

                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                // The Id is sent as a command parameter instead of being concatenated into the SQL
                // text.
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();
                // With at most one grouped row, this loop body runs once or not at all.
                while (dr.Read())
                {
                    oObj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oObj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oObj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oObj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oObj.Type__IM_Type = dr["IM_Type"].ToString();
                    oObj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oObj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oObj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Only the date columns are guarded. The reader returns DBNull rather than a
                    // null reference for a NULL column, so the emptiness test is what skips it and
                    // leaves the date property at its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        oObj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    oObj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        oObj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    oObj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    oObj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        oObj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    oObj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        oObj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    oObj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oObj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oObj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same here, because the argument is
                    // always a string from ToString() and never a null reference.
                    oObj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    oObj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oObj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oObj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    oObj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName is filled from the WorkerName alias, which is the account_master
                    // name for IM_CustId.
                    oObj.CustName = dr["WorkerName"].ToString();
                    oObj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oObj.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString());
                    oObj.SalesAccName = dr["SalesAcc"].ToString();
                    oObj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oObj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oObj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    oObj.SuppName = dr["SuppName"].ToString();
                    oObj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oObj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oObj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oObj.From__IM_From = dr["IM_From"].ToString();
                    oObj.To__IM_To = dr["IM_To"].ToString();
                    oObj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oObj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oObj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oObj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oObj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oObj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oObj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oObj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oObj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oObj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oObj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oObj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amount columns are turned into text and parsed back with the current
                    // culture. Both steps use the same culture, so the decimal separator matches
                    // within one run.
                    oObj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oObj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as raw strings, while the matching amount
                    // columns are parsed to double.
                    oObj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oObj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oObj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oObj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oObj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oObj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oObj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oObj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oObj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oObj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oObj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oObj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oObj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oObj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    oObj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oObj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oObj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oObj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oObj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oObj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oObj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oObj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oObj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oObj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oObj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oObj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oObj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oObj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oObj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oObj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oObj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oObj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oObj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oObj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oObj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oObj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oObj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oObj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oObj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oObj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oObj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oObj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oObj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oObj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oObj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oObj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oObj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    oObj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oObj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oObj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oObj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oObj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oObj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oObj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oObj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oObj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oObj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oObj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oObj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oObj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oObj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oObj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oObj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oObj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oObj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oObj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oObj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oObj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oObj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oObj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oObj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oObj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oObj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oObj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oObj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oObj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oObj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oObj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oObj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RoundOff comes from the master column IM_RndOff. It is separate from
                    // TotalRoundOff, which is summed from the transaction lines.
                    oObj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oObj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oObj.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    oObj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    oObj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    oObj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oObj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oObj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    oObj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    oObj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oObj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // From here on the values come from the aggregate aliases, not from master
                    // columns. A SUM over lines whose values are all NULL is itself NULL and
                    // throws here, like any other unparsable number.
                    oObj.InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    oObj.TotalQty = Convert.ToDouble(dr["totalQty"].ToString());
                    oObj.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    oObj.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                    oObj.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                    // NetRcvdQty reads the alias TotalPcs, which is the sum of IT_TotalPcs, not
                    // the sum of IT_pcs.
                    oObj.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                    oObj.TotalRoundOff = Convert.ToDouble(dr["TotalRoundOff"].ToString());
                }
                // Only the reader is closed on the success path. The connection held in cn is not
                // touched here.
                dr.Close();
                return oObj;
            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <runtime class name> ~ Read_JobworkInNew() :
                // <exception message> Source : <exception source>". GetType() reports the runtime
                // type, so a derived class would show its own name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the method does not return until the user closes
                // the box. Only after that is the message written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // dr is still null if the failure happened before ExecuteReader. It may already be
                // closed if the failure came after the close on the success path.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // Null marks a failure and is distinct from the default Jobwork returned when no
                // row matches.
                return null;
            }
        }

    }
}
