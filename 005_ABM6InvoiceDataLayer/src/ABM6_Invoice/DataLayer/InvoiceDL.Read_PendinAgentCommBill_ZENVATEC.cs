/*
 * Reads the invoices booked through one agent whose posted agent-commission total differs from the
 * amount received for them, and returns them as Invoice objects. One MySQL query does the
 * filtering. It joins each invoice master row with its reference row, customer and agent account
 * details and total piece count. It left-joins the sum already posted against the invoice as
 * agent-commission lines, inner-joins the sum received into bank or cash accounts, and keeps only
 * rows where those two sums differ. Each result row is then copied column by column into an
 * Invoice, and any commission already held by the bill being edited is marked on it. On any
 * exception the reader is closed, the message is shown and logged, and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {



        #region  Read Voucher Information
        /// <summary>
        /// Id is matched against IM_AgentId; EditId is the transaction id of the commission bill
        /// being edited, or 0 or less for a new one; strId is an optional comma-separated list of
        /// invoice ids. SalesAccId is not read in this method. Returns the list, which may be
        /// empty, or null on failure.
        /// </summary>
        public List<Defination.Invoice> Read_PendinAgentCommBill_ZENVATEC(long Id, long EditId, string strId, long SalesAccId)
        {
            string sql;
            List<Defination.Invoice> objReadList = new List<Defination.Invoice>();
            MySqlCommand cmd;
            MySqlDataReader reader = null;
            string[] ids = null;
            try
            {
                // The connection is kept in the class field cn, which the command built below runs
                // on.
                cn = objCmp.ConnectForReader(0);
                sql = Environment.NewLine;
                cn = objCmp.ConnectForReader(0);
                objReadList = new List<Defination.Invoice>();
                // The outer select wraps derived table A (invoice data plus commission sums) and
                // derived table B (received amounts), so the final where clause can compare
                // columns from both.
                sql = " select *  from  " + Environment.NewLine;
                sql = sql + "(select * from  ";
                // CPer is the AD_Comm of the customer's account_detail row and APer the AD_Comm of
                // the second account_detail alias D1, which is looked up by IM_AgentId.
                sql = sql + "  (select  IM.*,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City,AD.AD_Comm CPer,D1.AD_Comm APer  ,IT.*" + Environment.NewLine;
                // The IT derived table sums IT_Pcs per invoice id, so each invoice yields one row
                // with TotalQty rather than one row per item line; an invoice with no transaction
                // lines drops out of this inner join.
                sql = sql + " from invoice_master IM ,reference R,account_master AM ,account_detail AD,account_detail D1 , (select sum(IT_Pcs) TotalQty,IT_ID TraId from invoice_transaction group by IT_ID)IT " + Environment.NewLine;
                sql = sql + " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.TraId  and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and D1.AD_AccID =  IM.IM_AgentId " + Environment.NewLine;
                // A strId of length 0 or 1 adds no id filter, so a single one-character id such as
                // "7" leaves the query unrestricted.
                if (strId.Length > 1)
                {
                    ids = strId.Split(',');
                    List<string> idParams = new List<string>();
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // One placeholder per comma-separated piece: "12,15,20" gives "in
                        // (@Id0,@Id1,@Id2)", and the values are bound after the command is
                        // created.
                        idParams.Add("@Id" + i);
                    }
                    sql = sql + " and  IM.IM_Id in (" + string.Join(",", idParams) + ")" + Environment.NewLine;
                }
                // Keeps only reference rows of type 'I' and invoices whose agent is Id; Id is
                // written into the SQL text as a number, not as a parameter.
                sql = sql + " and R.R_Type = 'I'  and  IM.IM_AgentId = " + Id + "   ) " + Environment.NewLine;
                sql = sql + "  D left join  ";
                // M sums IT_Rate of the 'AC' lines per referenced invoice, leaving out the lines
                // of bill EditId so the bill being edited does not count its own amounts as
                // already posted. The left join keeps invoices with no such lines, giving
                // ReflectedAmt NULL.
                sql = sql + "(select IT_Id,IT_RefId,sum(IT_Rate) ReflectedAmt from invoice_transaction where IT_RefType = 'AC' and IT_Id != " + EditId + " group by IT_RefId ) M ";
                sql = sql + "on  M.IT_RefId = D.IM_Id  ";
                // E exists only when editing and gives CurrentAmt, the amount bill EditId already
                // holds for each invoice; that column is therefore read only when EditId > 0.
                if (EditId > 0)
                {
                    sql = sql + "   left join  ";
                    sql = sql + "(select IT_RefId CurrentId,sum(IT_Rate) CurrentAmt from invoice_transaction where IT_RefType = 'AC' and IT_Id = " + EditId + " group by IT_RefId ) E ";
                    sql = sql + "on  E.CurrentId = D.IM_Id  ";
                }
                sql = sql + " ) A  join" + Environment.NewLine;
                // B sums R_Amt of type 'I' entries, excluding flag 'SR', posted to accounts in the
                // bank or cash groups held in oGlobal. Because this is an inner join, an invoice
                // with no such receipt is not returned.
                sql = sql + " (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('I') and R_Flag != 'SR'    " + Environment.NewLine;
                sql = sql + " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                sql = sql + "   group by R_RefId)  B on A.IM_Id = B.R_RefId " + Environment.NewLine;
                // ifnull treats a missing commission sum as 0. With RcvdAMt 10000 and no 'AC'
                // lines the row is kept; with 10000 already posted by other bills it is dropped.
                // Lines of the bill being edited are excluded from M, so invoices that bill fully
                // covers still appear.
                sql += "  where ifnull(A.ReflectedAmt,0) != B.RcvdAMt ";

                cmd = new MySqlCommand(sql, cn);
                if (ids != null)
                {
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Each piece is trimmed of spaces and then single quotes, so "'12', '15'"
                        // binds 12 and 15.
                        cmd.Parameters.AddWithValue("@Id" + i, ids[i].Trim().Trim('\''));
                    }
                }
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Defination.Invoice obj = new Defination.Invoice();
                    // Numeric columns go through ToString and Convert. A NULL becomes "" and
                    // Convert then throws FormatException, which ends the whole read in the catch
                    // block; that is why nullable columns are guarded below.
                    obj.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    obj.Type__IM_Type = (reader["IM_Type"].ToString());
                    obj.Prefix__IM_Prefix = (reader["IM_Prefix"].ToString());
                    obj.Suffix__IM_Suffix = (reader["IM_Suffix"].ToString());
                    obj.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // For a NULL column the reader returns DBNull rather than null, so the null
                    // test does not skip it. The "" test does, because DBNull.ToString() is empty.
                    if (reader["IM_Date"] != null)
                    {
                        if (reader["IM_Date"].ToString() != "")
                        {
                            obj.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                        }
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = (reader["IM_InvoiceNo"].ToString());
                    if (reader["IM_EntryDate"] != null)
                    {
                        if (reader["IM_EntryDate"].ToString() != "")
                        {
                            obj.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                        }
                    }
                    obj.OrderNo__IM_OrderNo = (reader["IM_OrderNo"].ToString());
                    if (reader["IM_OrderDate"] != null)
                    {
                        if (reader["IM_OrderDate"].ToString() != "")
                        {
                            obj.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                        }
                    }
                    obj.ChallanNo__IM_ChallanNo = (reader["IM_ChallanNo"].ToString());
                    if (reader["IM_ChallanDate"] != null)
                    {
                        if (reader["IM_ChallanDate"].ToString() != "")
                        {
                            obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                        }
                    }
                    obj.LRNo__IM_LRNo = (reader["IM_LRNo"].ToString());
                    if (reader["IM_LRDate"] != null)
                    {
                        if (reader["IM_LRDate"].ToString() != "")
                        {
                            obj.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                        }
                    }
                    obj.CustRefNo__IM_CustRefNo = (reader["IM_CustRefNo"].ToString());
                    obj.OtherRef__IM_OtherRef = (reader["IM_OtherRef"].ToString());
                    obj.BaleNo__IM_BaleNo = (reader["IM_BaleNo"].ToString());
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(reader["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = (reader["IM_CashCredit"].ToString());
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());

                    // CustName and City are the aliases given to the customer account name and
                    // city in the select list.
                    obj.CustName = (reader["CustName"].ToString());
                    obj.City = (reader["City"].ToString());

                    obj.CustomerAdd__IM_CustAdd = (reader["IM_CustAdd"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    if (reader["IM_Tax1AccId"] != null)
                    {
                        if (reader["IM_Tax1AccId"].ToString() != "")
                        {
                            obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(reader["IM_Tax1AccId"].ToString());
                        }
                    }
                    if (reader["IM_Tax2AccId"] != null)
                    {
                        if (reader["IM_Tax2AccId"].ToString() != "")
                        {
                            obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(reader["IM_Tax2AccId"].ToString());
                        }
                    }
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    // Commission percentages stay at their defaults when the account_detail value
                    // is NULL.
                    if (reader["CPer"] != null)
                    {
                        if (reader["CPer"].ToString() != "")
                        {
                            obj.CommMasterPer = Convert.ToDouble(reader["CPer"].ToString());
                        }
                    }
                    if (reader["APer"] != null)
                    {
                        if (reader["APer"].ToString() != "")
                        {
                            obj.AgentMasterCommPer = Convert.ToDouble(reader["APer"].ToString());
                        }
                    }
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = (reader["IM_Transport"].ToString());
                    obj.From__IM_From = (reader["IM_From"].ToString());
                    obj.To__IM_To = (reader["IM_To"].ToString());
                    obj.DeliveryAt__IM_DeliveryAt = (reader["IM_DeliveryAt"].ToString());
                    obj.Freight__IM_Freight = (reader["IM_Freight"].ToString());
                    obj.Weight__IM_Weight = (reader["IM_Weight"].ToString());
                    obj.Courier__IM_Courier = (reader["IM_Courier"].ToString());
                    obj.Insurance__IM_Insurance = (reader["IM_Insurance"].ToString());
                    obj.Rno__IM_RNo = (reader["IM_Rno"].ToString());
                    obj.Remarks1__IM_Remarks1 = (reader["IM_Remarks1"].ToString());
                    obj.Remarks2__IM_Remarks2 = (reader["IM_Remarks2"].ToString());
                    obj.Remarks3__IM_Remarks3 = (reader["IM_Remarks3"].ToString());
                    obj.Note1__IM_Note1 = (reader["IM_Note1"].ToString());
                    obj.Note2__IM_Note2 = (reader["IM_Note2"].ToString());
                    obj.Note3__IM_Note3 = (reader["IM_Note3"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());
                    obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                    obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                    obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                    obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                    obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                    obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());
                    obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                    obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                    obj.NetAmt__IM_NetAmt = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    // PendingAmount is set only for a non-zero net amount; for example, BillAmt
                    // 1050 and NetAmt 1000 give 50. Otherwise it keeps its default.
                    if (obj.NetAmt__IM_NetAmt != 0)
                    {
                        obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.NetAmt__IM_NetAmt;
                    }

                    // Whatever is copied from R_Clear here is overwritten below with "T" or "F" on
                    // every path, so the returned ReceivedClear never holds the R_Clear value.
                    if (reader["R_Clear"] != null)
                    {
                        if (reader["R_Clear"].ToString() != "")
                        {
                            obj.ReceivedClear = (reader["R_Clear"].ToString());
                        }
                    }

                    // RcvdAMt comes from the inner-joined B table; the else branch sets 0 when it
                    // is absent or NULL.
                    if (reader["RcvdAMt"] != null && reader["RcvdAMt"].ToString() != "")
                    {
                        obj.ReceivedAmount = Convert.ToDouble(reader["RcvdAMt"].ToString());
                    }
                    else
                    {
                        obj.ReceivedAmount = 0;
                    }

                    if (reader["IM_RcvdDate"] != null)
                    {
                        if (reader["IM_RcvdDate"].ToString() != "")
                        {
                            obj.RcvdDate__IM_RcvdDate = Convert.ToDateTime(reader["IM_RcvdDate"].ToString());
                        }
                    }
                    obj.AddInStock__IM_AddInStock = (reader["IM_AddInStock"].ToString());
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = (reader["IM_PaymentRemarks"].ToString());
                    if (reader["IM_ChallanIds"] != null)
                    {
                        if (reader["IM_ChallanIds"].ToString() != "")
                        {
                            obj.ChallanId__IM_ChallanIds = (reader["IM_ChallanIds"].ToString());
                        }
                    }
                    obj.Paid__IM_Paid = (reader["IM_Paid"].ToString());
                    obj.Cleared__IM_Cleared = (reader["IM_Cleared"].ToString());
                    obj.RcvdChallan__IM_RcvdChallan = (reader["IM_RcvdChallan"].ToString());
                    if (reader["IM_AgentCommPer"] != null)
                    {
                        if (reader["IM_AgentCommPer"].ToString() != "")
                        {
                            obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());
                        }
                    }
                    if (reader["IM_CommFlag"] != null)
                    {
                        if (reader["IM_CommFlag"].ToString() != "")
                        {
                            // Convert.ToChar on a string needs exactly one character, so a longer
                            // IM_CommFlag throws and the read ends in the catch block.
                            obj.CommFlag__IM_CommFlag = Convert.ToChar(reader["IM_CommFlag"].ToString());
                        }
                    }
                    // TotalQty is the piece total from the IT derived table; it is not
                    // null-guarded.
                    obj.TotalQty = Convert.ToDouble(reader["TotalQty"].ToString());
                    if (reader["ReflectedAmt"] != null)
                    {
                        if (reader["ReflectedAmt"].ToString() != "")
                        {
                            // NetRcvdQty receives ReflectedAmt, the commission already posted by
                            // other bills, and stays at its default when there is none.
                            obj.NetRcvdQty = Convert.ToDouble(reader["ReflectedAmt"].ToString());
                        }
                    }

                    // amt holds this invoice's share of the bill being edited. It stays 0 for new
                    // bills and for invoices that bill does not cover.
                    double amt = 0;
                    if (EditId > 0)
                    {
                        if (reader["CurrentAmt"] != null)
                        {
                            if (reader["CurrentAmt"].ToString() != "")
                            {
                                amt = Convert.ToDouble(reader["CurrentAmt"].ToString());
                            }
                        }
                        // Every row is added either way. When the edited bill already carries an
                        // amount for this invoice, for example CurrentAmt 250, that amount goes
                        // into Chrg12Amt and ReceivedClear becomes "T"; otherwise ReceivedClear is
                        // "F".
                        if (amt > 0)
                        {
                            obj.Chrg12Amt__IM_Chrg12Amt = amt;
                            obj.ReceivedClear = "T";
                            objReadList.Add(obj);
                        }
                        else
                        {
                            obj.ReceivedClear = "F";
                            objReadList.Add(obj);
                        }
                    }
                    else
                    {
                        // For a new bill every returned invoice is marked "F" and Chrg12Amt is
                        // left untouched.
                        obj.ReceivedClear = "F";
                        objReadList.Add(obj);
                    }

                }
                // Closing the reader frees the connection for further commands before the list is
                // returned.
                reader.Close();
                return objReadList;
            }
            catch (Exception ex)
            {
                // The reader may still be open if the failure happened while reading rows, so it
                // is closed here before reporting.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // The message carries the class name, method name, exception message and source.
                // It is shown in a dialog and written to the exception log, and null is returned,
                // so callers must test for null as well as for an empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

    }
}
