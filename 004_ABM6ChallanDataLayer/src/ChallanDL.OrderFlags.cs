/*
 * Recomputes the cleared flags of an order and builds printable invoice rows from challans. The
 * two UpdateOrderFlag methods walk every order_transaction line of one order. For each line they
 * run an aggregate query over the challan (and, in the Lornelio variant, invoice) lines that point
 * at it, then write It_Cleared and IT_manualCleared back to that line. A final count over the
 * order's lines sets order_master.IM_Cleared. Insert_Data_In_RptInvoiceForLornelio reads each
 * listed challan with its customer, item and order date, maps the rows to rpt_invoice objects and
 * hands each challan's batch to SaveTo_rpt_invoice_Remarks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Challan.Defination;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Quote.Defination;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Sets It_Cleared to 'T' when the pieces already sent on challans plus the pieces invoiced
        /// without a challan reach the line's ordered pieces. Sets IT_manualCleared to 'T' when any
        /// challan or invoice line for it has it_extra1 = 'T'. Failures are shown and logged but
        /// not rethrown, so the caller cannot tell a partial update from a full one.
        /// </summary>
        public void UpdateOrderFlagForLornelio(long OrderId)
        {
            // Declared outside the try so the finally block can still close the outer reader when
            // an exception is thrown midway.
            MySqlDataReader _SearchData = null;
            try
            {
                cn = objCmp.ConnectForReader(0L);
                string strSelect;
                strSelect = "Select * from  order_transaction where  IT_Id = " + OrderId + "";
                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                _SearchData = cmd.ExecuteReader();
                // These hold the current order line's values and are overwritten on every outer
                // row.
                double OrderQty = 0;
                int SrNo = 0;
                Int64 ItemId = 0;

                while (_SearchData.Read())
                {

                    // The flags start at "F" for each order line, so a 'T' from an earlier line
                    // never carries over to the next one.
                    int Challan = 0;
                    int Invoice = 0;
                    int CT = 0;
                    string Cleared = "F";

                    string ManualCleared = "F";
                    // A NULL or empty column here makes the conversion throw, which abandons all
                    // remaining lines; lines already updated keep their new flags.
                    ItemId = Convert.ToInt64((_SearchData["IT_ItemId"].ToString()));

                    OrderQty = Convert.ToDouble((_SearchData["IT_Pcs"].ToString()));
                    // SrNo goes through Convert.ToInt16, so a serial number outside the Int16
                    // range throws an OverflowException.
                    SrNo = Convert.ToInt16((_SearchData["IT_SrNo"].ToString()));

                    // The inner query needs its own connection because the outer reader is still
                    // open and still reading on the connection it was created on.
                    cn = objCmp.ConnectForReader(1L);

                    // Each derived table is an aggregate with no GROUP BY, so each yields exactly
                    // one row and the CROSS JOINs combine them into a single row. The OrderQty
                    // column of this result is never read; the comparison uses IT_Pcs from the
                    // outer row instead.
                    strSelect = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + ")OT "
                   + " CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')CT "
                   + "cross join "
                   + "   (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')IT "

                    +"Cross Join   (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and "
                   + " it_flag = 0 )CT1 "

                   + "cross join    (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_flag = 0 and IT_ChallanId = 0   )IT1   ";

                    MySqlCommand cmd_ct = new MySqlCommand(strSelect, cn);
                    MySqlDataReader _SearchDataQty = cmd_ct.ExecuteReader();
                    // This loop body runs once, because the cross join of single-row aggregates
                    // always returns one row.
                    while (_SearchDataQty.Read())
                    {
                      

                        double ChallanQty = 0.0;
                        double InvoiceQty = 0.0;
                        double Qty = 0.0;

                        // COUNT(*) is never NULL, so these parses succeed even when no challan or
                        // invoice exists, giving 0.
                        Challan = int.Parse(_SearchDataQty["Challan"].ToString());
                        Invoice = int.Parse(_SearchDataQty["Invoice"].ToString());

                        CT = Challan + Invoice;
                        if (_SearchDataQty["ChallanQty"].ToString() != "" && _SearchDataQty["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble((_SearchDataQty["ChallanQty"].ToString()));
                        }
                        // The invoice sum counts only invoice lines with IT_ChallanId = 0. Pieces
                        // invoiced through a challan are thus not counted twice, once here and
                        // once in ChallanQty.
                        if (_SearchDataQty["InvoiceQty"].ToString() != "" && _SearchDataQty["InvoiceQty"] != null)
                        {
                            InvoiceQty = Convert.ToDouble((_SearchDataQty["InvoiceQty"].ToString()));
                        }

                        // Worked example: 10 pieces ordered, 6 on challans with it_flag 0 and 4
                        // invoiced directly gives Qty 10, and 10 <= 10 marks the line cleared.
                        // With only 9 delivered it stays "F".
                        Qty = ChallanQty + InvoiceQty;
                        if (OrderQty <= Qty)
                        {
                            Cleared = "T";
                        }
                        else
                        {
                            Cleared = "F";
                        }
                        // Any flagged challan or invoice line sets ManualCleared, whatever the
                        // quantities are.
                        if (CT > 0)
                        {
                            ManualCleared = "T";
                        }

                        cn = objCmp.ConnectForReader(2L);

                        // The WHERE uses order id, serial number and item id. If two order lines
                        // share all three, both are updated on each pass, and the last line
                        // processed decides their flags.
                        strSelect = "Update  order_transaction set It_Cleared ='" + Cleared + "' , IT_manualCleared = '"
                       + ManualCleared + "' where It_Id = " + OrderId + " and it_srno = " + SrNo + " and it_itemId = " + ItemId + " ";

                        MySqlCommand cmdupdate = new MySqlCommand(strSelect, cn);
                        cmdupdate.ExecuteNonQuery();


                    }//QTY read
                    // The inner reader is closed before the next outer row opens another one.
                    _SearchDataQty.Close();

                }//OrderTran read


                cn = objCmp.ConnectForReader();
                // Counts lines that are neither quantity-cleared nor manually cleared; a line with
                // either flag 'T' counts as settled.
                strSelect = "select count(*)from  order_transaction where IT_Id= " + OrderId + " and IT_Cleared !='T'  and IT_ManualCleared != 'T'";
                MySqlCommand cmdQuer = new MySqlCommand(strSelect, cn);
                int temp = int.Parse(cmdQuer.ExecuteScalar().ToString());


                // With zero unsettled lines the whole order is marked cleared. Any remaining line
                // resets the master to 'F', so this call can also reopen an order. An order with
                // no lines at all also counts 0 and is marked 'T'.
                if (temp == 0)
                {
                    cn = objCmp.ConnectForReader(2L);
                    strSelect = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                    MySqlCommand cmdupdate = new MySqlCommand(strSelect, cn);
                    cmdupdate.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(2L);
                    strSelect = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                    MySqlCommand cmdupdate = new MySqlCommand(strSelect, cn);
                    cmdupdate.ExecuteNonQuery();
                }

                // Normal-path close of the outer reader; the finally block below repeats it for
                // the exception path.
                _SearchData.Close();
            }
            catch (Exception ex)
            {
                // The message carries the class and method name. It is both shown in a dialog and
                // written to the exception log, so this blocks until the user dismisses it.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                     + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                if (_SearchData != null)
                {
                    _SearchData.Close();
                }
            }
        }

        /// <summary>
        /// Same flag update as the Lornelio variant, but only challans are considered: no invoice
        /// counts or invoice quantities are queried. A line is quantity-cleared only when challan
        /// pieces with it_flag = 0 reach its ordered pieces. It is manually cleared only by a
        /// challan line with it_extra1 = 'T'.
        /// </summary>
        public void UpdateOrderFlagForQuadalio(long OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0L);
                string strSelect;
                strSelect = "Select * from  order_transaction where  IT_Id = " + OrderId + "";
                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                MySqlDataReader _SearchData = cmd.ExecuteReader();
                double OrderQty = 0;
                int SrNo = 0;
                Int64 ItemId = 0;

                while (_SearchData.Read())
                {

                    int Challan = 0;
                    int Invoice = 0;
                    int CT = 0;
                    string Cleared = "F";

                    string ManualCleared = "F";
                    ItemId = Convert.ToInt64((_SearchData["IT_ItemId"].ToString()));

                    OrderQty = Convert.ToDouble((_SearchData["IT_Pcs"].ToString()));
                    SrNo = Convert.ToInt16((_SearchData["IT_SrNo"].ToString()));

                    cn = objCmp.ConnectForReader(1L);

                    // The query keeps the OrderQty, Challan and ChallanQty derived tables and
                    // omits both invoice tables, so the result has no Invoice or InvoiceQty column
                    // to read.
                    strSelect = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + ")OT "
                   + " CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')CT "
                   + "cross join "

                    + "    (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  "
                   + OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and "
                   + " it_flag = 0 )CT1   ";

                    MySqlCommand cmd_ct = new MySqlCommand(strSelect, cn);
                    MySqlDataReader _SearchDataQty = cmd_ct.ExecuteReader();
                    while (_SearchDataQty.Read())
                    {


                        double ChallanQty = 0.0;
                        double InvoiceQty = 0.0;
                        double Qty = 0.0;

                        // Invoice is never assigned in this variant and stays 0, so CT equals the
                        // challan count.
                        Challan = int.Parse(_SearchDataQty["Challan"].ToString());

                        CT = Challan + Invoice;
                        if (_SearchDataQty["ChallanQty"].ToString() != "" && _SearchDataQty["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble((_SearchDataQty["ChallanQty"].ToString()));
                        }

                        // InvoiceQty stays 0.0 here, so Qty is just the challan quantity. Example:
                        // 10 ordered and 7 on challans leaves Cleared "F".
                        Qty = ChallanQty + InvoiceQty;
                        if (OrderQty <= Qty)
                        {
                            Cleared = "T";
                        }
                        else
                        {
                            Cleared = "F";
                        }
                        if (CT > 0)
                        {
                            ManualCleared = "T";
                        }

                        cn = objCmp.ConnectForReader(2L);

                        strSelect = "Update  order_transaction set It_Cleared ='" + Cleared + "' , IT_manualCleared = '"
                       + ManualCleared + "' where It_Id = " + OrderId + " and it_srno = " + SrNo + " and it_itemId = " + ItemId + " ";

                        MySqlCommand cmdupdate = new MySqlCommand(strSelect, cn);
                        cmdupdate.ExecuteNonQuery();


                    }//QTY read
                    _SearchDataQty.Close();

                }//OrderTran read


                // The master roll-up is identical to the Lornelio variant: zero unsettled lines
                // gives 'T', otherwise 'F'.
                cn = objCmp.ConnectForReader();
                strSelect = "select count(*)from  order_transaction where IT_Id= " + OrderId + " and IT_Cleared !='T'  and IT_ManualCleared != 'T'";
                MySqlCommand cmdQuer = new MySqlCommand(strSelect, cn);
                int temp = int.Parse(cmdQuer.ExecuteScalar().ToString());


                if (temp == 0)
                {
                    cn = objCmp.ConnectForReader(2L);
                    strSelect = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                    MySqlCommand cmdupdate = new MySqlCommand(strSelect, cn);
                    cmdupdate.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(2L);
                    strSelect = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                    MySqlCommand cmdupdate = new MySqlCommand(strSelect, cn);
                    cmdupdate.ExecuteNonQuery();
                }

                _SearchData.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown and logged the same way as above. This method has no finally
                // block, so the outer reader is closed only on the normal path.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                     + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// For each challan id in strInvList, builds one rpt_invoice per challan line and saves
        /// that challan's batch. WithAddress is copied unchanged into every object's Visible field.
        /// It returns 0 when all ids were processed and -1 after any exception.
        /// </summary>
        public int Insert_Data_In_RptInvoiceForLornelio(List<long> strInvList, char WithAddress)
        {
            string strSelect;
            try
            {
                cn = objCmp.ConnectForReader(0L);
                // An empty list runs no query and still returns 0.
                for (int i = 0; i < strInvList.Count; i++)
                {
                    // A fresh list per challan means each SaveTo_rpt_invoice_Remarks call receives
                    // only that challan's lines.
                    List<rpt_invoice> List = new List<rpt_invoice>();
                    // Comma joins link master to lines, customer account, account detail and item.
                    // A challan missing any of these rows yields no output rows at all.
                    strSelect = "Select * from (SELECT  IM.*,IT.*,I.IM_ItemName itemname,  AM.AM_AccName CustName,  AD.AD_City City,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO,  AD.AD_PrintingAddress printAddress";
                    strSelect += "   from challan_master IM,challan_transaction IT,account_master AM ,account_detail AD ,items I";
                    strSelect += "   where  IM.IM_Id = IT.IT_Id  and  IM.IM_CustId = AM.AM_AccId and  IM.IM_CustId = AD.AD_AccId and IT.IT_ItemId = I.IM_ItemId  ";
                    strSelect += "   and  IM.IM_Id  in (" + strInvList[i] + ")";
                    // The left join keeps challans without a matching order; OrderDate is then
                    // NULL and the date guard below skips it.
                    strSelect += "  )CT left join (select IM_OrderDate OrderDate,im_Id from order_master)OM ON  CT.IM_OrderId =   OM.IM_Id ";


                    MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                    MySqlDataReader _SearchData = cmd.ExecuteReader();

                    while (_SearchData.Read())
                    {
                        rpt_invoice objinvoice = new rpt_invoice();

                        objinvoice.Id__IM_Id = Convert.ToInt64(_SearchData["IM_Id"].ToString());
                        // MacId comes from the global state rather than from the row, so every
                        // generated row carries the current machine's id.
                        objinvoice.MacId__IM_MacId = oGlobal.MacId;
                        objinvoice.RecordId__IM_RecId = Convert.ToInt32(_SearchData["IM_RecId"].ToString());
                        objinvoice.UserId__IM_UserId = Convert.ToInt32(_SearchData["IM_UserId"].ToString());
                        objinvoice.Type__IM_Type = _SearchData["IM_Type"].ToString();
                        objinvoice.Prefix = _SearchData["IM_PREFIX"].ToString();
                        string Suffix = _SearchData["IM_Suffix"].ToString();
                        objinvoice.InvNo__IM_InvNo = Convert.ToInt32(_SearchData["IM_InvNo"].ToString());
                        // Date columns are checked for NULL/empty before conversion and are left
                        // at their default when absent. The integer and double columns below have
                        // no such guard and throw on NULL.
                        if (_SearchData["IM_Date"] != null && _SearchData["IM_Date"].ToString() != "")
                        {
                            objinvoice.Date__IM_Date = Convert.ToDateTime(_SearchData["IM_Date"].ToString());
                        }

                        // Example: prefix "CH", IM_InvoiceNo 12 and suffix "A" give "CH- 12- A".
                        // Without a suffix the result is "CH- 12". Each separator is a hyphen
                        // followed by a space.
                        if (Suffix != "")
                        {

                            objinvoice.InvoiceNumber__IM_InvoiceNo = objinvoice.Prefix +
                                "- " + _SearchData["IM_InvoiceNo"].ToString() + "- " + Suffix;
                        }
                        else
                        {
                            objinvoice.InvoiceNumber__IM_InvoiceNo = objinvoice.Prefix +
                                "- " + _SearchData["IM_InvoiceNo"].ToString();
                        }



                        if (_SearchData["IM_EntryDate"] != null && _SearchData["IM_EntryDate"].ToString() != "")
                        {
                            objinvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(_SearchData["IM_EntryDate"].ToString());
                        }


                        objinvoice.OrderNo__IM_OrderNo = _SearchData["IM_OrderNo"].ToString();
                        objinvoice.ChallanNo__IM_ChallanNo = _SearchData["IM_ChallanNo"].ToString();
                        // ChallanDate is filled from the linked order's OrderDate, not from a
                        // challan date column.
                        if (_SearchData["OrderDate"] != null & _SearchData["OrderDate"].ToString() != "")
                        {
                            objinvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(_SearchData["OrderDate"].ToString());
                        }


                        objinvoice.LRNo__IM_LRNo = _SearchData["IM_LRNo"].ToString();
                        // LRDate is taken from the challan master's own IM_OrderDate column, not
                        // from the joined OrderDate used above.
                        if (_SearchData["IM_OrderDate"] != null && _SearchData["IM_OrderDate"].ToString() != "")
                        {
                            objinvoice.LRDate__IM_LRDate = Convert.ToDateTime(_SearchData["IM_OrderDate"].ToString());
                        }
                        objinvoice.CustRefNo__IM_CustRefNo = _SearchData["IM_CustRefNo"].ToString();
                        objinvoice.OtherRef__IM_OtherRef = _SearchData["IM_OtherRef"].ToString();
                        objinvoice.BaleNo__IM_BaleNo = _SearchData["IM_BaleNo"].ToString();
                        objinvoice.CashCredit__IM_CashCredit = _SearchData["IM_CashCredit"].ToString();
                        // A NULL party, account or agent id makes Convert.ToInt32 throw, which
                        // ends the whole method with -1. Challans saved in earlier iterations
                        // remain saved.
                        objinvoice.PartyId__IM_CPartyId = Convert.ToInt32(_SearchData["IM_CPartyId"].ToString());
                        objinvoice.CustomerId__IM_CustId = Convert.ToInt32(_SearchData["IM_CustId"].ToString());
                        objinvoice.CustomerName__IM_CustName = _SearchData["CustName"].ToString();
                        objinvoice.City__IM_City = _SearchData["City"].ToString();
                        objinvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(_SearchData["IM_SPartyId"].ToString());
                        objinvoice.SuppId__IM_SuppId = Convert.ToInt32(_SearchData["IM_SuppId"].ToString());
                        objinvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(_SearchData["IM_SalesAccId"].ToString());
                        objinvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(_SearchData["IM_SalesDrAccId"].ToString());
                        objinvoice.AgentId__IM_AgentId = Convert.ToInt32(_SearchData["IM_AgentId"].ToString());
                        objinvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(_SearchData["IM_SubAgentId"].ToString());
                        objinvoice.HasteId__IM_HasteId = Convert.ToInt32(_SearchData["IM_HasteId"].ToString());
                        objinvoice.TransportName__IM_Transport = _SearchData["IM_Transport"].ToString();
                        objinvoice.From__IM_From = _SearchData["IM_From"].ToString();
                        objinvoice.To__IM_To = _SearchData["IM_To"].ToString();
                        objinvoice.DeliveryAt__IM_DeliveryAt = _SearchData["IM_DeliveryAt"].ToString();
                        objinvoice.Freight__IM_Freight = _SearchData["IM_Freight"].ToString();
                        objinvoice.Weight__IM_Weight = _SearchData["IM_Weight"].ToString();
                        objinvoice.Courier__IM_Courier = _SearchData["IM_Courier"].ToString();
                        objinvoice.Insurance__IM_Insurance = _SearchData["IM_Insurance"].ToString();
                        objinvoice.Rno__IM_RNo = _SearchData["IM_Rno"].ToString();
                        objinvoice.Remarks1__IM_Remarks1 = _SearchData["IM_Remarks1"].ToString();
                        objinvoice.Remarks2__IM_Remarks2 = _SearchData["IM_Remarks2"].ToString();
                        objinvoice.Remarks3__IM_Remarks3 = _SearchData["IM_Remarks3"].ToString();
                        objinvoice.Note1__IM_Note1 = _SearchData["IM_Note1"].ToString();
                        objinvoice.Note2__IM_Note2 = _SearchData["IM_Note2"].ToString();
                        objinvoice.Note3__IM_Note3 = _SearchData["IM_Note3"].ToString();
                        objinvoice.PrintingAddress__IM_PrintingAddress = _SearchData["printAddress"].ToString();
                        objinvoice.ItemName__IT_ItemName = _SearchData["itemname"].ToString();
                        objinvoice.CSTNo__IM_CSTNo = _SearchData["CSTNO"].ToString();
                        objinvoice.TinNo__IM_TinNo = _SearchData["TINNO"].ToString();
                        objinvoice.Rate__IT_Rate = Convert.ToDouble(_SearchData["IT_Rate"].ToString());
                        objinvoice.Pcs__IT_Pcs = Convert.ToDouble(_SearchData["IT_Pcs"].ToString());
                        objinvoice.BillAmt__IM_BillAmt = Convert.ToDouble(_SearchData["IM_BillAmt"].ToString());
                        objinvoice.Id__IT_Id = Convert.ToInt64(_SearchData["IT_Id"].ToString());
                        objinvoice.ItemId__IT_ItemId = Convert.ToInt32(_SearchData["IT_ItemId"].ToString());
                        objinvoice.Remark1__IT_Remark1 = _SearchData["IT_Remark1"].ToString();
                        objinvoice.Remark3__IT_Remark3 = _SearchData["IT_Remark3"].ToString();
                        // SubTotal is copied from the new object's PendingAmount, not from any
                        // column read by this query.
                        objinvoice.SubTotal__IT_SubTotal = objinvoice.PendingAmount;
                        // Every row is generated as the "Original" copy, and SaveFlag "New" marks
                        // it for insertion.
                        objinvoice.OriinalDuplicate__IM_OriginalDup = "Original";
                        objinvoice.Visible__IM_Visible = WithAddress;
                        objinvoice.SaveFlag = "New";
                        // The bill amount is converted to words and " Only " is appended, so the
                        // stored text ends with a trailing space.
                        string word = AmiGridView.CurrencyToWord(objinvoice.BillAmt__IM_BillAmt, "") + " Only ";
                        objinvoice.BillAmountInWords__IM_BillAountInWords = word;
                        List.Add(objinvoice);
                    }

                    _SearchData.Close();
                    // Saving happens inside the loop, once per challan id, so work done before a
                    // later failure is not undone.
                    SaveTo_rpt_invoice_Remarks(List, "GatePassList");
                }//For Loop  
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : "
                    + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns -1 after the error has been shown and logged, so callers can only
                // distinguish success from failure, not which challan failed.
                return -1;
            }
        }
    }
}
