/*
 * Reads invoice data from MySQL for two reports. One method loads a chosen set of invoices with
 * customer name, city and receipt totals, copies each row into a report record, adds period
 * details, and saves the record through ObjAmiDL. It returns 0 on success and -1 on error. The
 * other fills a caller's DataTable with one agent's cleared invoices, joined to the amounts
 * received through bank or cash accounts. Both open their connection into the shared cn field via
 * objCmp.ConnectForReader(0), and on any exception both show a message box and write to oGlobal's
 * exception log.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;

using System.Windows;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region Report
  
        /// <summary>
        /// Saves one report row per invoice id in strInvList. Period and Month decide which period
        /// text is stamped on each row, and withadd is copied to the Visible field. Returns 0 when
        /// every row is saved; returns -1 after an exception has been shown and logged. Rows saved
        /// before a failure stay saved.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelioCustOutStandingList(string  strInvList,DateTime dt1, DateTime dt2, string Month, string Period, char withadd)
        {
            try
            {
                // A single record object is reused for every row, so each field is set again on
                // every pass before the record is saved.
                ABM6_Quote.Defination.rpt_invoice dObject2 = new ABM6_Quote.Defination.rpt_invoice();

                cn = objCmp.ConnectForReader(0);

                string qry="";

                // Empty entries are dropped, so "12,,15," yields two ids. Each id gets its own
                // placeholder, @InvId0, @InvId1 and so on, for the IN list.
                string[] invIds = strInvList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] invParams = new string[invIds.Length];
                for (int i = 0; i < invIds.Length; i++)
                {
                    invParams[i] = "@InvId" + i;
                }

                // The outer ORDER BY sets the read order, so report rows are saved by invoice
                // date, then invoice number.
                qry = "    select * from (select * from invoice_master  where IM_Id in ("+ string.Join(",", invParams) +")" ;
                qry += " ) IM LEFT JOIN  ";
                qry += "  (select AM_AccName CustName,AM_AccId from  account_master) AM ON  IM.IM_CustId = AM.AM_AccId   LEFT JOIN  ";
                qry += "  (select AD_City City,AD_AccId from  account_detail ) AD ON  AD.AD_AccId =  IM.IM_CustId  LEFT JOIN  ";
                // Receipts are summed per invoice over reference rows of type 'I'. The MAX of
                // R_Date gives the latest receipt date. The LEFT JOIN keeps invoices that have no
                // receipts, with null receipt columns.
                qry += " (Select sum(R_Amt) RcvdAmount,max(R_Clear) R_Clear,max(R_Date) R_Date,R_REfId from reference where  R_RefType = 'I'  ";
                qry += "  group by R_RefId) R on  IM.IM_Id = R.R_REfId order by IM.im_Date,IM.im_invno ";
                  MySqlCommand xcmd2 = new MySqlCommand(qry, cn);
                  for (int i = 0; i < invIds.Length; i++)
                  {
                      // Spaces and single quotes are trimmed off, so an entry of " '15'" binds as
                      // 15.
                      xcmd2.Parameters.AddWithValue(invParams[i], invIds[i].Trim().Trim('\''));
                  }
                 MySqlDataReader dr = xcmd2.ExecuteReader();
                 while (dr.Read())
                 {
                     dObject2.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                     dObject2.MacId__IM_MacId = oGlobal.MacId;
                     dObject2.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());

                    dObject2.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dObject2.Type__IM_Type = dr["IM_Type"].ToString();
                    // GetTotalQty is called with each invoice id while this reader is still open.
                    dObject2.Pcs__IT_Pcs = GetTotalQty(dObject2.Id__IM_Id);
                    string strPrefix = dr["IM_Prefix"].ToString();
                    string strSuffix = dr["IM_Suffix"].ToString();
                    dObject2.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        dObject2.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // With prefix "INV", number "10" and suffix "A", the result is "INV - 10- A".
                    // Without a suffix it is "INV - 10".
                    if (strSuffix != "")
                    {
                        dObject2.InvoiceNumber__IM_InvoiceNo = strPrefix + " - " + dr["IM_InvoiceNo"].ToString() + "- " + strSuffix;
                    }
                    else
                    {
                        dObject2.InvoiceNumber__IM_InvoiceNo = strPrefix + " - " + dr["IM_InvoiceNo"].ToString();
                    }
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        dObject2.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    dObject2.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    dObject2.ChallanNo__IM_ChallanNo= dr["IM_ChallanNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        // The ChallanDate field is filled from the order date column.
                        dObject2.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }                   
                    dObject2.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        dObject2.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    else
                    {
                        // Day and month are both 1, so this parses to DateTime.MinValue whatever
                        // the culture's day/month order. The value marks a missing LR date.
                        dObject2.LRDate__IM_LRDate = Convert.ToDateTime("1-1-0001");
                    }
                    dObject2.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dObject2.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dObject2.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    dObject2.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dObject2.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    dObject2.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // The customer name and city come from the left-joined account tables. They
                    // are null when no account row matches, and then become empty strings.
                    if (dr["CustName"] != null && dr["CustName"].ToString() != "")
                    {
                        dObject2.CustomerName__IM_CustName = dr["CustName"].ToString();
                    }
                    else
                    {
                        dObject2.CustomerName__IM_CustName = "";
                    }
                    if (dr["City"] != null && dr["City"].ToString() != "")
                    {
                        dObject2.City__IM_City = dr["City"].ToString();
                    }
                    else
                    {
                        dObject2.City__IM_City = "";
                    }
                    dObject2.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    dObject2.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    dObject2.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dObject2.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dObject2.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    dObject2.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    dObject2.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    dObject2.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dObject2.From__IM_From= dr["IM_From"].ToString();
                    dObject2.To__IM_To= dr["IM_To"].ToString();
                    dObject2.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dObject2.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dObject2.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dObject2.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dObject2.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dObject2.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dObject2.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dObject2.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dObject2.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    dObject2.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dObject2.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dObject2.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    dObject2.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // The NetAmt field holds the received total, not a net bill amount. It is 0
                    // when the invoice has no receipt rows.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        dObject2.NetAmt__IM_NetAmt = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        dObject2.NetAmt__IM_NetAmt = 0;
                    }
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        // The DeliverDate field holds the latest receipt date, or
                        // DateTime.MinValue when there is none.
                        dObject2.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    else
                    {
                        dObject2.DeliverDate__IM_DeliverDate = Convert.ToDateTime("1-1-0001");
                    }
                    // For DATEWISE, From and To, which already hold the invoice's own values, are
                    // overwritten with the report range. Otherwise Extra3 gets the month name, or
                    // "Y1-Y2" built from the years of dt1 and dt2 when the All entry is chosen.
                    if (Period == "DATEWISE")
                    {
                        dObject2.From__IM_From = dt1.ToShortDateString();
                        dObject2.To__IM_To = dt2.ToShortDateString();
                    }
                    else
                    {
                        if (Month == "-------All-------")
                        {
                            dObject2.Extra3__IT_Extra3 = dt1.Year.ToString() +"-"+ dt2.Year.ToString();
                        }
                        else
                        {
                            dObject2.Extra3__IT_Extra3 = Month;
                        }
                    }
                    dObject2.OriinalDuplicate__IM_OriginalDup = "Original";
                    dObject2.Visible__IM_Visible = withadd;
                    // The "New" flag is set before Save runs.
                    dObject2.SaveFlag = "New";
                    #region Record Set 

                    long iSderial = 0;
                    LorraTor.AmiData objDefination = new AmiData();
                    // dObject2 is cast to AmiData so that ObjAmiDL.Save can take it. The new
                    // AmiData object created on the line above is replaced by this cast.
                    objDefination = (AmiData)dObject2;
                    iSderial = Convert.ToInt64(ObjAmiDL.Save(objDefination));

                   #endregion

                 }
                 dr.Close();
              

                return 0;
            }
            catch (Exception ex)
            {
                // The log text holds the class name, the method name, the exception message and
                // its source. The same text is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        #endregion

        /// <summary>
        /// Adds rows to dt, which is passed by reference; DataAdapter.Fill appends to any rows dt
        /// already holds. Each row is an invoice of the given agent whose reference row has type
        /// 'I' and R_Clear 'T', plus the amount received through bank or cash accounts.
        /// </summary>
        public void Read_PendinAgentCommBill_2016(long AgentId, long EditId, ref System.Data.DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string qry = "";
                qry = " select *  from  ";
                // InvoiceNo is built as prefix-number, for example "INV-10". Only the reference
                // row's R_Clear is taken from R.
                qry += " (select  IM.*,concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City ";
                qry += " from invoice_master IM ,reference R,account_master AM ,account_detail AD  ";
                // The invoice is matched to reference on R.R_Id, not R_RefId. The inner joins drop
                // any invoice that lacks an account_master or account_detail row.
                qry += " where  IM.IM_Id = R.R_Id   and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId ";
                // AgentId is written into the SQL text as a numeric literal.
                qry = qry + " and R.R_Type = 'I' and R.R_Clear = 'T' and  IM.IM_AgentId = "+ AgentId +"   ) ";
                qry += "  A left join  ";
                // Subquery B sums R_Amt per invoice from reference_transaction for reference type
                // 'I', leaving out rows flagged 'SR'.
                qry += " (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('I') and R_Flag != 'SR'    ";
                // Only transactions posted to accounts in the bank or cash groups from oGlobal are
                // counted, so other settlements do not add to RcvdAMt.
                qry = qry + " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in (" + oGlobal.GrpBank + "," + oGlobal.GrpCash + ")) ";
                // The left join keeps invoices that have no matching receipts; for those, RcvdAMt
                // is null.
                qry += "   group by R_RefId)  B on A.IM_Id = B.R_RefId ";


                MySqlDataAdapter xcmd1 = new MySqlDataAdapter(qry, cn);
                xcmd1.Fill(dt);

            }
            catch (Exception ex)
            {
                // After an error, dt keeps whatever rows were filled before it, and the caller
                // gets no error value back.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          



        }
    }
}
