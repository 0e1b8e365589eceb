/*
 * Builds challan-status report rows for one order and writes report rows out one by one, as part
 * of the order data layer. InsertDataInTo_RPTInvoiceForchallanStatusLornelio reads challan
 * quantities per serial number, joined with the order header, the customer name and the item name,
 * into a caller-supplied list of rpt_invoice objects. SaveIntoRptInvoice_ForOrderListLornelio
 * takes such a list, renumbers it and saves each entry through ObjAmiDL.
 * GetInvoiceQtyForOrderStatusLornelio stands apart and returns the summed order_transaction pieces
 * for one order line, optionally filtered by its cleared flag. All three share the class's cn
 * connection field, objCmp and oGlobal, and on any exception they show a message box, write the
 * exception log and return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using ABM6_Account.Defination;
using System.Data.SqlClient;
using ABM6_Item.DataLayer;
using MySql.Data.MySqlClient;
using ABM6_Quote.Defination;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Weldano;


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Appends one entry per challan line of order Id to LstRptInv and returns 1, or 0 after
        /// any exception. The list is not cleared first, so entries already in it stay and are
        /// renumbered along with the new ones below. flag and withadd play no part in the query;
        /// they are only copied onto every new entry.
        /// </summary>
        public int InsertDataInTo_RPTInvoiceForchallanStatusLornelio(Int64 Id, ref List<rpt_invoice> LstRptInv, string flag, char withadd)
        {
            try
            {
                // The connection is kept in the shared cn field, and the reader below runs on it
                // until it is closed.
                cn = objCmp.ConnectForReader(0);
                string s = "";
                // The inner query CT sums it_pcs from challan_transaction for this order, leaving
                // out rows whose IT_FLAG is 0, and yields one row per serial number and flag; for
                // example, challan rows of 5 and 7 pieces on serial 1 with flag 1 become one row
                // with InvQty 12.
                s = " select * from ((select sum(it_pcs) InvQty,It_Srno,It_OrderId ,IT_ItemId,IT_FLAG CTFLAG from challan_transaction where IT_OrderId = " + Id + " AND IT_FLAG != 0 ";
                s = s + " GROUP BY IT_SRNO, IT_flag order by IT_flag)CT left join  ";
                // OM1 is the order header joined to account_master to get the customer name as
                // CustName. Because it is left joined, challan rows are kept even with no matching
                // header, but the IM_ columns then come back as DBNull.
                s = s + " (select   OM.*,  AM.AM_ACCName CustName from order_master OM  ,account_master AM ";
                s = s + "  WHERE   OM.IM_CustId = AM.AM_ACCID AND   OM.IM_ID = " + Id + " )OM1 on CT.IT_ORDERID = OM1.IM_ID LEFT JOIN ";
                // The item name is left joined by item id in the same way, so a missing item gives
                // an empty ItemName after ToString rather than dropping the row.
                s = s + " (select IM_ItemName ItemName,IM_ItemId from items )I on CT.IT_ItemId = I.IM_ItemId)";

                MySqlCommand cmd = new MySqlCommand(s, cn);
                MySqlDataReader Dr = cmd.ExecuteReader();
                while (Dr.Read())
                {
                    // Numeric header columns go through ToString and then Convert or Parse, so a
                    // DBNull from an unmatched header becomes an empty string and the conversion
                    // throws a FormatException. Control then goes to the catch, and the rows read
                    // up to that point stay in the list.
                    rpt_invoice dt = new rpt_invoice();
                    dt.Id__IM_Id = Convert.ToInt64(Dr["IM_Id"].ToString());
                    // MacId is taken from the global settings, not from the row, so every entry
                    // carries the current machine's id.
                    dt.MacId__IM_MacId = oGlobal.MacId;
                    dt.RecordId__IM_RecId = Convert.ToInt32(Dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(Dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = Dr["IM_Type"].ToString();
                    dt.Prefix = Dr["IM_Prefix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(Dr["IM_InvNo"].ToString());
                    // Each date column is checked for empty text before conversion, so a null date
                    // leaves the field at its default value instead of throwing.
                    if (Dr["IM_Date"] != null && Dr["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(Dr["IM_Date"].ToString());
                    }
                    dt.InvoiceNumber__IM_InvoiceNo = Dr["IM_InvoiceNo"].ToString();
                    if (Dr["IM_EntryDate"] != null && Dr["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(Dr["IM_EntryDate"].ToString());
                    }
                    dt.OrderNo__IM_OrderNo = Dr["IM_OrderNo"].ToString();
                    if (Dr["IM_ChallanDate"] != null && Dr["IM_ChallanDate"].ToString() != "")
                    {
                        dt.OrderDate__IM_OrderDate = Convert.ToDateTime(Dr["IM_ChallanDate"].ToString());
                    }
                    dt.ChallanNo__IM_ChallanNo = Dr["IM_ChallanNo"].ToString();
                    if (Dr["IM_OrderDate"] != null && Dr["IM_OrderDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Dr["IM_OrderDate"].ToString());
                    }
                    dt.LRNo__IM_LRNo = Dr["IM_LRNo"].ToString();
                    if (Dr["IM_LRDate"] != null && Dr["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(Dr["IM_LRDate"].ToString());
                    }
                    dt.CustRefNo__IM_CustRefNo = Dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = Dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = Dr["IM_BaleNo"].ToString();
                    dt.CashCredit__IM_CashCredit = Dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(Dr["IM_CPartyId"].ToString());
                    dt.OrderId__IT_OrderId = long.Parse(Dr["IT_OrderId"].ToString());
                    // it_srno comes from the grouped challan side, so it is set even when the
                    // header join found nothing.
                    dt.SrNo__IT_SrNo = int.Parse(Dr["it_srno"].ToString());
                    // The query's filter already keeps flag 0 out of CTFLAG. The empty check stops
                    // a null flag from reaching int.Parse.
                    if (Dr["CTFLAG"] != null && Dr["CTFLAG"].ToString() != "")
                    {
                        dt.Flag__IT_Flag = int.Parse(Dr["CTFLAG"].ToString());
                    }
                    // Pcs is fixed at 0 and the summed challan quantity goes into MRP, so whenever
                    // InvQty is positive, Mtrs gets 0 minus InvQty. For example, InvQty 12 gives
                    // MRP 12 and Mtrs -12, while an InvQty of 0 or less leaves Mtrs unset.
                    dt.Pcs__IT_Pcs = 0;
                    if (Dr["INVQTY"] != null && Dr["INVQTY"].ToString() != "")
                    {
                        dt.MRP__IT_MRP = Convert.ToDouble(Dr["INVQTY"].ToString());
                    }
                    if (dt.Pcs__IT_Pcs < dt.MRP__IT_MRP)
                    {
                        dt.Mtrs__IT_Mtrs = dt.Pcs__IT_Pcs - dt.MRP__IT_MRP;
                    }
                    dt.CustomerId__IM_CustId = Convert.ToInt32(Dr["IM_CustId"].ToString());
                    dt.ItemName__IT_ItemName = Dr["Itemname"].ToString();
                    dt.CustomerAddress1__IM_CustAdd1 = Dr["IM_CustAdd"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(Dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Dr["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(Dr["IM_AgentId"].ToString());
                    dt.TransportName__IM_Transport = Dr["IM_Transport"].ToString();
                    dt.From__IM_From = Dr["IM_From"].ToString();
                    dt.To__IM_To = Dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = Dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = Dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = Dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = Dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = Dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = Dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = Dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = Dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = Dr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = Dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = Dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = Dr["IM_Note3"].ToString();
                    // Charges and taxes come in numbered triples of description, percentage and
                    // amount, with a total column after each block of five. Percentages stay as
                    // strings, while amounts are parsed to double without an empty check, so a
                    // null amount also throws into the catch.
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = Dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = Dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = Dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = Dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = Dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = Dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = Dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = Dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = Dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = Dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = Dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = Dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = Dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = Dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = Dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = Dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = Dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = Dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = Dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = Dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = Dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = Dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = Dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = Dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = Dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = Dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = Dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = Dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = Dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = Dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = Dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = Dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = Dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = Dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = Dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = Dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = Dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = Dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = Dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = Dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = Dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = Dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = Dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = Dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = Dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = Dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = Dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = Dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = Dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = Dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read from the header as they are; nothing here
                    // recomputes them from the charge and tax blocks.
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(Dr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(Dr["IM_BillAmt"].ToString());
                    dt.CustomerName__IM_CustName = Dr["CustName"].ToString();
                    dt.AddInStock__IM_AddInStock = Dr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(Dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(Dr["IM_PymtDays"].ToString());
                    dt.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(Dr["IM_NetPymtDays"].ToString());
                    dt.DiscPer__IM_DiscPer = Convert.ToDouble(Dr["IM_DiscPer"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = Dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = Dr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = Dr["IM_Paid"].ToString();

                    // The caller's flag and withadd are stamped onto every entry, the same for all
                    // rows of this call.
                    dt.Cleared__IM_Cleared = flag;
                    dt.Visible__IM_Visible = withadd;
                    LstRptInv.Add(dt);
                }

                // The reader is closed before the list is walked again, which frees cn for the
                // next command issued on it.
                Dr.Close();
                // Charges01Amt, just read from the header, is overwritten with each entry's
                // 1-based position in the whole list; with three entries they get 1, 2 and 3,
                // counting any entries that were already in the list.
                for (int j = 0; j <= LstRptInv.Count - 1; j++)
                {
                    LstRptInv[j].Charges01Amt__IM_Charges01Amt = (j + 1);
                }

                // This returns 1 even when the query matched no rows, so a caller sees success
                // with nothing added to the list.
                return 1;
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ class ~ method() : message Source : source".
                // GetCurrentMethod supplies this method's name, and the same text goes to the
                // message box and to the exception log.
                LogMessage = ("Err ~ " + (GetType().Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns the summed IT_PCS of order_transaction for order line id and serial SrNo, or 0
        /// when no row matches or anything throws, so a caller cannot tell a missing line from an
        /// error. A flag of "A" applies no IT_Cleared filter. Any other value, null included, keeps
        /// only rows whose IT_Cleared equals it, and null is sent as an empty string.
        /// </summary>
        public double GetInvoiceQtyForOrderStatusLornelio(Int64 id, string flag,int SrNo)
        {
            try
            {
                string s = "";
                // This method connects with argument 1, where the list-building method above uses
                // 0; both results land in the same cn field.
                cn = objCmp.ConnectForReader(1);

                // id and SrNo are numeric, so they are concatenated straight into the text. Only
                // flag goes through a parameter.
                s = "SELECT SUM(OT.IT_PCS) ORDERQTY,OT.IT_ID,OT.IT_SRNO ITSRNO ,OT.IT_Cleared ClearFlag FROM order_transaction OT  where OT.IT_ID = " + id + " and OT.IT_SRNo = "+SrNo+" ";
                if (flag != "A")
                {
                    s = s + " and OT.IT_Cleared = @flag ";
                }
                // The serial number is fixed by the WHERE clause, so grouping by it gives at most
                // one row.
                s = s + "  GROUP BY ITSRNO";



                MySqlCommand cmd=new MySqlCommand(s,cn);
                // The parameter is added under the same condition as the clause above, so @flag
                // exists exactly when the query text refers to it.
                if (flag != "A")
                {
                    cmd.Parameters.AddWithValue("@flag", flag ?? "");
                }

                MySqlDataReader dr = cmd.ExecuteReader();
              double  Qty=0;
                // With no matching row, HasRows is false and Qty stays 0. Otherwise the single
                // grouped row's sum is read.
                if (dr.HasRows)
                {

                    dr.Read();
                     Qty = Convert.ToDouble(dr["ORDERQTY"].ToString());
                }

                // The reader is closed before returning, so the shared connection can run the next
                // command.
                dr.Close();
                return Qty;

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + (GetType().Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves each entry through ObjAmiDL.Save after setting its SrNo to its 1-based list
        /// position and its SaveFlag to "New". The return value is the result of the last Save
        /// only, so it reflects the final entry, and an empty list returns 0.
        /// </summary>
        public int SaveIntoRptInvoice_ForOrderListLornelio(List<rpt_invoice> LstRptInv)
        {
            try
            {
                int X = 0;
                int i = 0;
                // Start Entry on LIST
                for (i = 0; i <= LstRptInv.Count - 1; i++)
                {
                    // This replaces any serial number the entry already had, for example the
                    // it_srno read by the list-building method, so the saved rows are numbered 1
                    // to n in list order.
                    LstRptInv[i].SrNo__IT_SrNo = (i + 1);
                    LstRptInv[i].SaveFlag = "New";
                    // dd is reassigned to the list entry right away, so the freshly constructed
                    // AmiData is not what reaches Save.
                    AmiData dd = new AmiData();
                    dd = LstRptInv[i];
                    X = ObjAmiDL.Save(dd);
                }

                return X;
            }
            catch (Exception ex)
            {
                // Entries saved before the exception are not undone here; the caller gets 0 with
                // part of the list already written.
                LogMessage = ("Err ~ " + (GetType().Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
