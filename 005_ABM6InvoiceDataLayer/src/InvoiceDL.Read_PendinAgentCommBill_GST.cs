/*
 * Lists an agent's invoices whose cash or bank receipts are not yet fully matched by
 * agent-commission ('AC') transaction rows, and maps each row into an Invoice. One MySQL query
 * joins each invoice with its customer and agent account details and its total piece count. It
 * also adds the 'AC' amounts that other bills have booked against the invoice and, when a bill is
 * being edited, the amount that bill booked itself. Ids in the optional invoice filter are bound
 * as parameters, while the agent id, edit id and the bank and cash group numbers are written into
 * the SQL text. On any failure the reader is closed, the error is shown and logged, and null is
 * returned instead of a list.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id is the agent whose invoices are listed. EditId is the invoice_transaction IT_Id of
        /// the commission bill being edited (0 or less when not editing). strId is an optional
        /// comma-separated list of invoice ids. The result is an empty list when nothing matches
        /// and null on error.
        /// </summary>
        public List<Invoice> Read_PendinAgentCommBill_GST(long Id, long EditId, string strId, long SalesAccId)
        {
            string                  Str;
            List<Invoice>           aInvoiceColn;
            Invoice                 oInvoice;
            MySqlCommand            myCmd;
            // Starts as null so the catch block can tell whether a reader was ever opened before
            // it tries to close it.
            MySqlDataReader         reader = null;
            // Holds the 'AC' amount that the edited bill has already put against the current
            // invoice; it is reset to 0 for each row.
            double                  RcvdAmt;
            // Holds one parameter per id in strId; they are attached to the command once the SQL
            // text is complete.
            List<MySqlParameter>    aIdParams;


            try
            {
                cn = objCmp.ConnectForReader(0);
                Str = Environment.NewLine;
                cn = objCmp.ConnectForReader(0);

                aInvoiceColn = new List<Invoice>();
                aIdParams = new List<MySqlParameter>();
                // The outer query inner-joins A (invoice details plus reflected amounts) to B
                // (receipts), so an invoice with no qualifying receipt never appears.
                Str = " select *  from  " + Environment.NewLine;
                // CPer is AD_Comm from the customer's account_detail row, and APer is AD_Comm from
                // the agent's row, read through a second alias of the same table.
                Str += "(select * from    (select  IM.*,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City,AD.AD_Comm CPer,D1.AD_Comm APer  ,IT.*" + Environment.NewLine;
                // IT sums IT_Pcs per invoice to give TotalQty; because it is inner-joined, an
                // invoice with no transaction rows is left out.
                Str += " from invoice_master IM ,reference R,account_master AM ,account_detail AD,account_detail D1 , (select sum(IT_Pcs) TotalQty,IT_ID TraId from invoice_transaction group by IT_ID)IT " + Environment.NewLine;
                // Each invoice needs a reference row with R_Id equal to IM_Id; the R_Type = 'I'
                // condition is added further down.
                Str += " where  IM.IM_Id = R.R_Id  AND IM.IM_Id = IT.TraId  and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId and D1.AD_AccID =  IM.IM_AgentId " + Environment.NewLine;
                // An empty list is treated as no filter and returns all the agent's pending
                // invoices.
                if (strId.Length > 0)
                {
                    // Each id is trimmed of spaces and single quotes, so "'12', '15'" binds
                    // @InvId0 = "12" and @InvId1 = "15".
                    string[] aIds = strId.Split(',');
                    string[] aNames = new string[aIds.Length];
                    for (int n = 0; n < aIds.Length; n++)
                    {
                        aNames[n] = "@InvId" + n;
                        aIdParams.Add(new MySqlParameter(aNames[n], aIds[n].Trim().Trim('\'')));
                    }
                    // Only the generated parameter names go into the SQL text; the values travel
                    // in aIdParams.
                    Str += " and  IM.IM_Id in (" + string.Join(",", aNames) + ")" + Environment.NewLine;
                }
                // Closes subquery D for this agent; Id is a long, so only digits enter the text.
                Str += " and R.R_Type = 'I'  and  IM.IM_AgentId = " + Id + "   ) " + Environment.NewLine;
                // M totals the 'AC' IT_Rate amounts booked against each invoice by every bill
                // except EditId, so a bill being edited does not count its own amounts as already
                // reflected.
                Str += "  D left join  (select IT_Id,IT_RefId,sum(IT_Rate) ReflectedAmt from invoice_transaction where IT_RefType = 'AC' and IT_Id != " + EditId + " group by IT_RefId ) M on  M.IT_RefId = D.IM_Id  ";
                if (EditId > 0)
                {
                    // E supplies CurrentAmt, the edited bill's own 'AC' amount per invoice. This
                    // join and its column exist only when EditId > 0, which is why the loop reads
                    // CurrentAmt only in that case.
                    Str += "   left join  (select IT_RefId CurrentId,sum(IT_Rate) CurrentAmt from invoice_transaction where IT_RefType = 'AC' and IT_Id = " + EditId + " group by IT_RefId ) E on  E.CurrentId = D.IM_Id  ";
                }
                Str += " ) A  join" + Environment.NewLine;
                // B sums the receipts per invoice from reference_transaction rows of type 'I',
                // skipping rows flagged 'SR'.
                Str += " (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('I') and R_Flag != 'SR'    " + Environment.NewLine;
                // Only receipts posted to accounts in the bank or cash groups are counted.
                Str += " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) " + Environment.NewLine;
                Str += "   group by R_RefId)  B on A.IM_Id = B.R_RefId " + Environment.NewLine;
                // An invoice is kept while the other bills' 'AC' total differs from the amount
                // received. For example, RcvdAMt 10000 with ReflectedAmt 4000 is listed, while
                // ReflectedAmt 10000 drops it. An invoice with no M row counts as 0.
                Str += "  where ifnull(A.ReflectedAmt,0) != B.RcvdAMt ";
                myCmd = new MySqlCommand(Str, cn);
                myCmd.Parameters.AddRange(aIdParams.ToArray());
                reader = myCmd.ExecuteReader();
                // Every row the query returns is added to the list; no further filtering happens
                // in C#.
                while (reader.Read())
                {
                    oInvoice = new Invoice();

                    // Columns converted with Convert straight from ToString throw on NULL, because
                    // DBNull renders as an empty string. The exception goes to the catch, and the
                    // whole call then returns null.
                    oInvoice.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = reader["IM_Type"].ToString();
                    oInvoice.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());

                    // The empty-string test catches NULL columns, since DBNull prints as "". The
                    // property then keeps its default value.
                    if ((reader["IM_Date"] != null) && (reader["IM_Date"].ToString() != ""))
                    {
                        oInvoice.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }

                    oInvoice.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();

                    if ((reader["IM_EntryDate"] != null) && (reader["IM_EntryDate"].ToString() != ""))
                    {
                        oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    oInvoice.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    if ((reader["IM_OrderDate"] != null) && (reader["IM_OrderDate"].ToString() != ""))
                    {
                        oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }
                    oInvoice.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if ((reader["IM_ChallanDate"] != null) && (reader["IM_ChallanDate"].ToString() != ""))
                    {
                        oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    oInvoice.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if ((reader["IM_LRDate"] != null) && (reader["IM_LRDate"].ToString() != ""))
                    {
                        oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    oInvoice.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(reader["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    oInvoice.CustName = reader["CustName"].ToString();
                    oInvoice.City = reader["City"].ToString();
                    oInvoice.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());

                    if ((reader["IM_Tax1AccId"] != null) && (reader["IM_Tax1AccId"].ToString() != ""))
                    {
                        oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(reader["IM_Tax1AccId"].ToString());
                    }
                    if ((reader["IM_Tax2AccId"] != null) && (reader["IM_Tax2AccId"].ToString() != ""))
                    {
                        oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(reader["IM_Tax2AccId"].ToString());
                    }

                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    if ((reader["CPer"] != null) && (reader["CPer"].ToString() != ""))
                    {
                        oInvoice.CommMasterPer = Convert.ToDouble(reader["CPer"].ToString());
                    }
                    if ((reader["APer"] != null) && (reader["APer"].ToString() != ""))
                    {
                        oInvoice.AgentMasterCommPer = Convert.ToDouble(reader["APer"].ToString());
                    }
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    oInvoice.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    oInvoice.From__IM_From = reader["IM_From"].ToString();
                    oInvoice.To__IM_To = reader["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    oInvoice.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    oInvoice.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                    oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    // PendingAmount is set only when NetAmt is non-zero; for example, BillAmt 1180
                    // and NetAmt 1000 give 180.
                    if ((oInvoice.NetAmt__IM_NetAmt != 0))
                    {
                        oInvoice.PendingAmount = (oInvoice.BillAmt__IM_BillAmt - oInvoice.NetAmt__IM_NetAmt);
                    }
                    if ((reader["R_Clear"] != null) && (reader["R_Clear"].ToString() != ""))
                    {
                        oInvoice.ReceivedClear = reader["R_Clear"].ToString();
                    }
                    // RcvdAMt comes from B. The inner join means it is normally present, but a
                    // NULL still falls back to 0.
                    if ((reader["RcvdAMt"] != null) && (reader["RcvdAMt"].ToString() != ""))
                    {
                        oInvoice.ReceivedAmount = Convert.ToDouble(reader["RcvdAMt"].ToString());
                    }
                    else
                    {
                        oInvoice.ReceivedAmount = 0;
                    }
                    if ((reader["IM_RcvdDate"] != null) && (reader["IM_RcvdDate"].ToString() != ""))
                    {
                        oInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(reader["IM_RcvdDate"].ToString());
                    }
                    oInvoice.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());

                    oInvoice.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    if ((reader["IM_ChallanIds"] != null) && (reader["IM_ChallanIds"].ToString() != ""))
                    {
                        oInvoice.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    oInvoice.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    oInvoice.RcvdChallan__IM_RcvdChallan = reader["IM_RcvdChallan"].ToString();
                    if ((reader["IM_AgentCommPer"] != null) && (reader["IM_AgentCommPer"].ToString() != ""))
                    {
                        oInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());
                    }
                    if ((reader["IM_CommFlag"] != null) && (reader["IM_CommFlag"].ToString() != ""))
                    {
                        // Convert.ToChar needs a string of exactly one character, so a longer
                        // IM_CommFlag value throws.
                        oInvoice.CommFlag__IM_CommFlag = Convert.ToChar(reader["IM_CommFlag"].ToString());
                    }

                    oInvoice.TotalQty = Convert.ToDouble(reader["TotalQty"].ToString());
                    // NetRcvdQty receives ReflectedAmt, the money total of 'AC' rows from other
                    // bills.
                    if ((reader["ReflectedAmt"] != null) && (reader["ReflectedAmt"].ToString() != ""))
                    {
                        oInvoice.NetRcvdQty = Convert.ToDouble(reader["ReflectedAmt"].ToString());
                    }

                    RcvdAmt = 0;
                    // ReceivedClear becomes "T" only when editing and the edited bill has already
                    // put a positive amount against this invoice; that amount is carried in
                    // Chrg12Amt. Every other row gets "F", which replaces the R_Clear value read
                    // above.
                    if (EditId > 0)
                    {
                        if ((reader["CurrentAmt"] != null) && (reader["CurrentAmt"].ToString() != ""))
                        {
                            RcvdAmt = Convert.ToDouble(reader["CurrentAmt"].ToString());
                        }
                        if (RcvdAmt > 0)
                        {
                            oInvoice.Chrg12Amt__IM_Chrg12Amt = RcvdAmt;
                            oInvoice.ReceivedClear = "T";
                            aInvoiceColn.Add(oInvoice);
                        }
                        else
                        {
                            oInvoice.ReceivedClear = "F";
                            aInvoiceColn.Add(oInvoice);
                        }
                    }
                    else
                    {
                        oInvoice.ReceivedClear = "F";
                        aInvoiceColn.Add(oInvoice);
                    }
                }
                // The reader is closed here on success; on an exception it is closed in the
                // catch.
                reader.Close();

                return aInvoiceColn;

            }

            catch (Exception ex)
            {
                // The reader may be null if the failure came before ExecuteReader, or already
                // closed if it came after the loop.
                if (reader != null && !reader.IsClosed) reader.Close();
                // The message records the class name, method name, exception message and source,
                // and is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, which signals a failure, unlike an empty list,
                // which means nothing is pending.
                return null;
            }
        }
    }
}
