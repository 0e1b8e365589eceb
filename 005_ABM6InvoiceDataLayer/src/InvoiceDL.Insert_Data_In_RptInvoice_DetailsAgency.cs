/*
 * Copies invoices into report rows: it reads each requested invoice line with its header and
 * lookup names, then saves one report record per line. The caller passes a comma-separated list of
 * invoice ids. Each id becomes a bound parameter of a single joined query that is ordered by
 * invoice and then by line number. Each row read is mapped into a new rpt_invoice and handed to
 * ObjAmiDL.Save. The method relies on members of InvoiceDL declared elsewhere in the partial
 * class: cn, objCmp, oGlobal, ObjAmiDL, LogMessage and GetAgentName. It returns 0 when every row
 * has been saved and -1 after any exception.
 */
namespace ABM6_Invoice.DataLayer
{
    #region Using Directives    

    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using System.Collections.Generic;
    using Weldano;
    using ABM6_Challan.Defination;
    using System.Linq;
    using LorraTor;
    using ABM6_Quote.Defination;

    #endregion

    /// <Description>
    /// Description for InvoiceDL.
    /// </Description>
    public partial class InvoiceDL
    {
        #region Public Methods
        /// <summary>
        /// Takes a list of invoice ids such as "12,15" or "'12','15'". Rows saved before an
        /// exception stay saved, because there is no rollback here; the catch path only reports the
        /// error and closes the reader.
        /// </summary>
        public int Insert_Data_In_RptInvoice_DetailsAgency(string strInvList)
        {
            // The reader is declared outside the try so that the catch block can still close it if
            // the failure happens part way through reading.
            MySqlDataReader dr = null;
            try
            {
                // The connection goes into the shared field cn rather than a local, and that is
                // the connection the command below runs on.
                cn = objCmp.ConnectForReader(0);
                // InvId holds the id of the previous row's invoice. It starts at 0, so the first
                // row read always counts as a new invoice unless an invoice id is 0.
                Int64 InvId = 0;

                // A null list is treated as empty. Runs of commas produce no entries, so "12,,15,"
                // splits into two ids.
                string[] arrInvIds = (strInvList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> lstInvParams = new List<string>();
                // Builds one placeholder name per id in order, @InvId0, @InvId1 and so on. Index k
                // links each placeholder to its value in the binding loop further down.
                for (int k = 0; k < arrInvIds.Length; k++)
                {
                    lstInvParams.Add("@InvId" + k);
                }

                string strSQL2 = "";
                // The select takes every column from the invoice master and transaction tables. It
                // also aliases lookup columns (AgentName, CustName, ItemName, Address, TinNo,
                // UnitName, SalesAccName, SuppName) that the mapping reads by those exact names.
                strSQL2 += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName," +
                            "P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName, D.AM_AccName SalesAccName ,E.AM_AccName SuppName";
                // account_master is joined four times under different aliases: customer C, agent
                // A, sales account D and supplier E. account_detail P supplies the customer's
                // printing address and tax number.
                strSQL2 += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master A," +
                            "account_detail P,unit_master UM,account_master D ,account_master E ";
                // These are comma joins with their conditions in the where clause, so they behave
                // as inner joins. An invoice whose agent, customer, customer detail, item, unit,
                // sales account or supplier has no matching row produces no output lines at all.
                strSQL2 += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid " +
                            "and P.AD_AccId =   OM.IM_CustId  ";
                strSQL2 += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId and  OM.IM_SalesAccId = D.AM_AccId " +
                            "and   OM.IM_SuppId = E.AM_AccId  ";
                // Only placeholder names are joined into the SQL text, and the id values are bound
                // separately. With an empty id list the clause reads "in ()", which MySQL rejects,
                // so the method ends on the catch path and returns -1.
                strSQL2 += " and   OM.IM_Id in  (" + string.Join(",", lstInvParams) + ")    ";
                // Ordering by invoice id and then line number keeps all lines of one invoice
                // together. The first-row test on IM_BillAmt below depends on that.
                strSQL2 += "    order by   OM.IM_Id, OT.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(strSQL2, cn);
                for (int k = 0; k < arrInvIds.Length; k++)
                {
                    // Whitespace is trimmed first and then single quotes, so " '15'" binds as 15.
                    // Values are bound as strings, and the server compares them with the numeric
                    // id column.
                    cmd.Parameters.AddWithValue(lstInvParams[k], arrInvIds[k].Trim().Trim('\''));
                }
                dr = cmd.ExecuteReader();
                // Each row read is one invoice line joined with its invoice header. A three-line
                // invoice therefore produces three report records that all repeat the same header
                // fields.
                while (dr.Read())
                {
                    // A fresh record is built for every row, so no field values carry over from
                    // the previous line.
                    rpt_invoice oRpt = new rpt_invoice();
                    // Numeric columns are converted by going through ToString. A database NULL
                    // reads back as DBNull, whose string is empty, so the conversion throws and
                    // sends the method to the catch path without processing the remaining rows.
                    oRpt.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    // The machine id comes from oGlobal rather than from the row, so every record
                    // saved in this call carries the same MacId.
                    oRpt.MacId__IM_MacId = oGlobal.MacId;
                    oRpt.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    oRpt.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    oRpt.Type__IM_Type = dr["IM_Type"].ToString();
                    oRpt.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // For date columns, the empty-string test is what catches a database NULL,
                    // because DBNull.ToString() returns "". In that case the field keeps whatever
                    // value the new record already holds, converted back to a DateTime.
                    oRpt.Date__IM_Date = dr["IM_Date"] == null || dr["IM_Date"].ToString() == "" ? Convert.ToDateTime(oRpt.Date__IM_Date) : System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    oRpt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    oRpt.EntryDate__IM_EntryDate = dr["IM_EntryDate"] == null || dr["IM_EntryDate"].ToString() == "" ? Convert.ToDateTime(oRpt.EntryDate__IM_EntryDate) : System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    oRpt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    oRpt.OrderDate__IM_OrderDate = dr["IM_OrderDate"] == null || dr["IM_OrderDate"].ToString() == "" ? Convert.ToDateTime(oRpt.OrderDate__IM_OrderDate) : System.Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    oRpt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    oRpt.ChallanDate__IM_ChallanDate = dr["IM_ChallanDate"] == null || dr["IM_ChallanDate"].ToString() == "" ? Convert.ToDateTime(oRpt.ChallanDate__IM_ChallanDate) : System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    oRpt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    oRpt.LRDate__IM_LRDate = dr["IM_LRDate"] == null || dr["IM_LRDate"].ToString() == "" ? Convert.ToDateTime(oRpt.LRDate__IM_LRDate) : System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    oRpt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oRpt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oRpt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    oRpt.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    oRpt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oRpt.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // TinNo and Address below come from the customer's account_detail row through
                    // the P join, not from invoice_master columns.
                    oRpt.TinNo__IM_TinNo = dr["TinNo"].ToString();
                    oRpt.CustomerId__IM_CustId = System.Convert.ToInt32(dr["IM_CustId"].ToString());
                    oRpt.DeliverDate__IM_DeliverDate = dr["IM_DeliverDate"] == null || dr["IM_DeliverDate"].ToString() == "" ? Convert.ToDateTime(oRpt.DeliverDate__IM_DeliverDate) : System.Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    oRpt.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    oRpt.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oRpt.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    oRpt.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // A blank supplier name falls back to the value already held in the field, in
                    // the same way as the dates above. The same applies to SalesAccId, ChallanIds,
                    // DiscPer, NetPymtDays and SalesAccName further down.
                    oRpt.SuppName__IM_SuppName = dr["SuppName"] == null || dr["SuppName"].ToString() == "" ? Convert.ToString(oRpt.SuppName__IM_SuppName) : dr["SuppName"].ToString();
                    oRpt.SalesAccId__IM_SalesAccId = dr["IM_SalesAccId"] == null || dr["IM_SalesAccId"].ToString() == "" ? Convert.ToInt32(oRpt.SalesAccId__IM_SalesAccId) : System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    oRpt.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                    oRpt.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oRpt.AgentId__IM_AgentId = System.Convert.ToInt32(dr["IM_AgentId"].ToString());
                    oRpt.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oRpt.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // The haste name is not part of the query. It is fetched through GetAgentName
                    // with the id just parsed, so this lookup runs once for every row.
                    oRpt.HasteName__IM_HasteName = GetAgentName(oRpt.HasteId__IM_HasteId);
                    oRpt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oRpt.From__IM_From = dr["IM_From"].ToString();
                    oRpt.To__IM_To = dr["IM_To"].ToString();
                    oRpt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    oRpt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oRpt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oRpt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oRpt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    oRpt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oRpt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    oRpt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oRpt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oRpt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oRpt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oRpt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount columns are parsed to double from their string form. The Perc and
                    // Desc columns of each charge and tax slot are copied as text.
                    oRpt.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oRpt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    oRpt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oRpt.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oRpt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oRpt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oRpt.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oRpt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oRpt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oRpt.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oRpt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oRpt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oRpt.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oRpt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oRpt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oRpt.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    oRpt.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    oRpt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oRpt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oRpt.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oRpt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oRpt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oRpt.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oRpt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oRpt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oRpt.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oRpt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oRpt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oRpt.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oRpt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oRpt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oRpt.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oRpt.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oRpt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oRpt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oRpt.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oRpt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oRpt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oRpt.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oRpt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oRpt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oRpt.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oRpt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oRpt.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oRpt.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oRpt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oRpt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oRpt.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oRpt.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    oRpt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oRpt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oRpt.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oRpt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oRpt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oRpt.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oRpt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oRpt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oRpt.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oRpt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oRpt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oRpt.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oRpt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oRpt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oRpt.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oRpt.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oRpt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oRpt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oRpt.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oRpt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oRpt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oRpt.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oRpt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oRpt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oRpt.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oRpt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oRpt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oRpt.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oRpt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oRpt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oRpt.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oRpt.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    oRpt.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    if (InvId != oRpt.Id__IM_Id)
                    {
                        oRpt.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                        InvId = oRpt.Id__IM_Id;
                    }
                    oRpt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is parsed as a 64-bit value, like the invoice id, while most
                    // other ids here are parsed as 32-bit.
                    oRpt.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oRpt.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oRpt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    oRpt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"] == null || dr["IM_ChallanIds"].ToString() == "" ? Convert.ToString(oRpt.ChallanId__IM_ChallanIds) : dr["IM_ChallanIds"].ToString();
                    oRpt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oRpt.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // From here the fields come from the invoice_transaction columns (IT_) of the
                    // current line rather than from the header.
                    oRpt.Id__IT_Id = System.Convert.ToInt64(dr["IT_Id"].ToString());
                    oRpt.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());
                    oRpt.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());
                    oRpt.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    oRpt.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    oRpt.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    oRpt.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    oRpt.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    oRpt.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    oRpt.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    oRpt.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    oRpt.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    oRpt.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    oRpt.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    oRpt.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    oRpt.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    oRpt.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    oRpt.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    oRpt.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    oRpt.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    oRpt.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    oRpt.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    oRpt.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // IT_RefId is parsed as a double here, while the other ids are parsed as
                    // integers.
                    oRpt.RefId__IT_refId = System.Convert.ToDouble(dr["IT_RefId"].ToString());
                    oRpt.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    oRpt.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    oRpt.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    oRpt.DiscPer__IM_DiscPer = dr["IM_DiscPer"] == null || dr["IM_DiscPer"].ToString() == "" ? Convert.ToDouble(oRpt.DiscPer__IM_DiscPer) : System.Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    oRpt.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oRpt.NetPymtDays__IM_NetPymtDays = dr["IM_NetPymtDays"] == null || dr["IM_NetPymtDays"].ToString() == "" ? Convert.ToInt32(oRpt.NetPymtDays__IM_NetPymtDays) : System.Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    // Extra4 does not take an IT_Extra4 column. It holds the unit code from
                    // unit_master, reached through the line's item.
                    oRpt.Extra4__IT_Extra4 = dr["UnitName"].ToString();
                    AmiGridView dt = new AmiGridView();
                    // The amount in words uses the record's BillAmt field. Only the first line of
                    // each invoice has that field set from IM_BillAmt; later lines use whatever
                    // value the record starts with.
                    string Words = AmiGridView.CurrencyToWord(oRpt.BillAmt__IM_BillAmt, "");
                    // " only /-" is appended to the text returned for the amount, so the stored
                    // value always ends with that suffix.
                    oRpt.BillAmountInWords__IM_BillAountInWords = Words + " only /-";
                    oRpt.CustomerName__IM_CustName = dr["CustName"].ToString();
                    oRpt.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    oRpt.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    oRpt.SalesAccName__IM_SalesAccName = dr["SalesAccName"] == null || dr["SalesAccName"].ToString() == "" ? Convert.ToString(oRpt.SalesAccName__IM_SalesAccName) : dr["SalesAccName"].ToString();
                    // Every record is marked Original and visible, and SaveFlag "New" is set on it
                    // before it is handed to the save call.
                    oRpt.OriinalDuplicate__IM_OriginalDup = "Original";
                    oRpt.Visible__IM_Visible = 'Y';
                    oRpt.SaveFlag = "New";
                    Int64 intResult = 0;
                    // rpt_invoice is assigned to an AmiData variable, so Save receives it through
                    // its base type. The AmiData created on this line is replaced straight away by
                    // that assignment.
                    AmiData Adl2 = new AmiData();
                    Adl2 = oRpt;
                    // Save runs once per row, inside the read loop, while the reader is still
                    // open. Its return value is converted to Int64 and stored in intResult.
                    intResult = System.Convert.ToInt64(ObjAmiDL.Save(Adl2));
                }
                // The reader is closed here on the normal path and in the catch block on failure.
                // The method returns 0 once every returned row has gone through the save call.
                dr.Close();
                return 0;
            }
            catch (Exception ex)
            {
                // The message names the class, the method, the exception text and its source,
                // separated by "~". The same string is shown to the user and written to the log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log write and the
                // return of -1 happen only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // The reader may be null if the failure happened before ExecuteReader, or already
                // closed, so it is checked before closing.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // -1 reports the failure to the caller. Rows saved before the exception are not
                // undone.
                return -1;
            }
        }
        #endregion
    }
}
