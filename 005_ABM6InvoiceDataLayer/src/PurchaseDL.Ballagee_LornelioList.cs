/*
 * Loads purchase-invoice lines for editing, builds comma-joined challan reference strings, and
 * copies purchase invoice headers into report rows. The two line readers and the two challan
 * readers all open a connection into the shared cn field, read it with a MySqlDataReader and map
 * each row onto a definition object. The report builder saves one rpt_invoice per matching invoice
 * through ObjAmiDL. The three methods that take an id list send it through AddIdListParameters on
 * the same command they later run, so the placeholders and their values travel together. On any
 * exception each public method shows LogMessage in a message box, writes it to oGlobal.objLog and
 * returns null or -1.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Common;
using System.Linq;

using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        
        /// <summary>
        /// Returns the lines of purchase invoice EditId, each joined with the challan line of order
        /// Id it came from, that order's total pieces per serial, the item name and the challan's
        /// invoiced total. Quantities are derived per row rather than copied: Pcs holds the order
        /// quantity, MRP holds the challan pieces, PTR holds this line's pieces and InvQty holds
        /// the gap between the challan total and this line. Returns an empty list when EditId has
        /// no lines and null when any step throws.
        /// </summary>
        public List<ABM6_Invoice.Defination.PurchaseTransaction> Read_GatePassTransactionForDirectInvoiceBallageeEdit(Int64 Id,Int64 EditId)
        {
            try
            {
                
                // Get ALL Order  Transactions If order Id are same of editing Id-----------
             
                List<ABM6_Invoice.Defination.PurchaseTransaction> oList = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The connection is stored in the shared cn field, so other methods of the class
                // that use cn see this one after the call.
                cn = objCmp.ConnectForReader();
                string ssql = "";
                // IT is the invoice's own lines; CT matches on challan id, serial and item only
                // when the invoice line's flag is 0, so flagged lines get NULL challan, order and
                // total columns. OT sums order_transaction pieces per serial and joins only when
                // the challan line's flag is 0. IT1 sums pieces of unflagged invoice lines of
                // order Id that have a challan, grouped by serial, item and challan. The challan
                // flag and pieces are aliased CTFLAG and ITPCS because several subqueries expose
                // IT_ID, IT_SRNO, IT_ItemId and IT_FLAG under the same names.
                ssql = " select * from (select * from purchase_transaction where it_id =  "+EditId+"  )IT LEFT JOIN (select  it_srno,it_itemid,it_orderid,it_id ,IT_FLAG CTFLAG,IT_PCS ITPCS from purchasechallan_transaction   where it_Orderid = "+ Id +"  )CT on " +
                        "		CT.IT_ID = IT.IT_ChallanID  " +
                        "	and CT.IT_SRNO = IT.IT_SRNO AND CT.IT_Itemid = IT.IT_ItemId  AND IT.IT_FLAG = 0 left join   " +
                        "	(SELECT SUM(IT_PCS) OrderQty,IT_Id OTID ,IT_SRNO ITSRNO   FROM order_transaction where It_id = "+ Id +"  GROUP BY IT_SRNO )OT   ON CT.IT_OrderId = OT.OTID AND CT.IT_SRNO = OT.ITSRNO  AND CT.CTFLAG = 0   left join    " +
                        "	(select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on IT.IT_ITEMID = I.IM_ITEMID   left join   " +
                        "	(select sum(it_pcs) Totalchallanpcs,IT_ChallanID ,IT_SRNO ,IT_OrderID ,IT_ItemId ,IT_FLAG from purchase_transaction   where it_Orderid =  "+ Id +"  and it_challanid != 0 and IT_FLAG = 0 group by it_srno,it_itemid ,it_challanid)IT1  on " +
                        "	CT.it_id = IT1.it_challanid and CT.IT_OrderID = IT1.It_OrderId      and CT.IT_SRNO = IT1.IT_SRNO  AND  IT1.IT_ItemId = CT.IT_Itemid   AND IT1.IT_FLAG = 0 " ;
                
                MySqlCommand cmd1 = new MySqlCommand(ssql, cn);
                MySqlDataReader readerItr = cmd1.ExecuteReader();
                
                while (readerItr.Read())
                {
                    // These accumulators are declared inside the loop, so every row starts from
                    // zero and nothing leaks from the previous line.
                    double itchallanpcs = 0;
                    double dblordr = 0;
                    double dbltrn = 0;
                    double dblbal = 0;
                    double emptyqty = 0;
                    ABM6_Invoice.Defination.PurchaseTransaction oitemdata = new ABM6_Invoice.Defination.PurchaseTransaction();
                    // A NULL column comes back as DBNull, whose ToString is empty, so this guard
                    // leaves the property at the new object's value when a LEFT JOIN found no row.
                    if (readerItr["It_Id"] != null && readerItr["It_Id"].ToString() != "")
                    {
                        oitemdata.Id__IT_Id = Convert.ToInt64(readerItr["It_Id"].ToString());
                    }

                if (readerItr["IT_ItemId"] != null && readerItr["IT_ItemId"].ToString() != "")
                    {
                        oitemdata.ItemId__IT_ItemId = Convert.ToInt32(readerItr["IT_ItemId"].ToString());
                    }

                if (readerItr["it_challanid"] != null && readerItr["it_challanid"].ToString() != "")
                    {
                        oitemdata.ChallanId__IT_ChallanId = Convert.ToInt64(readerItr["it_challanid"].ToString());
                    }

                // No guard here: when the item join finds nothing, the DBNull turns into an empty
                // name instead of throwing.
                oitemdata.ItemName = readerItr["ITNAME"].ToString();
                 
                if (readerItr["IT_Rate"] != null && readerItr["IT_Rate"].ToString() != "")
                    {
                        oitemdata.Rate__IT_Rate = Convert.ToDouble(readerItr["IT_Rate"].ToString());
                    }

                if (readerItr["IT_SubTotal"] != null && readerItr["IT_SubTotal"].ToString() != "")
                    {
                        oitemdata.SubTotal__IT_SubTotal = Convert.ToDouble(readerItr["IT_SubTotal"].ToString());
                    }
                 
                if (readerItr["IT_Desc2"] != null && readerItr["IT_Desc2"].ToString() != "")
                    {
                        oitemdata.Desc2__IT_Desc2 = readerItr["IT_Desc2"].ToString();
                    }

                if (readerItr["IT_Desc3"] != null && readerItr["IT_Desc3"].ToString() != "")
                    {
                        oitemdata.Desc3__IT_Desc3 = readerItr["IT_Desc3"].ToString();
                    }
                 
                if (readerItr["IT_SRNo"] != null && readerItr["IT_SRNo"].ToString() != "")
                    {
                        // int.Parse throws on a non-integer serial; the catch then discards every
                        // row read so far and the method returns null.
                        oitemdata.SrNo__IT_SrNo = int.Parse(readerItr["IT_SRNo"].ToString());
                    }
                 
                if (readerItr["IT_Remark1"] != null && readerItr["IT_Remark1"].ToString() != "")
                    {
                        oitemdata.Remark1__IT_Remark1 = readerItr["IT_Remark1"].ToString();
                    }
                 
                if (readerItr["IT_Remark3"] != null && readerItr["IT_Remark3"].ToString() != "")
                    {
                        oitemdata.Remark3__IT_Remark3 = readerItr["IT_Remark3"].ToString();
                    }

                // OrderQty is NULL when there is no matching challan line, no order row for that
                // serial, or the challan line is flagged; it is then treated as 0.
                if (readerItr["OrderQty"] != null && readerItr["OrderQty"].ToString() != "")
                {
                    dblordr = Convert.ToDouble(readerItr["OrderQty"].ToString());
                }
                else
                {
                    dblordr = 0;
                }

                // Pcs is overwritten only by a non-zero order quantity; otherwise it keeps
                // whatever the new PurchaseTransaction holds, not this line's own pieces.
                if (dblordr != 0)
                {
                    oitemdata.Pcs__IT_Pcs = dblordr;
                }

                    if (readerItr["ITPCS"] != null && readerItr["ITPCS"].ToString() != "")
                    {
                        // The challan line's pieces are carried in the MRP property, since the
                        // definition has no dedicated field for them.
                        oitemdata.MRP__IT_MRP = Convert.ToDouble(readerItr["ITPCS"].ToString());
                        itchallanpcs = oitemdata.MRP__IT_MRP;
                    }

                    // dbltrn is this invoice line's own pieces and stays 0 when IT_Pcs is NULL.
                    if (readerItr["IT_Pcs"] != null && readerItr["IT_Pcs"].ToString() != "")
                    {
                        dbltrn = Convert.ToDouble(readerItr["IT_Pcs"].ToString());
                    }

                    // Totalchallanpcs sums pieces across every unflagged purchase line that points
                    // at this challan, order, serial and item. When the challan join finds nothing
                    // it is taken as this line's pieces, so the balance is 0.
                    if (readerItr["Totalchallanpcs"] != null && readerItr["Totalchallanpcs"].ToString() != "")
                    {
                        dblbal = Convert.ToDouble(readerItr["Totalchallanpcs"].ToString());
                    }
                    else
                    {
                        dblbal = dbltrn;
                    }
                     
                    // InvQty is the absolute gap between the challan total and this line: a total
                    // of 30 with 10 on this line gives 20, and a line of 10 with no challan total
                    // gives 0.
                    if (dblbal > dbltrn)
                    {
                        emptyqty = dblbal - dbltrn;
                    }
                    else
                    {
                        emptyqty = dbltrn - dblbal;
                        
                    }

                    // InvQty receives the gap and PTR keeps this line's pieces, so the editor sees
                    // both figures for the same row.
                    oitemdata.InvQty__IT_InvQty = emptyqty;
                    oitemdata.PTR__IT_PTR = dbltrn;

                if (readerItr["IT_Flag"] != null && readerItr["IT_Flag"].ToString() != "")
                {
                    oitemdata.Flag__IT_Flag = Convert.ToInt16(readerItr["IT_Flag"].ToString());
                }

                // The challan line's flag is passed on as text in Extra2 and stays unset when no
                // challan line matched.
                if (readerItr["CTFLAG"] != null && readerItr["CTFLAG"].ToString() != "")
                    {
                        oitemdata.Extra2__IT_Extra2 = readerItr["CTFLAG"].ToString();

                    }
                   
                    if (readerItr["IT_Extra1"] != null && readerItr["IT_Extra1"].ToString() != "")
                    {
                        oitemdata.Extra1__IT_Extra1 = readerItr["IT_Extra1"].ToString();
                    }

                    oList.Add(oitemdata);
                }
                // The reader is closed only on this success path; the method returns the list even
                // when it is empty.
                readerItr.Close();
                return oList;
            }
            catch (Exception ex)
            {
                // The message names the class and the method, is shown to the user and then
                // logged; callers must handle the null return.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

       /// <summary>
       /// Returns the lines of purchase invoice EditId with item names, with no challan or order
       /// figures. The GROUP BY on serial and item keeps a single row per pair, so repeated serial
       /// and item lines are not summed; the other columns come from one of the grouped rows.
       /// Returns an empty list when EditId has no lines and null on error.
       /// </summary>
       public List<ABM6_Invoice.Defination.PurchaseTransaction> Read_InvoiceTransactionForBallageeEdit(Int64 EditId)
        {
            try
            {

                List<ABM6_Invoice.Defination.PurchaseTransaction> oList = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                cn = objCmp.ConnectForReader();
                string ssql = "";
                // The items join is a LEFT JOIN, so a line whose item is missing from items still
                // comes back, with an empty ITNAME.
                ssql = " select * from (select * from purchase_transaction where it_id =  " + EditId + " group by it_srno,it_itemid )IT LEFT JOIN     " +
                        "	(select IM_ITEMNAME ITNAME ,IM_ITEMID from items )I on IT.IT_ITEMID = I.IM_ITEMID   ";
                
                MySqlCommand cmd1 = new MySqlCommand(ssql, cn);
                MySqlDataReader readerItr = cmd1.ExecuteReader();

                while (readerItr.Read())
                {
                    
                    ABM6_Invoice.Defination.PurchaseTransaction oitemdata = new ABM6_Invoice.Defination.PurchaseTransaction();
                    if (readerItr["It_Id"] != null && readerItr["It_Id"].ToString() != "")
                    {
                        oitemdata.Id__IT_Id = Convert.ToInt64(readerItr["It_Id"].ToString());
                    }

                    if (readerItr["IT_ItemId"] != null && readerItr["IT_ItemId"].ToString() != "")
                    {
                        oitemdata.ItemId__IT_ItemId = Convert.ToInt32(readerItr["IT_ItemId"].ToString());
                    }
                    
                    oitemdata.ItemName = readerItr["ITNAME"].ToString();

                    if (readerItr["IT_Rate"] != null && readerItr["IT_Rate"].ToString() != "")
                    {
                        oitemdata.Rate__IT_Rate = Convert.ToDouble(readerItr["IT_Rate"].ToString());
                    }

                    if (readerItr["IT_SubTotal"] != null && readerItr["IT_SubTotal"].ToString() != "")
                    {
                        oitemdata.SubTotal__IT_SubTotal = Convert.ToDouble(readerItr["IT_SubTotal"].ToString());
                    }

                    if (readerItr["IT_Desc2"] != null && readerItr["IT_Desc2"].ToString() != "")
                    {
                        oitemdata.Desc2__IT_Desc2 = readerItr["IT_Desc2"].ToString();
                    }

                    if (readerItr["IT_Desc3"] != null && readerItr["IT_Desc3"].ToString() != "")
                    {
                        oitemdata.Desc3__IT_Desc3 = readerItr["IT_Desc3"].ToString();
                    }

                    if (readerItr["IT_SRNo"] != null && readerItr["IT_SRNo"].ToString() != "")
                    {
                        oitemdata.SrNo__IT_SrNo = int.Parse(readerItr["IT_SRNo"].ToString());
                    }

                    if (readerItr["IT_Remark1"] != null && readerItr["IT_Remark1"].ToString() != "")
                    {
                        oitemdata.Remark1__IT_Remark1 = readerItr["IT_Remark1"].ToString();
                    }

                    if (readerItr["IT_Remark3"] != null && readerItr["IT_Remark3"].ToString() != "")
                    {
                        oitemdata.Remark3__IT_Remark3 = readerItr["IT_Remark3"].ToString();
                    }

                    if (readerItr["IT_Pcs"] != null && readerItr["IT_Pcs"].ToString() != "")
                    {
                        // Unlike the challan-based reader, Pcs here is taken directly from the
                        // line's own IT_Pcs.
                        oitemdata.Pcs__IT_Pcs = Convert.ToDouble(readerItr["IT_Pcs"].ToString());
                    }

                    if (readerItr["IT_RateType"] != null && readerItr["IT_RateType"].ToString() != "")
                    {
                        oitemdata.RateType__IT_RateType = readerItr["IT_RateType"].ToString();
                    }

                    if (readerItr["IT_Flag"] != null && readerItr["IT_Flag"].ToString() != "")
                    {
                        oitemdata.Flag__IT_Flag = Convert.ToInt16(readerItr["IT_Flag"].ToString());
                    }

                    if (readerItr["IT_Extra1"] != null && readerItr["IT_Extra1"].ToString() != "")
                    {
                        oitemdata.Extra1__IT_Extra1 = readerItr["IT_Extra1"].ToString();
                    }

                    oList.Add(oitemdata);
                }
                // The reader is closed only when every row was read without throwing.
                readerItr.Close();
                return oList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the customer reference numbers of the challans in the comma-separated id list
        /// challnid, joined by commas into one string. GROUP_CONCAT without GROUP BY always yields
        /// exactly one row. When no id matches, GPNO is NULL and the result is an empty string.
        /// Returns null on error.
        /// </summary>
        public string readCustrefNoForLornelio(string challnid)
        {
            
            try
            {
                // The same shared cn field is reused, here opened through the overload that takes
                // 3.
                cn = objCmp.ConnectForReader(3);
                Invoice oMaster = new Invoice();
                String strNQry = "";
                string inv = "";
                MySqlCommand cmd = new MySqlCommand();
                // AddIdListParameters must run on this same cmd, since the placeholders it returns
                // only resolve against the parameters it adds to that command.
                strNQry = " SELECT group_concat( IM_CUSTREFNO) GPNO ,IM_ID FROM  purchasechallan_master where im_id in (" + AddIdListParameters(cmd, challnid) + ")";

                cmd.CommandText = strNQry;
                cmd.Connection = cn;
                MySqlDataReader objreader = cmd.ExecuteReader();

                while (objreader.Read())
                {
                    // Only one row can come back, so the loop runs at most once and inv holds that
                    // single concatenated value.
                    inv = objreader["GPNO"].ToString();
                }
                objreader.Close();
                return inv;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Returns a comma-joined label for each challan in challnid, built as prefix, hyphen,
        /// invoice number and suffix, followed by the customer reference in parentheses. For
        /// example, prefix GP, number 12, suffix A and reference R5 give GP-12A (R5). The single
        /// aggregate row and the empty-string result on no match work as in
        /// readCustrefNoForLornelio, and errors return null.
        /// </summary>
        public string ReadGPInvNo(string challnid)
        {

            try
            {
                cn = objCmp.ConnectForReader(3);
                Invoice oMaster = new Invoice();
                String strNQry = "";
                string inv = "";
                MySqlCommand cmd = new MySqlCommand();
                // The suffix is concatenated directly after the number with no separator, unlike
                // the hyphen placed between the prefix and the number.
                strNQry = " SELECT group_concat(im_prefix,'-',IM_Invoiceno, im_suffix,' (',im_custrefno,')') GPNO ,IM_ID FROM  purchasechallan_master where im_id in (" + AddIdListParameters(cmd, challnid) + ")";

                cmd.CommandText = strNQry;
                cmd.Connection = cn;
                MySqlDataReader objreader = cmd.ExecuteReader();

                while (objreader.Read())
                {
                    inv = objreader["GPNO"].ToString();
                }
                objreader.Close();
                return inv;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        
    /// <summary>
    /// Builds one report row for each purchase invoice in strInvList and saves it through ObjAmiDL,
    /// in invoice-date order. It copies the header fields, the customer name, the city and the
    /// summed quantity. It then writes the period caption chosen by Period and Month and marks the
    /// row as Original with withadd as its visibility. Returns 0 after the loop and -1 on error.
    /// Rows saved before a failure stay saved.
    /// </summary>
    public int Insert_Data_In_RptInvoiceForLornelioList(string strInvList,DateTime dt1,DateTime dt2,string Month,string Period,char withadd)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                String strNQry = "";
                MySqlCommand cmd = new MySqlCommand();

                // get invoice data

                strNQry = " select   OM.*,C.AM_AccName CustName, P.AD_City City ,IT.*  ";
                // The comma joins are inner joins, so an invoice with no account_master row, no
                // account_detail row or no transaction lines produces no report row. An account
                // with several account_detail rows repeats the invoice once per row.
                strNQry += " from purchase_master  OM , account_master C,account_detail P ,(select sum(it_pcs)Qty , IT_ID ITID from purchase_transaction GROUP BY IT_ID)IT  ";
                strNQry += " where   P.AD_AccId =   OM.IM_CustId   AND   OM.IM_ID = IT.ITID ";
                strNQry += " and   OM.IM_CustId = C.AM_AccId      ";
                // The id list is bound through parameters added to cmd, which is the command
                // executed below.
                strNQry += " and   OM.IM_Id in (" + AddIdListParameters(cmd, strInvList) + ")";
                strNQry += " Order by OM.IM_Date ";

              
                cmd.CommandText = strNQry;
                cmd.Connection = cn;
                MySqlDataReader objreader = cmd.ExecuteReader();

                while (objreader.Read())
                {

                    ABM6_Quote.Defination.rpt_invoice orpt = new ABM6_Quote.Defination.rpt_invoice();

                    
                    orpt.Id__IM_Id = Convert.ToInt64(objreader["IM_Id"].ToString());
                    // MacId comes from the global session rather than the stored invoice.
                    orpt.MacId__IM_MacId = oGlobal.MacId;
                    orpt.RecordId__IM_RecId = Convert.ToInt32(objreader["IM_RecId"].ToString());
                    orpt.UserId__IM_UserId = Convert.ToInt32(objreader["IM_UserId"].ToString());
                    orpt.Type__IM_Type = objreader["IM_Type"].ToString();
                    // This total is replaced below by the joined Qty sum whenever that column is
                    // non-empty.
                    orpt.Pcs__IT_Pcs = GetTotalQty(orpt.Id__IM_Id);

                    String ss = objreader["IM_Prefix"].ToString();
                    String dd = objreader["IM_Suffix"].ToString();

                    // Convert.ToInt32 throws on a NULL or non-numeric column, which ends the whole
                    // loop through the catch; the same holds for every unguarded numeric field
                    // below.
                    orpt.InvNo__IM_InvNo = Convert.ToInt32(objreader["IM_InvNo"].ToString());
                    if (objreader["IM_Date"] != null && objreader["IM_Date"].ToString() != "")
                    {
                        orpt.Date__IM_Date = Convert.ToDateTime(objreader["IM_Date"].ToString());
                    }

                    // The invoice number is shown as prefix, spaced hyphen, number, then a hyphen
                    // and the suffix when there is one: PI, 45 and B give PI - 45- B, while PI and
                    // 45 give PI - 45.
                    if (dd != "")
                    {
                        orpt.InvoiceNumber__IM_InvoiceNo = ss + " - " + objreader["IM_InvoiceNo"].ToString() + "- " + dd;
                    }
                    else
                    {
                        orpt.InvoiceNumber__IM_InvoiceNo = ss + " - " + objreader["IM_InvoiceNo"].ToString();
                    }

                    if (objreader["IM_EntryDate"] != null && objreader["IM_EntryDate"].ToString() != "")
                    {
                        orpt.EntryDate__IM_EntryDate = Convert.ToDateTime(objreader["IM_EntryDate"].ToString());
                    }

                    orpt.OrderNo__IM_OrderNo = objreader["IM_OrderNo"].ToString();
                    orpt.ChallanNo__IM_ChallanNo = objreader["IM_ChallanNo"].ToString();

                    if (objreader["IM_OrderDate"] != null && objreader["IM_OrderDate"].ToString() != "")
                    {
                        // The report's challan date is filled from the invoice's IM_OrderDate
                        // column.
                        orpt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objreader["IM_OrderDate"].ToString());
                    }

                    orpt.LRNo__IM_LRNo = objreader["IM_LRNo"].ToString();
                    if (objreader["IM_LRDate"] != null && objreader["IM_LRDate"].ToString() != "")
                    {
                        orpt.LRDate__IM_LRDate = Convert.ToDateTime(objreader["IM_LRDate"].ToString());
                    }

                    orpt.CustRefNo__IM_CustRefNo = objreader["IM_CustRefNo"].ToString();
                    orpt.OtherRef__IM_OtherRef = objreader["IM_OtherRef"].ToString();
                    orpt.BaleNo__IM_BaleNo = objreader["IM_BaleNo"].ToString();
                    orpt.CashCredit__IM_CashCredit = objreader["IM_CashCredit"].ToString();
                    orpt.PartyId__IM_CPartyId = Convert.ToInt32(objreader["IM_CPartyId"].ToString());
                    orpt.CustomerId__IM_CustId = Convert.ToInt32(objreader["IM_CustId"].ToString());

                    if (objreader["CustName"] != null && objreader["CustName"].ToString() != "")
                    {
                        orpt.CustomerName__IM_CustName = objreader["CustName"].ToString();
                    }

                    if (objreader["City"] != null && objreader["City"].ToString() != "")
                    {
                        orpt.City__IM_City = objreader["City"].ToString();
                    }

                    orpt.SuppPartyId__IM_SPartyId = Convert.ToInt32(objreader["IM_SPartyId"].ToString());
                    orpt.SuppId__IM_SuppId = Convert.ToInt32(objreader["IM_SuppId"].ToString());

                    orpt.SalesAccId__IM_SalesAccId = Convert.ToInt32(objreader["IM_SalesAccId"].ToString());
                    orpt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objreader["IM_SalesDrAccId"].ToString());
                    orpt.AgentId__IM_AgentId = Convert.ToInt32(objreader["IM_AgentId"].ToString());
                    orpt.SubAgentId__IM_SubAgentId = Convert.ToInt32(objreader["IM_SubAgentId"].ToString());
                    orpt.HasteId__IM_HasteId = Convert.ToInt32(objreader["IM_HasteId"].ToString());
                    orpt.TransportName__IM_Transport = objreader["IM_Transport"].ToString();
                    orpt.From__IM_From = objreader["IM_From"].ToString();
                    orpt.To__IM_To = objreader["IM_To"].ToString();
                    orpt.DeliveryAt__IM_DeliveryAt = objreader["IM_DeliveryAt"].ToString();
                    orpt.Freight__IM_Freight = objreader["IM_Freight"].ToString();
                    orpt.Weight__IM_Weight = objreader["IM_Weight"].ToString();
                    orpt.Courier__IM_Courier = objreader["IM_Courier"].ToString();
                    orpt.Insurance__IM_Insurance = objreader["IM_Insurance"].ToString();
                    orpt.Rno__IM_RNo = objreader["IM_Rno"].ToString();
                    orpt.Remarks1__IM_Remarks1 = objreader["IM_Remarks1"].ToString();
                    orpt.Remarks2__IM_Remarks2 = objreader["IM_Remarks2"].ToString();
                    orpt.Remarks3__IM_Remarks3 = objreader["IM_Remarks3"].ToString();
                    orpt.Note1__IM_Note1 = objreader["IM_Note1"].ToString();
                    orpt.Note2__IM_Note2 = objreader["IM_Note2"].ToString();
                    orpt.Note3__IM_Note3 = objreader["IM_Note3"].ToString();
                    orpt.BillAmt__IM_BillAmt = Convert.ToDouble(objreader["IM_BillAmt"].ToString());


                    if (objreader["Qty"] != null && objreader["Qty"].ToString() != "")
                    {
                        orpt.Pcs__IT_Pcs = Convert.ToDouble(objreader["Qty"].ToString());
                    }
                    // SubTotal copies whatever PendingAmount holds on the freshly created report
                    // object, not a figure read from the query.
                    orpt.SubTotal__IT_SubTotal = orpt.PendingAmount;



                    // For DATEWISE the two dates replace the From and To values read above. For
                    // the all-months choice Extra3 gets the two years joined by a hyphen, and for
                    // any other month it gets the month text as passed.
                    if (Period == "DATEWISE")
                    {
                        orpt.From__IM_From = dt1.ToShortDateString();
                        orpt.To__IM_To = dt2.ToShortDateString();
                    }
                    else if (Month == "-------All-------")
                    {
                        orpt.Extra3__IT_Extra3 = dt1.Year.ToString() + "-" + dt2.Year.ToString();
                    }
                    else
                    {
                        orpt.Extra3__IT_Extra3 = Month;
                    }
                    orpt.OriinalDuplicate__IM_OriginalDup = "Original";
                    // The withadd character is stored as the row's visibility value.
                    orpt.Visible__IM_Visible = withadd;

                    // SaveFlag New makes the save below treat the row as a fresh record;
                    // rpt_invoice is passed through its AmiData form.
                    orpt.SaveFlag = "New";
                    Int64 id = 0;
                    AmiData ami = new AmiData();
                    ami = orpt;
                    // The value returned by Save is converted to Int64, so a non-numeric result
                    // throws and ends the loop through the catch.
                    id = Convert.ToInt64(ObjAmiDL.Save(ami));
                }
                objreader.Close();

                return 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        private string AddIdListParameters(MySqlCommand cmd, string idList)
        {
            List<string> names = new List<string>();
            string[] parts = (idList ?? "").Split(',');
            for (int n = 0; n < parts.Length; n++)
            {
                string name = "@idList" + n;
                names.Add(name);
                // Values are added as strings, so MySQL compares them with the numeric id column
                // by conversion.
                cmd.Parameters.AddWithValue(name, parts[n].Trim().Trim('\''));
            }
            return string.Join(",", names);
        }


    }
}
