/*
 * Loads one jobwork record by id, limited to suffix 'P2', and returns it as a Jobwork object. A
 * single SQL statement joins the master row to account, city and item names, and LEFT JOINs per-id
 * totals from the transaction table. The one result row is then copied field by field onto the
 * object. If nothing matches, a newly constructed Jobwork with default values comes back. If any
 * step throws, the error text is shown in a message box and written to the exception log, and null
 * is returned, so callers can tell a failure from a record that was not found.
 */
using System;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ABM6_Invoice.DataLayer
{
  public partial class JobworkDL
  {



    /// <summary>
    /// Id is appended to the SQL text as the decimal digits of the Int64, with a leading minus sign
    /// for negative values. For example, 125 adds "M.IM_Id = 125" to the filter.
    /// </summary>
    public Jobwork Read_JobworkInNew_SOLMEREX_p2(Int64 Id)
    {
      try
      {
        // The connection is stored in the class field cn rather than a local variable, and the
        // MySqlCommand below is built on that field.
        cn = objCmp.ConnectForReader(0);
        String strSql = "";
        Jobwork objImsgp2 = new Jobwork();

        strSql += "select A.*,IfNull(TB.totalQty,0)totalQty,IfNull(TB.RcvdPcs,0)RcvdPcs,IfNull(TB.DamagedPcs,0)DamagedPcs,IfNull(TB.SortedPcs,0)SortedPcs,IfNull(TB.TotalPcs,0)TotalPcs,IfNull(TB.InvQty,0)InvQty,IfNull(TB.TotalRoundOff,0)TotalRoundOff";

        strSql += "  from (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,I.IM_ItemName ItemName  ";
        // These are comma-style inner joins, so the master row survives only if all five lookups
        // match: customer account, supplier account, customer detail, sales account, and an item
        // whose id equals IM_AgentId. If any one is missing, the query returns no row and the
        // default Jobwork is returned. If account_detail has several rows for the customer, the
        // master row repeats once per detail row.
        strSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D,items I " +
                 " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   " +
                 " and M.IM_SalesAccId = D.AM_AccID  and M.IM_AgentId = I.IM_ItemId";
        // Both conditions must hold. A master row with this id but a suffix other than 'P2' is not
        // returned by this method.
        strSql += " and M.IM_Id  = " + Id.ToString() + " and IM_Suffix = 'P2' ) A LEFT JOIN";
        // Transaction rows are summed per IT_Id across the whole table, and the grouped result is
        // then matched to the master id. For example, two rows for the same id with IT_pcs 10 and
        // 5 give totalQty 15. IT_PTS is summed as TotalRoundOff.
        strSql += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, sum(IT_PTS) TotalRoundOff,IT_Id " +
         " from jobwork_transaction group by IT_ID) TB " + 
         " ON  TB.IT_Id = A.IM_Id";

        MySqlCommand _Command = new MySqlCommand(strSql, cn);
        // The reader is disposed when the using block ends, including when a conversion inside the
        // loop throws.
        using (MySqlDataReader _Reader = _Command.ExecuteReader())
        {
        // Each row overwrites every field of the same object. With duplicate rows, the values of
        // the last row read are kept. With no rows, the object keeps its constructor defaults.
        while (_Reader.Read())
        {
          // A null column reads as DBNull, whose ToString() is "". The numeric conversions throw
          // FormatException on that, which ends in the catch block and a null result. Only the
          // four date columns are guarded against this.
          objImsgp2.Id__IM_Id = Convert.ToInt64(_Reader["IM_Id"].ToString());
          objImsgp2.MacId__IM_MacId = Convert.ToInt32(_Reader["IM_MacId"].ToString());
          objImsgp2.RecordId__IM_RecId = Convert.ToInt32(_Reader["IM_RecId"].ToString());
          objImsgp2.UserId__IM_UserId = Convert.ToInt32(_Reader["IM_UserId"].ToString());
          objImsgp2.Type__IM_Type = _Reader["IM_Type"].ToString();
          objImsgp2.Prefix__IM_Prefix = _Reader["IM_Prefix"].ToString();
          objImsgp2.Suffix__IM_Suffix = _Reader["IM_Suffix"].ToString();
          objImsgp2.InvNo__IM_InvNo = Convert.ToInt32(_Reader["IM_InvNo"].ToString());

          // A null date gives "" from ToString(), so the assignment is skipped and Date__IM_Date
          // keeps whatever value the Jobwork constructor gave it.
          if (_Reader["IM_Date"] != null && _Reader["IM_Date"].ToString() != "")
            objImsgp2.Date__IM_Date = Convert.ToDateTime(_Reader["IM_Date"].ToString());
          objImsgp2.InvoiceNumber__IM_InvoiceNo = _Reader["IM_InvoiceNo"].ToString();
          if (_Reader["IM_EntryDate"] != null && _Reader["IM_EntryDate"].ToString() != "")
            objImsgp2.EntryDate__IM_EntryDate = Convert.ToDateTime(_Reader["IM_EntryDate"].ToString());
          objImsgp2.OrderNo__IM_OrderNo = _Reader["IM_OrderNo"].ToString();
          objImsgp2.ChallanNo__IM_ChallanNo = _Reader["IM_ChallanNo"].ToString();
          if (_Reader["IM_ChallanDate"] != null && _Reader["IM_ChallanDate"].ToString() != "")
            objImsgp2.ChallanDate__IM_ChallanDate = Convert.ToDateTime(_Reader["IM_ChallanDate"].ToString());
          objImsgp2.LRNo__IM_LRNo = _Reader["IM_LRNo"].ToString();
          if (_Reader["IM_LRDate"] != null && _Reader["IM_LRDate"].ToString() != "")
            objImsgp2.LRDate__IM_LRDate = Convert.ToDateTime(_Reader["IM_LRDate"].ToString());
          objImsgp2.CustRefNo__IM_CustRefNo = _Reader["IM_CustRefNo"].ToString();
          objImsgp2.OtherRef__IM_OtherRef = _Reader["IM_OtherRef"].ToString();
          objImsgp2.BaleNo__IM_BaleNo = _Reader["IM_BaleNo"].ToString();
          // Int32.Parse and Convert.ToInt32 behave alike on a non-null string here: both throw on
          // empty or non-numeric text.
          objImsgp2.NoOFBale__IM_NoOfBale = Int32.Parse(_Reader["IM_NoOfBale"].ToString());
          objImsgp2.CashCredit__IM_CashCredit = _Reader["IM_CashCredit"].ToString();
          objImsgp2.PartyId__IM_CPartyId = Convert.ToInt32(_Reader["IM_CPartyId"].ToString());
          objImsgp2.CustomerAdd__IM_CustAdd = _Reader["IM_CustAdd"].ToString();
          objImsgp2.CustomerId__IM_CustId = Int32.Parse(_Reader["IM_CustId"].ToString());
          // CustName comes from the WorkerName alias, which is the account_master name matched on
          // IM_CustId.
          objImsgp2.CustName = _Reader["WorkerName"].ToString();
          objImsgp2.AgentId__IM_AgentId = Int32.Parse(_Reader["IM_AgentId"].ToString());
          // AgentName is filled from the items table (IM_ItemName), because the query joins
          // IM_AgentId to IM_ItemId rather than to an account.
          objImsgp2.AgentName = _Reader["ItemName"].ToString();
          // SuppPartyId is read from the master column IM_SPartyId. It is not involved in any
          // join, unlike IM_SuppId below.
          objImsgp2.SuppPartyId__IM_SPartyId = Convert.ToInt32(_Reader["IM_SPartyId"].ToString());
          objImsgp2.SalesAccName = _Reader["SalesAcc"].ToString();
          objImsgp2.SalesAccId__IM_SalesAccId = Convert.ToInt32(_Reader["IM_SalesAccId"].ToString());
          objImsgp2.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(_Reader["IM_SalesDrAccId"].ToString());
          objImsgp2.SuppId__IM_SuppId = Convert.ToInt32(_Reader["IM_SuppId"].ToString());
          objImsgp2.SuppName = _Reader["SuppName"].ToString();
          objImsgp2.SubAgentId__IM_SubAgentId = Convert.ToInt32(_Reader["IM_SubAgentId"].ToString());
          objImsgp2.HasteId__IM_HasteId = Convert.ToInt32(_Reader["IM_HasteId"].ToString());
          objImsgp2.TransportName__IM_Transport = _Reader["IM_Transport"].ToString();
          objImsgp2.From__IM_From = _Reader["IM_From"].ToString();
          objImsgp2.To__IM_To = _Reader["IM_To"].ToString();
          objImsgp2.DeliveryAt__IM_DeliveryAt = _Reader["IM_DeliveryAt"].ToString();
          objImsgp2.Freight__IM_Freight = _Reader["IM_Freight"].ToString();
          objImsgp2.Weight__IM_Weight = _Reader["IM_Weight"].ToString();
          objImsgp2.Courier__IM_Courier = _Reader["IM_Courier"].ToString();
          objImsgp2.Insurance__IM_Insurance = _Reader["IM_Insurance"].ToString();
          objImsgp2.Rno__IM_RNo = _Reader["IM_Rno"].ToString();
          objImsgp2.Remarks1__IM_Remarks1 = _Reader["IM_Remarks1"].ToString();
          objImsgp2.Remarks2__IM_Remarks2 = _Reader["IM_Remarks2"].ToString();
          objImsgp2.Remarks3__IM_Remarks3 = _Reader["IM_Remarks3"].ToString();
          objImsgp2.Note1__IM_Note1 = _Reader["IM_Note1"].ToString();
          objImsgp2.Note2__IM_Note2 = _Reader["IM_Note2"].ToString();
          objImsgp2.Note3__IM_Note3 = _Reader["IM_Note3"].ToString();
          objImsgp2.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(_Reader["IM_TotalAmt01"].ToString());
          objImsgp2.Charges01Desc__IM_Charges01Desc = _Reader["IM_Charges01Desc"].ToString();
          // Percentage columns are copied as raw strings without parsing, so a null percentage
          // becomes "" instead of throwing.
          objImsgp2.Charges01Perc__IM_Charges01Perc = _Reader["IM_Charges01Perc"].ToString();
          objImsgp2.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(_Reader["IM_Charges01Amt"].ToString());
          objImsgp2.Charges02Desc__IM_Charges02Desc = _Reader["IM_Charges02Desc"].ToString();
          objImsgp2.Charges02Perc__IM_Charges02Perc = _Reader["IM_Charges02Perc"].ToString();
          objImsgp2.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(_Reader["IM_Charges02Amt"].ToString());
          objImsgp2.Charges03Desc__IM_Charges03Desc = _Reader["IM_Charges03Desc"].ToString();
          objImsgp2.Charges03Perc__IM_Charges03Perc = _Reader["IM_Charges03Perc"].ToString();
          objImsgp2.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(_Reader["IM_Charges03Amt"].ToString());
          objImsgp2.Charges04Desc__IM_Charges04Desc = _Reader["IM_Charges04Desc"].ToString();
          objImsgp2.Charges04Perc__IM_Charges04Perc = _Reader["IM_Charges04Perc"].ToString();
          objImsgp2.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(_Reader["IM_Charges04Amt"].ToString());
          objImsgp2.Charges05Desc__IM_Charges05Desc = _Reader["IM_Charges05Desc"].ToString();
          objImsgp2.Charges05Perc__IM_Charges05Perc = _Reader["IM_Charges05Perc"].ToString();
          objImsgp2.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(_Reader["IM_Charges05Amt"].ToString());
          // The columns follow a repeating layout: a running total, then a group of five charges
          // or five taxes, each with its own description, percentage and amount. TotalAmt01
          // through TotalAmt06 separate the groups.
          objImsgp2.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(_Reader["IM_TotalAmt02"].ToString());
          objImsgp2.Tax01Desc__IM_Tax01Desc = _Reader["IM_Tax01Desc"].ToString();
          objImsgp2.Tax01Perc__IM_Tax01Perc = _Reader["IM_Tax01Perc"].ToString();
          objImsgp2.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(_Reader["IM_Tax01Amt"].ToString());
          objImsgp2.Tax02Desc__IM_Tax02Desc = _Reader["IM_Tax02Desc"].ToString();
          objImsgp2.Tax02Perc__IM_Tax02Perc = _Reader["IM_Tax02Perc"].ToString();
          objImsgp2.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(_Reader["IM_Tax02Amt"].ToString());
          objImsgp2.Tax03Des__IM_Tax03Desc = _Reader["IM_Tax03Desc"].ToString();
          objImsgp2.Tax03Perc__IM_Tax03Perc = _Reader["IM_Tax03Perc"].ToString();
          objImsgp2.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(_Reader["IM_Tax03Amt"].ToString());
          objImsgp2.Tax04Desc__IM_Tax04Desc = _Reader["IM_Tax04Desc"].ToString();
          objImsgp2.Tax04Perc__IM_Tax04Perc = _Reader["IM_Tax04Perc"].ToString();
          objImsgp2.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(_Reader["IM_Tax04Amt"].ToString());
          objImsgp2.Tax05Desc__IM_Tax05Desc = _Reader["IM_Tax05Desc"].ToString();
          objImsgp2.Tax05Perc__IM_Tax05Perc = _Reader["IM_Tax05Perc"].ToString();
          objImsgp2.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(_Reader["IM_Tax05Amt"].ToString());
          objImsgp2.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(_Reader["IM_TotalAmt03"].ToString());
          objImsgp2.Charges06Desc__IM_Charges06Desc = _Reader["IM_Charges06Desc"].ToString();
          objImsgp2.Charges06Perc__IM_Charges06Perc = _Reader["IM_Charges06Perc"].ToString();
          objImsgp2.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(_Reader["IM_Charges06Amt"].ToString());
          objImsgp2.Charges07Desc__IM_Charges07Desc = _Reader["IM_Charges07Desc"].ToString();
          objImsgp2.Charges07Perc__IM_Charges07Perc = _Reader["IM_Charges07Perc"].ToString();
          objImsgp2.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(_Reader["IM_Charges07Amt"].ToString());
          objImsgp2.Charges08Desc__IM_Charges08Desc = _Reader["IM_Charges08Desc"].ToString();
          objImsgp2.Charges08Perc__IM_Charges08Perc = _Reader["IM_Charges08Perc"].ToString();
          objImsgp2.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(_Reader["IM_Charges08Amt"].ToString());
          objImsgp2.Charges09Desc__IM_Charges09Desc = _Reader["IM_Charges09Desc"].ToString();
          objImsgp2.Charges09Perc__IM_Charges09Perc = _Reader["IM_Charges09Perc"].ToString();
          objImsgp2.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(_Reader["IM_Charges09Amt"].ToString());
          objImsgp2.Charges10Desc__IM_Charges10Desc = _Reader["IM_Charges10Desc"].ToString();
          objImsgp2.Charges10Perc__IM_Charges10Perc = _Reader["IM_Charges10Perc"].ToString();
          objImsgp2.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(_Reader["IM_Charges10Amt"].ToString());
          objImsgp2.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(_Reader["IM_TotalAmt04"].ToString());
          objImsgp2.tax06Desc__IM_Tax06Desc = _Reader["IM_Tax06Desc"].ToString();
          objImsgp2.Tax06Perc__IM_Tax06Perc = _Reader["IM_Tax06Perc"].ToString();
          objImsgp2.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(_Reader["IM_Tax06Amt"].ToString());
          objImsgp2.tax07Desc__IM_Tax07Desc = _Reader["IM_Tax07Desc"].ToString();
          objImsgp2.Tax07Perc__IM_Tax07Perc = _Reader["IM_Tax07Perc"].ToString();
          objImsgp2.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(_Reader["IM_Tax07Amt"].ToString());
          objImsgp2.tax08Desc__IM_Tax08Desc = _Reader["IM_Tax08Desc"].ToString();
          objImsgp2.Tax08Perc__IM_Tax08Perc = _Reader["IM_Tax08Perc"].ToString();
          objImsgp2.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(_Reader["IM_Tax08Amt"].ToString());
          objImsgp2.tax09Desc__IM_Tax09Desc = _Reader["IM_Tax09Desc"].ToString();
          objImsgp2.Tax09Perc__IM_Tax09Perc = _Reader["IM_Tax09Perc"].ToString();
          objImsgp2.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(_Reader["IM_Tax09Amt"].ToString());
          objImsgp2.tax10Desc__IM_Tax10Desc = _Reader["IM_Tax10Desc"].ToString();
          objImsgp2.Tax10Perc__IM_Tax10Perc = _Reader["IM_Tax10Perc"].ToString();
          objImsgp2.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(_Reader["IM_Tax10Amt"].ToString());
          objImsgp2.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(_Reader["IM_TotalAmt05"].ToString());
          objImsgp2.Charges11Desc__IM_Charges11Desc = _Reader["IM_Charges11Desc"].ToString();
          objImsgp2.Charges11Perc__IM_Charges11Perc = _Reader["IM_Charges11Perc"].ToString();
          objImsgp2.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(_Reader["IM_Charges11Amt"].ToString());
          objImsgp2.Charges12Desc__IM_Charges12Desc = _Reader["IM_Charges12Desc"].ToString();
          objImsgp2.Charges12Perc__IM_Charges12Perc = _Reader["IM_Charges12Perc"].ToString();
          objImsgp2.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(_Reader["IM_Charges12Amt"].ToString());
          objImsgp2.Charges13Desc__IM_Charges13Desc = _Reader["IM_Charges13Desc"].ToString();
          objImsgp2.Charges13Perc__IM_Charges13Perc = _Reader["IM_Charges13Perc"].ToString();
          objImsgp2.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(_Reader["IM_Charges13Amt"].ToString());
          objImsgp2.Charges14Desc__IM_Charges14Desc = _Reader["IM_Charges14Desc"].ToString();
          objImsgp2.Charges14Perc__IM_Charges14Perc = _Reader["IM_Charges14Perc"].ToString();
          objImsgp2.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(_Reader["IM_Charges14Amt"].ToString());
          objImsgp2.Charges15Desc__IM_Charges15Desc = _Reader["IM_Charges15Desc"].ToString();
          objImsgp2.Charges15Perc__IM_Charges15Perc = _Reader["IM_Charges15Perc"].ToString();
          objImsgp2.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(_Reader["IM_Charges15Amt"].ToString());
          objImsgp2.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(_Reader["IM_TotalAmt06"].ToString());
          // Round-off and bill amount are required numeric columns. A null in either throws and
          // makes the method return null.
          objImsgp2.RoundOff__IM_RndOff = Convert.ToDouble(_Reader["IM_RndOff"].ToString());
          objImsgp2.BillAmt__IM_BillAmt = Convert.ToDouble(_Reader["IM_BillAmt"].ToString());
          // RefId and VoucherId are read as Int64, matching the width of IM_Id, while the other id
          // columns are read as Int32.
          objImsgp2.RefId__IM_RefId = Convert.ToInt64(_Reader["IM_RefId"].ToString());
          objImsgp2.AddInStock__IM_AddInStock = _Reader["IM_AddInStock"].ToString();
          objImsgp2.VoucherId__IM_VoucherId = Convert.ToInt64(_Reader["IM_VoucherId"].ToString());
          objImsgp2.PymtDays__IM_PymtDays = Convert.ToInt32(_Reader["IM_PymtDays"].ToString());
          objImsgp2.PaymentRemarks__IM_PaymentRemarks = _Reader["IM_PaymentRemarks"].ToString();
          // The challan ids stay as one unparsed string taken straight from IM_ChallanIds.
          objImsgp2.ChallanId__IM_ChallanIds = _Reader["IM_ChallanIds"].ToString();
          objImsgp2.Paid__IM_Paid = _Reader["IM_Paid"].ToString();
          objImsgp2.Cleared__IM_Cleared = _Reader["IM_Cleared"].ToString();
          // The remaining quantities come from the TB aggregates rather than from the master row.
          // They are 0 when the jobwork has no transaction rows, because of the IfNull wrapping in
          // the select.
          objImsgp2.InvQty = Convert.ToDouble(_Reader["InvQty"].ToString());
          objImsgp2.TotalQty = Convert.ToDouble(_Reader["totalQty"].ToString());
          objImsgp2.RcvdQty = Convert.ToDouble(_Reader["RcvdPcs"].ToString());
          objImsgp2.DamagedQty = Convert.ToDouble(_Reader["DamagedPcs"].ToString());
          objImsgp2.SortedQty = Convert.ToDouble(_Reader["SortedPcs"].ToString());
          // NetRcvdQty is the sum of IT_TotalPcs, aliased TotalPcs.
          objImsgp2.NetRcvdQty = Convert.ToDouble(_Reader["TotalPcs"].ToString());
          // TotalRoundOff is the sum of IT_PTS over this id's transaction rows. It is kept
          // separate from the master's own IM_RndOff.
          objImsgp2.TotalRoundOff = Convert.ToDouble(_Reader["TotalRoundOff"].ToString());
        }
        // The reader is closed explicitly here, and disposing it at the end of the using block
        // closes it again.
        _Reader.Close();
        }

        // This object is never null on the success path. When no row matched, it is the unfilled
        // default object.
        return objImsgp2;
      }
      catch (Exception ex)
      {
        // The message has the form "Err ~ JobworkDL ~  Read_JobworkInNew_SOLMEREX_p2()  :   <message>
        // Source : <source>". The same text goes to the message box and to the exception log.
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
          + " Source : " + ex.Source;
        // MessageBox.Show is modal, so the log entry below is written only after the user
        // dismisses the box.
        MessageBox.Show(LogMessage);
        oGlobal.objLog.WriteExceptionLog(LogMessage);
        // Null marks failure. Callers need to check for it before reading fields, whereas a record
        // that was not found comes back as a default object instead.
        return null;
      }
    }

  }
}
