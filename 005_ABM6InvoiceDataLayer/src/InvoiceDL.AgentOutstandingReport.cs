/*
 * Copies chosen invoices into report rows of type rpt_invoice, saving each through ObjAmiDL. Both
 * report methods turn the comma-separated id string into MySQL parameters with
 * BuildIdParameterList, then read invoice_master joined with customer, city and agent details. The
 * outstanding report writes one row per invoice, with received totals and the pending balance. The
 * customer list writes one summed row per agent, or per agent and customer when Flag is "C". Both
 * work through the shared fields cn, objCmp, oGlobal, ObjAmiDL and LogMessage, and return 0
 * whether or not they fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Linq.Expressions;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Item.Defination;
using ABM6_Challan.Defination;
using ABM6_Reference.Defination;
using Weldano;
using ABM6_Account.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Quote.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        private String BuildIdParameterList(String StrId, List<MySqlParameter> idParams)
        {
            List<String> names = new List<String>();
            foreach (String part in (StrId ?? "").Split(','))
            {
                String id = part.Trim().Trim('\'');
                if (id == "")
                {
                    continue;
                }
                // Using the current count before adding keeps names unique even if idParams
                // already holds parameters from an earlier call.
                String name = "@id" + idParams.Count;
                idParams.Add(new MySqlParameter(name, id));
                names.Add(name);
            }
            if (names.Count == 0)
            {
                // A null or all-empty StrId yields "NULL", so the caller's "IN (NULL)" matches no
                // row and the report is simply empty rather than malformed SQL.
                return "NULL";
            }
            return String.Join(",", names);
        }

        /// <summary>
        /// Writes one outstanding-balance report row per selected invoice: bill amount, amount
        /// received through type 'I' references, the difference, and the last receipt date.
        /// </summary>
        public Int32 Insert_AgentOutsatnding_In_RptInvoiceNew(String StrId, String Flag)
        {
            MySqlDataReader odr = null;
            try
            {
                rpt_invoice oMaster = new rpt_invoice();
                // The reader runs on the shared connection field cn, obtained anew for each call.
                cn = objCmp.ConnectForReader();

                List<MySqlParameter> idParams = new List<MySqlParameter>();
                String idList = BuildIdParameterList(StrId, idParams);
                String strQry = "";
                // Invoices are ordered by date, then invoice number. Every join is a LEFT JOIN, so
                // an invoice with no matching customer, city, agent or reference row still
                // appears, with nulls in those columns.
                strQry = "    select * from (select * from invoice_master  where IM_Id in (" + idList + ") order by im_Date,im_invno) IM LEFT JOIN  ";
                strQry += "  (select A.AM_AccName CustName,A.AM_AccId,B.AD_MOBILE1 CustMob from  account_master A,account_detail B WHERE A.AM_ACCID = B.AD_ACCID) AM ON  IM.IM_CustId = AM.AM_AccId   LEFT JOIN  ";
                strQry += "  (select AD_City City,AD_AccId from  account_detail ) AD ON  AD.AD_AccId =  IM.IM_CustId  LEFT JOIN  ";
                // Received amounts come only from references of type 'I', summed per invoice id.
                // R_Clear and R_Date take their greatest value within each group, so R_Date is the
                // latest receipt date for the invoice.
                strQry += " (Select sum(R_Amt) RcvdAmount,MAX(R_Clear) R_Clear,MAX(R_Date) R_Date,R_REfId from reference where  R_RefType = 'I'  ";
                strQry += "  group by R_RefId) R on  IM.IM_Id = R.R_REfId ";
                strQry += "    LEFT JOIN  ";
                strQry += "  (select A.AM_AccName AgentName,A.AM_AccId,B.AD_MOBILE1 AegentMob from  account_master A,account_detail B WHERE A.AM_ACCID = B.AD_ACCID) AM1 ON  IM.IM_AgentId = AM1.AM_AccId  ";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                // These parameters must be the same list that produced idList, or the placeholder
                // names in the IN clause have no values.
                cmd.Parameters.AddRange(idParams.ToArray());
                odr = cmd.ExecuteReader();

                while (odr.Read() == true)
                {
                    oMaster = new rpt_invoice();
                    // Numeric columns are converted through their string form. A null or empty
                    // value throws, which ends the loop in the catch block; rows already saved
                    // stay saved.
                    oMaster.Id__IM_Id = Convert.ToInt64(odr["IM_Id"].ToString());
                    oMaster.MacId__IM_MacId = oGlobal.MacId;
                    oMaster.RecordId__IM_RecId = Convert.ToInt32(odr["IM_RecId"].ToString());
                    oMaster.UserId__IM_UserId = Convert.ToInt32(odr["IM_UserId"].ToString());
                    oMaster.Type__IM_Type = odr["IM_Type"].ToString();
                    // The piece count is not part of the query; GetTotalQty is called once per
                    // invoice id.
                    oMaster.Pcs__IT_Pcs = GetTotalQty(oMaster.Id__IM_Id);
                    String sPrefix = odr["IM_Prefix"].ToString();
                    String ssuffix = odr["IM_Suffix"].ToString();
                    oMaster.InvNo__IM_InvNo = Convert.ToInt32(odr["IM_InvNo"].ToString());
                    // Empty or missing dates are skipped, so the field keeps its default, because
                    // oMaster is created anew for every row. The same holds
                    // for every optional field guarded this way below.
                    if (odr["IM_Date"] != null && odr["IM_Date"].ToString() != "")
                    {
                        oMaster.Date__IM_Date = Convert.ToDateTime(odr["IM_Date"].ToString());

                    }
                    if (ssuffix != "")
                    {
                        // With prefix "A", number "12" and suffix "X" this gives "A - 12- X";
                        // without a suffix it gives "A - 12".
                        oMaster.InvoiceNumber__IM_InvoiceNo = sPrefix + " - " + odr["IM_InvoiceNo"].ToString() + "- " + ssuffix;
                    }
                    else
                    {
                        oMaster.InvoiceNumber__IM_InvoiceNo = sPrefix + " - " + odr["IM_InvoiceNo"].ToString();
                    }
                    oMaster.OrderNo__IM_OrderNo = odr["IM_OrderNo"].ToString();
                    oMaster.ChallanNo__IM_ChallanNo = odr["IM_ChallanNo"].ToString();
                    // The order date column fills the challan date field, not an order date field.
                    if (odr["IM_OrderDate"] != null && odr["IM_OrderDate"].ToString() != "")
                    {
                        oMaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(odr["IM_OrderDate"].ToString());
                    }
                    oMaster.LRNo__IM_LRNo = odr["IM_LRNo"].ToString();
                    if (odr["IM_LRDate"] != null && odr["IM_LRDate"].ToString() != "")
                    {
                        oMaster.LRDate__IM_LRDate = Convert.ToDateTime(odr["IM_LRDate"].ToString());
                    }
                    oMaster.CustRefNo__IM_CustRefNo = odr["IM_CustRefNo"].ToString();
                    oMaster.OtherRef__IM_OtherRef = odr["IM_OtherRef"].ToString();
                    oMaster.BaleNo__IM_BaleNo = odr["IM_BaleNo"].ToString();
                    oMaster.CashCredit__IM_CashCredit = odr["IM_CashCredit"].ToString();
                    oMaster.PartyId__IM_CPartyId = Convert.ToInt32(odr["IM_CPartyId"].ToString());
                    oMaster.CustomerId__IM_CustId = Convert.ToInt32(odr["IM_CustId"].ToString());
                    if (odr["CustName"] != null && odr["CustName"].ToString() != "")
                    {
                        oMaster.CustomerName__IM_CustName = odr["CustName"].ToString();
                    }
                    if (odr["City"] != null && odr["City"].ToString() != "")
                    {
                        oMaster.City__IM_City = odr["City"].ToString();
                    }
                    oMaster.SuppPartyId__IM_SPartyId = Convert.ToInt32(odr["IM_SPartyId"].ToString());
                    oMaster.SuppId__IM_SuppId = Convert.ToInt32(odr["IM_SuppId"].ToString());
                    oMaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(odr["IM_SalesAccId"].ToString());
                    oMaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(odr["IM_SalesDrAccId"].ToString());
                    oMaster.AgentId__IM_AgentId = Convert.ToInt32(odr["IM_AgentId"].ToString());
                    if (odr["AgentName"] != null && odr["AgentName"].ToString() != "")
                    {
                        oMaster.AgentName__IM_AgentName = odr["AgentName"].ToString();
                    }
                    if (odr["AegentMob"] != null && odr["AegentMob"].ToString() != "")
                    {
                        // The agent's mobile number goes into Note2 and the customer's into Note3.
                        oMaster.Note2__IM_Note2 = odr["AegentMob"].ToString();

                    }
                    if (odr["CustMob"] != null && odr["CustMob"].ToString() != "")
                    {
                        oMaster.Note3__IM_Note3 = odr["CustMob"].ToString();

                    }
                    oMaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(odr["IM_SubAgentId"].ToString());
                    oMaster.HasteId__IM_HasteId = Convert.ToInt32(odr["IM_HasteId"].ToString());
                    oMaster.TransportName__IM_Transport = odr["IM_Transport"].ToString();
                    oMaster.From__IM_From = odr["IM_From"].ToString();
                    oMaster.To__IM_To = odr["IM_To"].ToString();
                    oMaster.DeliveryAt__IM_DeliveryAt = odr["IM_DeliveryAt"].ToString();
                    oMaster.Freight__IM_Freight = odr["IM_Freight"].ToString();
                    oMaster.Weight__IM_Weight = odr["IM_Weight"].ToString();
                    oMaster.Courier__IM_Courier = odr["IM_Courier"].ToString();
                    oMaster.Insurance__IM_Insurance = odr["IM_Insurance"].ToString();
                    oMaster.Rno__IM_RNo = odr["IM_Rno"].ToString();
                    oMaster.Remarks1__IM_Remarks1 = odr["IM_Remarks1"].ToString();
                    oMaster.Remarks2__IM_Remarks2 = odr["IM_Remarks2"].ToString();
                    oMaster.Remarks3__IM_Remarks3 = odr["IM_Remarks3"].ToString();
                    oMaster.Note1__IM_Note1 = odr["IM_Note1"].ToString();
                    oMaster.BillAmt__IM_BillAmt = Convert.ToDouble(odr["IM_BillAmt"].ToString());
                    // RcvdAmount is null when the invoice has no type 'I' references, because of
                    // the LEFT JOIN; received then counts as 0.
                    if (odr["RcvdAmount"] != null && odr["RcvdAmount"].ToString() != "")
                    {
                        oMaster.Rate__IT_Rate = Convert.ToDouble(odr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        oMaster.Rate__IT_Rate = 0;
                    }
                    // The received amount is carried in the Rate field. Pending is bill minus
                    // received: a bill of 1000 with 400 received gives 600, which is also stored
                    // as the subtotal.
                    oMaster.PendingAmount = oMaster.BillAmt__IM_BillAmt - oMaster.Rate__IT_Rate;
                    oMaster.SubTotal__IT_SubTotal = oMaster.PendingAmount;
                    oMaster.OriinalDuplicate__IM_OriginalDup = "Original";
                    if (odr["R_Date"] != null && odr["R_Date"].ToString() != "")
                    {
                        oMaster.EntryDate__IM_EntryDate = Convert.ToDateTime(odr["R_Date"].ToString());
                    }
                    else
                    {
                        // With no receipt date, the entry date is set explicitly to 1 January of
                        // year 1 rather than left to the object's default.
                        oMaster.EntryDate__IM_EntryDate = Convert.ToDateTime("1-1-0001");
                    }
                    oMaster.Visible__IM_Visible = 'Y';

                    // Each row is marked "New" and passed to ObjAmiDL.Save as an AmiData.
                    oMaster.SaveFlag = "New";
                    long iRes = 0;
                    LorraTor.AmiData ami = new LorraTor.AmiData();
                    ami = oMaster;
                    iRes = Convert.ToInt64(ObjAmiDL.Save(ami));

                }
                // Closing the reader here and in the catch block frees the connection for later
                // reads.
                odr.Close();

                return 0;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box, written to the exception log, and answered
                // with 0, the same value as success.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (odr != null) odr.Close();
                return 0;
            }
        }

        /// <summary>
        /// Writes summed bill amounts per agent, or per agent and customer when Flag is "C", into
        /// report rows. It has no reference join, so no received or pending amounts are computed.
        /// </summary>
        public Int32 Insert_AgentCustList_In_RptInvoiceNew(String StrId, String Flag)
        {
            MySqlDataReader odr = null;
            try
            {
                rpt_invoice oMaster = new rpt_invoice();
                cn = objCmp.ConnectForReader();

                List<MySqlParameter> idParams = new List<MySqlParameter>();
                String idList = BuildIdParameterList(StrId, idParams);
                String strQry = "";
                // In agent-only grouping IM_CustId is not grouped, so the lowest customer id in
                // each group is taken, and the customer name, city and mobile joined through it
                // belong to that customer, not to a combined value.
                strQry = "    select * from (select sum(im_billamt) BillAmt," + (Flag == "C" ? "IM_CustId" : "MIN(IM_CustId) IM_CustId") + " ,IM_AgentId from invoice_master  where IM_Id in (" + idList + ")  GROUP BY IM_AgentId  ";
                // With "C" the clause becomes "GROUP BY IM_AgentId ,IM_CustId". For agent 3 with
                // bills of 100 for customer 10 and 50 for customer 11, "C" gives two rows, 100 and
                // 50. Any other flag gives one row of 150 under customer 10.
                if (Flag == "C")
                {
                    strQry += " ,IM_CustId";
                }

                // This closes the grouped subquery. The customer, city and agent joins then match
                // on the grouped ids, exactly as in the outstanding report.
                strQry += "  ) IM LEFT JOIN (select A.AM_AccName CustName,A.AM_AccId,B.AD_MOBILE1 CustMob from  account_master A,account_detail B WHERE A.AM_ACCID = B.AD_ACCID) AM ON  IM.IM_CustId = AM.AM_AccId   LEFT JOIN  ";
                strQry += "  (select AD_City City,AD_AccId from  account_detail ) AD ON  AD.AD_AccId =  IM.IM_CustId  LEFT JOIN  ";
                strQry += "  (select A.AM_AccName AgentName,A.AM_AccId,B.AD_MOBILE1 AegentMob from  account_master A,account_detail B WHERE A.AM_ACCID = B.AD_ACCID) AM1 ON  IM.IM_AgentId = AM1.AM_AccId  ";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddRange(idParams.ToArray());
                odr = cmd.ExecuteReader();

                while (odr.Read() == true)
                {
                    oMaster = new rpt_invoice();
                    oMaster.MacId__IM_MacId = oGlobal.MacId;
                    // There is no invoice id in grouped rows, so only customer and agent ids,
                    // names and amounts are filled.
                    oMaster.CustomerId__IM_CustId = Convert.ToInt32(odr["IM_CustId"].ToString());
                    if (odr["CustName"] != null && odr["CustName"].ToString() != "")
                    {
                        oMaster.CustomerName__IM_CustName = odr["CustName"].ToString();
                    }
                    if (odr["City"] != null && odr["City"].ToString() != "")
                    {
                        oMaster.City__IM_City = odr["City"].ToString();
                    }

                    oMaster.AgentId__IM_AgentId = Convert.ToInt32(odr["IM_AgentId"].ToString());
                    if (odr["AgentName"] != null && odr["AgentName"].ToString() != "")
                    {
                        oMaster.AgentName__IM_AgentName = odr["AgentName"].ToString();
                    }
                    if (odr["AegentMob"] != null && odr["AegentMob"].ToString() != "")
                    {
                        // Here the agent's and the customer's mobiles go into MobileNo1 and
                        // MobileNo2, unlike the outstanding report, which uses Note2 and Note3.
                        oMaster.MobileNo1__IM_Mobile1 = odr["AegentMob"].ToString();
                    }
                    if (odr["CustMob"] != null && odr["CustMob"].ToString() != "")
                    {
                        oMaster.MobileNo2__IM_Mobile2 = odr["CustMob"].ToString();
                    }
                    // BillAmt is the grouped sum from the query. A group whose bill amounts are
                    // all null gives an empty value, and the conversion then throws.
                    oMaster.BillAmt__IM_BillAmt = Convert.ToDouble(odr["BillAmt"].ToString());
                    oMaster.OriinalDuplicate__IM_OriginalDup = "Original";

                    oMaster.Visible__IM_Visible = 'Y';

                    // Saved as new rows through ObjAmiDL in the same way as the outstanding
                    // report.
                    oMaster.SaveFlag = "New";
                    long iRes = 0;
                    LorraTor.AmiData ami = new LorraTor.AmiData();
                    ami = oMaster;
                    iRes = Convert.ToInt64(ObjAmiDL.Save(ami));

                }
                odr.Close();

                return 0;
            }
            catch (Exception ex)
            {
                // Same handling as the outstanding report: show, log, close the reader, return 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (odr != null) odr.Close();
                return 0;
            }
        }
    }
}
