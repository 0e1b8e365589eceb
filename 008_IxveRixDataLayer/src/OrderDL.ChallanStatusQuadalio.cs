/*
 * Builds a challan-status report for one order and lets it be saved.
 * InsertDataInTo_RPTInvoiceForchallanStatusQuadalio runs one MySQL query that totals challan
 * pieces per item for the order and joins the order header, customer name and item name. It turns
 * each row into an rpt_invoice and appends it to the caller's list, skipping items already
 * present, then numbers the list. Save_ChallanAgainOrderRpt_RptInvoice takes such a list and hands
 * each entry to ObjAmiDL.Save as a new record. Both methods use the class members cn, objCmp,
 * oGlobal, LogMessage and ObjAmiDL, and report errors through a message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Quote.Defination;

using IxveRix.Defination;

using System.Data.OleDb;
using System.Reflection;
using MySql.Data.MySqlClient;
using MySql;
using ABM6_Item.Defination;
using ABM6_Account.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region InsertDataInTo_RPTInvoiceForchallanStatusQuadalio
        /// <summary>
        /// Fills LstRptInv with one rpt_invoice per item found in challan_transaction for order Id,
        /// returning 1 on success and 0 if any step throws. The list is passed by ref and is
        /// appended to, not cleared, so entries from earlier calls stay in it and take part in the
        /// duplicate check and the numbering. flag and withadd are copied unchanged onto every new
        /// row.
        /// </summary>
        public int InsertDataInTo_RPTInvoiceForchallanStatusQuadalio(long Id , ref List<rpt_invoice> LstRptInv , string flag , char withadd)
        {
            try
            {

              
                #region Variable
                
               
                // Opens the reader connection into the shared field cn, which the command below
                // uses.
                cn = objCmp.ConnectForReader(0);

              

                // Id is a long and is concatenated straight into the SQL text in two places: once
                // to filter challan rows, once to filter the order header.
                string query = "";
                   query += "    select * from  ";
                    query += " ((select sum(it_pcs) InvQty,It_OrderId ,IT_ItemId,IT_FLAG CTFLAG from challan_transaction where  ";
                    // Grouping by IT_ItemId gives one CT row per item, with InvQty as the total of
                    // it_pcs across all challan lines for that item in the order.
                    query += " IT_OrderId = " + Id + "   GROUP BY IT_ItemId)CT left join    ";
                   query += " (select   OM.*,  AM.AM_ACCName CustName from order_master OM  ,account_master AM    ";
                    // Both joins are LEFT JOINs from CT, so an item row is still returned when the
                    // order header or the item is not found; its IM_* or item columns then come
                    // back as NULL.
                    query += " WHERE   OM.IM_CustId = AM.AM_ACCID AND   OM.IM_ID = " + Id + "  )OM1 on CT.IT_ORDERID = OM1.IM_ID LEFT JOIN   ";
                   query += " (select IM_ItemName ItemName,IM_ItemId from items )I on CT.IT_ItemId = I.IM_ItemId)  ";
                
                
                MySqlCommand cm = new MySqlCommand(query, cn);
                // The reader stays open for the whole loop and is closed only after it finishes.
                MySqlDataReader dr = cm.ExecuteReader();

                #endregion

                #region Record Fatch

                // Each row is one item of the order, carrying the same order header columns
                // repeated on every row.
                while (dr.Read())
                {
                    rpt_invoice dt = new rpt_invoice();
                    // A NULL column reads as DBNull, whose ToString() is empty; Convert.ToInt64
                    // and the other numeric conversions throw on an empty string. A missing order
                    // header therefore ends the method through the catch and returns 0.
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId is taken from the global settings, not from the database row.
                    dt.MacId__IM_MacId= oGlobal.MacId;
                    dt.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = dr["IM_Type"].ToString();
                    dt.Prefix = dr["IM_Prefix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // The null test alone never catches a database NULL, because the indexer
                    // returns DBNull; the empty-string test is what skips NULL dates and leaves
                    // the property unset.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }

                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        dt.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    dt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    dt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    dt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    dt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // The order id comes from the challan side (CT) of the join, so it is filled
                    // even when the header columns are NULL.
                    dt.OrderId__IT_OrderId = long.Parse(dr["IT_OrderId"].ToString());
                    // Pcs is fixed at 0 for every row; the summed challan quantity goes into MRP
                    // below.
                    dt.Pcs__IT_Pcs = 0;

                    if (dr["INVQTY"] != null && dr["INVQTY"].ToString() != "")
                    {
                        // MRP carries InvQty, the total pieces for this item across the order's
                        // challans.
                        dt.MRP__IT_MRP = Convert.ToDouble(dr["INVQTY"].ToString());
                    }

                    // Because Pcs is 0, this branch runs whenever InvQty is positive, and Mtrs
                    // becomes the negative of the quantity: InvQty 5 gives Mtrs = 0 - 5 = -5. With
                    // InvQty 0 or NULL, Mtrs keeps its default.
                    if (dt.Pcs__IT_Pcs < dt.MRP__IT_MRP)
                    {
                        dt.Mtrs__IT_Mtrs = (dt.Pcs__IT_Pcs - dt.MRP__IT_MRP);
                    }

                    dt.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    dt.ItemName__IT_ItemName = dr["Itemname"].ToString();
                    // The item id is read from the items join, so a challan item with no matching
                    // items row makes int.Parse fail and sends the call to the catch.
                    dt.ItemId__IT_ItemId = int.Parse(dr["IM_ItemId"].ToString());

                    dt.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    dt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dt.From__IM_From = dr["IM_From"].ToString();
                    dt.To__IM_To = dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount columns are converted without an empty check, so every one of
                    // them must be non-NULL for the row to load.
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // CustName is the alias given to the account name in the order subquery.
                    dt.CustomerName__IM_CustName = dr["CustName"].ToString();
                    dt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    dt.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    dt.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    // flag and withadd come from the caller and are stored on every row,
                    // overriding nothing read from the database.
                    dt.Cleared__IM_Cleared = flag;
                    dt.Visible__IM_Visible = withadd;

                    // Counts how many entries already in the list have this item id, including
                    // entries that were there before this call.
                    int count = 0;

                    for (int i = 0; i < LstRptInv.Count; i++)
                    {
                        if (LstRptInv[i].ItemId__IT_ItemId == dt.ItemId__IT_ItemId)
                        {
                            count++;
                        }
                    }
                    // Only an item not yet in the list is added, so the first row for an item
                    // wins; for example, if the list already holds item 12, a new row for item 12
                    // is dropped.
                    if (count == 0)
                    {
                        LstRptInv.Add(dt);
                    }
                }
                // Closed here only on the normal path; if a conversion throws inside the loop,
                // control goes straight to the catch.
                dr.Close();
                #endregion

                #region For Give Sr No

                // Numbers the whole list 1, 2, 3 and so on in list order, writing the number into
                // Charges01Amt and replacing the amount read from IM_Charges01Amt. Entries carried
                // in from earlier calls are renumbered too.
                for (int i = 0; i <= LstRptInv.Count - 1; i++)
                {
                    LstRptInv[i].Charges01Amt__IM_Charges01Amt = i + 1;
                }

                #endregion

                // 1 signals that the query ran and the list was filled, even if no rows matched
                // and nothing was added.
                return 1;

            }
            catch (Exception ex)
            {
                // On any failure the message shows the class name, method name, exception text and
                // source; the same text is shown to the user and written to the exception log, and
                // 0 is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Saves each entry of the list as a new record through ObjAmiDL.Save, in list order. It
        /// returns nothing, so the caller cannot tell from the result whether every entry was
        /// saved.
        /// </summary>
        public void Save_ChallanAgainOrderRpt_RptInvoice(List<rpt_invoice> lstDuptaList)
        {
            try
            {
                #region Save List

                // Entries are saved one at a time; if one throws, the loop stops there, entries
                // before it have already been passed to Save, and the rest are not attempted.
                for (int i = 0; i < lstDuptaList.Count; i++)
                {
                    int id = 0;

                    AmiData objAmi = new AmiData();
                    // SaveFlag is set to "New" on the list entry itself, so the caller's list
                    // shows every entry as new after this call.
                    lstDuptaList[i].SaveFlag = "New";

                    // The variable now refers to the list entry as an AmiData, so the object
                    // created just above is not the one saved.
                    objAmi = lstDuptaList[i];

                    objAmi.SaveFlag = "New";

                    // The id returned by Save is kept only for this iteration.
                    id = ObjAmiDL.Save(objAmi);
                }

                #endregion
            }
            catch (Exception ex)
            {

                // Builds the same kind of message as the method above, shows it and writes it to
                // the exception log; the error is not passed back to the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
             "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);

            }
        }
    }
}
