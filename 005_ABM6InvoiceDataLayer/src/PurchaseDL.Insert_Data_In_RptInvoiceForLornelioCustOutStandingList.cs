/*
 * Copies selected purchase invoices into report rows.
 * Insert_Data_In_RptInvoiceForLornelioCustOutStandingList takes a comma-separated list of invoice
 * ids and reads each matching purchase_master row, joined with the customer's account name, city
 * and summed 'P' references. It fills one rpt_invoice object from each row and saves it through
 * ObjAmiDL.Save with SaveFlag "New". For each row it calls GetTotalQty, which sums stock quantity
 * from purchase_transaction on its own reader. Both methods share the class's cn, objCmp, oGlobal
 * and LogMessage fields. On an exception, each shows the message, logs it and returns -1.
 */
using System;
using System.Linq;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Challan;
using System.Windows.Forms;
using ABM6_Reference;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
   public partial class PurchaseDL
   {

        /// <summary>
        /// Sums IT_StockQty over the purchase_transaction rows whose IT_Id equals InvoiceId. It
        /// returns 0 when the reader has no row, and -1 after showing and logging an exception. The
        /// caller stores the result directly as the report's quantity, so -1 reaches the report
        /// unchanged.
        /// </summary>
        private double GetTotalQty(long InvoiceId)
        {
            try
            {
                double Qty = 0;
                // This reassigns the shared cn field. The caller's command keeps its own
                // connection reference, so its open reader carries on, but afterwards cn points to
                // this connection.
                cn = objCmp.ConnectForReader(1);
                string strReportSQL = "";
                strReportSQL = strReportSQL + "select Sum(IT_StockQty) QtyTotal"
                    + " from purchase_transaction where IT_Id=@InvoiceId";

                MySqlCommand mcd = new MySqlCommand(strReportSQL, cn);
                mcd.Parameters.AddWithValue("@InvoiceId", InvoiceId);
                MySqlDataReader DR = mcd.ExecuteReader();
                if (DR.HasRows)
                {

                    DR.Read();
                    Qty = Convert.ToDouble(DR["QtyTotal"].ToString());
                }

                DR.Close();

                return Qty;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }

        }

        /// <summary>
        /// Returns 0 after saving one report row per matched invoice, or -1 on an exception. dt1,
        /// dt2, Month and Period only set the period labels, and withadd is stored unchanged in the
        /// Visible field.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelioCustOutStandingList(string strInvList, System.DateTime dt1, System.DateTime dt2, string Month, string Period, char withadd)
        {
            try
            {
                // A single object is reused for every row. Fields assigned only under a condition
                // (the dates, CustName, City, Extra3) keep the previous row's value when their
                // condition fails.
                ABM6_Quote.Defination.rpt_invoice objPurchaseRpt = new ABM6_Quote.Defination.rpt_invoice();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand mcd = new MySqlCommand();
                // Each id gets its own named parameter, so the values are bound rather than pasted
                // into the SQL. For example, "'12', '15'" yields "@InvId0,@InvId1" bound to "12"
                // and "15" after trimming spaces and single quotes.
                string[] arrInvIds = strInvList.Split(',');
                string strInvParams = "";
                for (int iInv = 0; iInv < arrInvIds.Length; iInv++)
                {
                    if (iInv > 0)
                        strInvParams += ",";
                    strInvParams += "@InvId" + iInv;
                    mcd.Parameters.AddWithValue("@InvId" + iInv, arrInvIds[iInv].Trim().Trim('\''));
                }
                string strReportSQL = "";
                // Invoices are left-joined to account name and city, and to reference totals. The
                // reference subquery groups by R_RefId, so each invoice meets at most one
                // reference row, whose RcvdAmount is the sum of R_Amt. An invoice with no 'P'
                // reference still appears, with NULL reference columns.
                strReportSQL = "    select * from (select * from purchase_master  where IM_Id in (" + strInvParams + ") order by im_Date,im_invno) IM LEFT JOIN  ";
                strReportSQL = strReportSQL + "  (select AM_AccName CustName,AM_AccId from  account_master) AM ON  IM.IM_CustId = AM.AM_AccId   LEFT JOIN  ";
                strReportSQL = strReportSQL + "  (select AD_City City,AD_AccId from  account_detail ) AD ON  AD.AD_AccId =  IM.IM_CustId  LEFT JOIN  ";
                strReportSQL = strReportSQL + " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId from reference where  R_RefType = 'P'  ";
                strReportSQL = strReportSQL + "  group by R_RefId) R on  IM.IM_Id = R.R_REfId ";
                mcd.CommandText = strReportSQL;
                mcd.Connection = cn;
                MySqlDataReader DR = mcd.ExecuteReader();

                while (DR.Read())
                {
                    objPurchaseRpt.Id__IM_Id = Convert.ToInt64(DR["IM_Id"].ToString());
                    objPurchaseRpt.MacId__IM_MacId = oGlobal.MacId;
                    objPurchaseRpt.RecordId__IM_RecId = Convert.ToInt32(DR["IM_RecId"].ToString());

                    objPurchaseRpt.UserId__IM_UserId = Convert.ToInt32(DR["IM_UserId"].ToString());
                    objPurchaseRpt.Type__IM_Type = DR["IM_Type"].ToString();

                    // This runs a second query per invoice while DR is still open, using the
                    // connection from ConnectForReader(1) rather than the one reading here.
                    objPurchaseRpt.Pcs__IT_Pcs = GetTotalQty(objPurchaseRpt.Id__IM_Id);

                    string strPrefix, strSufix;
                    strPrefix = DR["IM_Prefix"].ToString();
                    strSufix = DR["IM_Suffix"].ToString();

                    objPurchaseRpt.InvNo__IM_InvNo = Convert.ToInt32(DR["IM_InvNo"].ToString());
                    // A database NULL is returned by the reader as DBNull, whose ToString is
                    // empty. The empty-string test is therefore what skips an unset date.
                    if (DR["IM_Date"] != null)
                        if (DR["IM_Date"].ToString() != "")
                            objPurchaseRpt.Date__IM_Date = Convert.ToDateTime(DR["IM_Date"].ToString());

                    // The suffix is appended only when present. For example, prefix "PI", number
                    // "42" and suffix "A" give "PI - 42- A", while without a suffix the result is
                    // "PI - 42".
                    if (strSufix != "")
                        objPurchaseRpt.InvoiceNumber__IM_InvoiceNo = strPrefix + " - " + DR["IM_InvoiceNo"].ToString() + "- " + strSufix;
                    else
                        objPurchaseRpt.InvoiceNumber__IM_InvoiceNo = strPrefix + " - " + DR["IM_InvoiceNo"].ToString();
                    if (DR["IM_EntryDate"] != null)
                        if (DR["IM_EntryDate"].ToString() != "")
                            objPurchaseRpt.EntryDate__IM_EntryDate = Convert.ToDateTime(DR["IM_EntryDate"].ToString());

                    objPurchaseRpt.OrderNo__IM_OrderNo = DR["IM_OrderNo"].ToString();
                    objPurchaseRpt.ChallanNo__IM_ChallanNo = DR["IM_ChallanNo"].ToString();

                    // The order date column is written into the challan date field of the report
                    // row.
                    if (DR["IM_OrderDate"] != null)
                        if (DR["IM_OrderDate"].ToString() != "")
                            objPurchaseRpt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DR["IM_OrderDate"].ToString());
                    objPurchaseRpt.LRNo__IM_LRNo = DR["IM_LRNo"].ToString();
                    if (DR["IM_LRDate"] != null)
                        if (DR["IM_LRDate"].ToString() != "")
                            objPurchaseRpt.LRDate__IM_LRDate = Convert.ToDateTime(DR["IM_LRDate"].ToString());

                    objPurchaseRpt.CustRefNo__IM_CustRefNo = DR["IM_CustRefNo"].ToString();
                    objPurchaseRpt.OtherRef__IM_OtherRef = DR["IM_OtherRef"].ToString();
                    objPurchaseRpt.BaleNo__IM_BaleNo = DR["IM_BaleNo"].ToString();
                    objPurchaseRpt.CashCredit__IM_CashCredit = DR["IM_CashCredit"].ToString();

                    objPurchaseRpt.PartyId__IM_CPartyId = Convert.ToInt32(DR["IM_CPartyId"].ToString());
                    objPurchaseRpt.CustomerId__IM_CustId = Convert.ToInt32(DR["IM_CustId"].ToString());
                    if (DR["CustName"] != null)
                        if (DR["CustName"].ToString() != "")
                            objPurchaseRpt.CustomerName__IM_CustName = DR["CustName"].ToString();
                    if (DR["City"] != null)
                        if (DR["City"].ToString() != "")
                            objPurchaseRpt.City__IM_City = DR["City"].ToString();

                    objPurchaseRpt.SuppPartyId__IM_SPartyId = Convert.ToInt32(DR["IM_SPartyId"].ToString());
                    objPurchaseRpt.SuppId__IM_SuppId = Convert.ToInt32(DR["IM_SuppId"].ToString());
                    objPurchaseRpt.SalesAccId__IM_SalesAccId = Convert.ToInt32(DR["IM_SalesAccId"].ToString());
                    objPurchaseRpt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DR["IM_SalesDrAccId"].ToString());
                    objPurchaseRpt.AgentId__IM_AgentId = Convert.ToInt32(DR["IM_AgentId"].ToString());
                    objPurchaseRpt.SubAgentId__IM_SubAgentId = Convert.ToInt32(DR["IM_SubAgentId"].ToString());
                    objPurchaseRpt.HasteId__IM_HasteId = Convert.ToInt32(DR["IM_HasteId"].ToString());

                    objPurchaseRpt.TransportName__IM_Transport = DR["IM_Transport"].ToString();
                    objPurchaseRpt.From__IM_From = DR["IM_From"].ToString();
                    objPurchaseRpt.To__IM_To = DR["IM_To"].ToString();
                    objPurchaseRpt.DeliveryAt__IM_DeliveryAt = DR["IM_DeliveryAt"].ToString();
                    objPurchaseRpt.Freight__IM_Freight = DR["IM_Freight"].ToString();
                    objPurchaseRpt.Weight__IM_Weight = DR["IM_Weight"].ToString();
                    objPurchaseRpt.Courier__IM_Courier = DR["IM_Courier"].ToString();
                    objPurchaseRpt.Insurance__IM_Insurance = DR["IM_Insurance"].ToString();
                    objPurchaseRpt.Rno__IM_RNo = DR["IM_Rno"].ToString();
                    objPurchaseRpt.Remarks1__IM_Remarks1 = DR["IM_Remarks1"].ToString();
                    objPurchaseRpt.Remarks2__IM_Remarks2 = DR["IM_Remarks2"].ToString();
                    objPurchaseRpt.Remarks3__IM_Remarks3 = DR["IM_Remarks3"].ToString();
                    objPurchaseRpt.Note1__IM_Note1 = DR["IM_Note1"].ToString();
                    objPurchaseRpt.Note2__IM_Note2 = DR["IM_Note2"].ToString();
                    objPurchaseRpt.Note3__IM_Note3 = DR["IM_Note3"].ToString();
                    objPurchaseRpt.BillAmt__IM_BillAmt = Convert.ToDouble(DR["IM_BillAmt"].ToString());


                    // NetAmt receives the total received from references, not the bill amount. It
                    // falls back to 0 when the LEFT JOIN found no reference row.
                    if (DR["RcvdAmount"] != null && DR["RcvdAmount"].ToString() != "")
                        objPurchaseRpt.NetAmt__IM_NetAmt = Convert.ToDouble(DR["RcvdAmount"].ToString());
                    else
                        objPurchaseRpt.NetAmt__IM_NetAmt = 0;

                    if (DR["R_Date"] != null && DR["R_Date"].ToString() != "")
                    {
                        objPurchaseRpt.DeliverDate__IM_DeliverDate = Convert.ToDateTime(DR["R_Date"].ToString());
                    }
                    else
                    {
                        // With no reference date, DeliverDate is set to the first day of year 1
                        // (DateTime.MinValue) instead of being left unchanged.
                        objPurchaseRpt.DeliverDate__IM_DeliverDate = Convert.ToDateTime("1-1-0001");
                    }

                    // For a date-wise report, the From and To fields read from the invoice are
                    // overwritten with the range bounds as short dates, and Extra3 is not touched.
                    if (Period == "DATEWISE")
                    {
                        objPurchaseRpt.From__IM_From = dt1.ToShortDateString();
                        objPurchaseRpt.To__IM_To = dt2.ToShortDateString();
                    }
                    else
                    {
                        // This exact string is the "all months" choice. It produces a label of
                        // dt1's year and dt2's year joined by a hyphen. Any other Month value is
                        // stored as given.
                        if (Month == "-------All-------")
                        {
                            objPurchaseRpt.Extra3__IT_Extra3 = dt1.Year.ToString() + "-" + dt2.Year.ToString();
                        }
                        else
                        {
                            objPurchaseRpt.Extra3__IT_Extra3 = Month;
                        }
                    }

                    objPurchaseRpt.OriinalDuplicate__IM_OriginalDup = "Original";
                    objPurchaseRpt.Visible__IM_Visible = withadd;

                    objPurchaseRpt.SaveFlag = "New";

                    
                    Int64 res = 0;
                    AmiData objAmi = new AmiData();
                    // After this assignment, objAmi refers to the report object itself; the
                    // freshly created AmiData instance is no longer referenced.
                    objAmi = objPurchaseRpt;

                    // The filled object is saved as a new record on every loop pass.
                    res = Convert.ToInt64(ObjAmiDL.Save(objAmi));


                }
                DR.Close();

                // Returns 0 whatever the number of rows saved, including when no id matched an
                // invoice.
                return 0;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

    }
}
