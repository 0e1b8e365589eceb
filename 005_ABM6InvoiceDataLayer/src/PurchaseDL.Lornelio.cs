/*
 * Deletes a purchase invoice with its lines, 'P' vouchers, 'P' reference rows and, when a company
 * INI flag allows, its stock rows. It then recomputes the cleared flags of the order or challans
 * the invoice drew from, and reruns the opening and closing balance updates for the affected items
 * and accounts. The delete method reads the invoice's order id and challan ids before deleting
 * anything, because those rows are gone afterwards. A comma-separated challan list goes to the
 * string overload, which splits it and calls the per-challan routine once per id; a single challan
 * goes straight to that routine, and any other case goes to the order routine. Every method
 * replaces the shared cn field through objCmp.ConnectForReader before its commands, and on an
 * exception shows a message box, writes the exception log and returns 0, null or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Lornelio Purchase invoice code

        /// <summary>
        /// Delete existintg Purchase Invoice
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public int DeleteInvoice_ForSoltemex(long Id)
        {
            try
            {
                // Reads the master row first, since the delete below removes the link fields. For
                // example, IM_ChallanIds "12,15" is kept as the string Challanids, "12" becomes
                // ChallanId = 12, and an empty value leaves both unset.
                cn = objCmp.ConnectForReader(0);

                string s = "Select * from purchase_master  where  IM_Id = " + Id;
                MySqlCommand cmd9 = new MySqlCommand(s, cn);
                MySqlDataReader sdr9 = cmd9.ExecuteReader();
                long OrderId = 0;
                long ChallanId = 0;
                string Challanids = "";
                // Only the first row is read. With no matching row, OrderId and ChallanId stay 0,
                // and the flag step later falls through to the order routine with OrderId 0.
                if (sdr9.HasRows)
                {
                    sdr9.Read();
                    if (sdr9["IM_OrderId"] != null && sdr9["IM_OrderId"].ToString() != "")
                        OrderId =  Convert.ToInt64(sdr9["IM_OrderId"].ToString());
                    if (sdr9["IM_ChallanIds"] != null && sdr9["IM_ChallanIds"].ToString() != "")
                    {
                        // A single non-numeric value makes Convert.ToInt64 throw here, before any
                        // delete runs, so the catch returns 0 with nothing removed.
                        if (sdr9["im_challanids"].ToString().Contains(","))
                        {
                            Challanids = sdr9["im_challanids"].ToString();
                        }
                        else {
                            ChallanId = Convert.ToInt64(sdr9["IM_ChallanIds"].ToString());
                        }
                    }
                }
               
                sdr9.Close();

                cn = objCmp.ConnectForReader(1);

                // The master and line rows share the invoice id. Each command runs on its own, so
                // if a later step throws, the rows deleted up to that point stay deleted and the
                // method still returns 0.
                MySqlCommand cmd = new MySqlCommand("delete from purchase_master  where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();
                MySqlCommand cm = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                cm.ExecuteNonQuery();

                //CODE TO DELETE VOUCHERS
                //Firstly need to take the CID,TIN of the Selesman an dtransporter inorder to update
                //the OP and CB of parties aas they would have been incremented at the time of entry
                cn = objCmp.ConnectForReader(0);
                // The account ids are collected before the vouchers are deleted, so that the
                // balance pass at the end can still find which accounts to recompute.
                String S1 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P')";
                MySqlCommand cmd1 = new MySqlCommand(S1, cn);
                // Holds the ledger account ids from this invoice's 'P' vouchers, starting with room
                // for ten and doubling whenever it fills. The loop at
                // the end stops at the first empty slot, so the ids must be stored contiguously
                // from index 0.
                string[] TIn = new string[10];
                MySqlDataReader sdr1 = cmd1.ExecuteReader();
                int i = 0;
                while (sdr1.Read())
                {
                    long TransAccID = Convert.ToInt64(sdr1["V_AccId"].ToString());
                    // For example, the eleventh voucher finds i == 10 == TIn.Length and grows the
                    // array to 20 before storing.
                    if (i == TIn.Length) Array.Resize(ref TIn, TIn.Length * 2);
                    TIn[i] = TransAccID.ToString();
                    i++;
                }

                //Query to delete the entries in vouchers aas the V.types are made IND values

                cn = objCmp.ConnectForReader(0);
                // This runs only after the account ids are in TIn, because the reader above needs
                // these rows to exist.
                MySqlCommand cmd3 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='P'", cn);
                cmd3.ExecuteNonQuery();
               
                //To Delete Reference Entry
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='P'", cn);
                cmd4.ExecuteNonQuery();


                // The default "T" means stock is removed and recomputed whenever the StockSaveFlag
                // key is missing. Only a stored value other than "T" skips this block.
                string CertiItemEdit = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "StockSaveFlag", "T");
                if (CertiItemEdit.ToString() == "T")
                {


                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId gives one row per item, so each item is recomputed
                    // once. The ids are copied into the DataTable before the delete so that they
                    // outlive it.
                    string sql7 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P'  group by S_ItemId  ";
                    MySqlDataAdapter da7 = new MySqlDataAdapter(sql7, cn);
                    DataTable dt7 = new DataTable();
                    da7.Fill(dt7);
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdde7 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P'", cn);
                    cmdde7.ExecuteNonQuery();
                    // The recompute runs after the delete, so the item's opening and closing stock
                    // no longer count this invoice.
                    for (int K = 0; K < dt7.Rows.Count; K++)
                    {
                        long ItemRowId = long.Parse(dt7.Rows[K]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemRowId, objCmp, oGlobal, ObjAmiDL);
                        //call function for updating opeinign Balance and Closing Balance

                    }

                }



                //Code tp Update Cleared Flag of Challan incase if Flag is Set to Yes  

                if (Challanids != "")
                {
                    // A comma list goes to the string overload, which repeats the per-challan
                    // update for every id.
                    UpdateChallanFlagForLornelio(OrderId, Challanids);
                }
                else
                {
                    // Any positive ChallanId reaches the per-challan routine, whether OrderId is
                    // positive or 0. Only a ChallanId that is not positive falls through to the
                    // order routine, even when OrderId is 0.
                    if (OrderId > 0 && ChallanId > 0)
                    {
                        UpdateChallanFlagForLornelio(OrderId, ChallanId);
                    }
                    else {
                        if (OrderId == 0 && ChallanId > 0)
                        {
                            UpdateChallanFlagForLornelio(OrderId, ChallanId);
                        }
                        else
                        {
                            UpdateOrderFlagForLornelio(OrderId);

                        }
                    }
                }


                // An account that appears in several vouchers is stored once per voucher, so it is
                // recomputed once for each occurrence.
                for (int l = 0; l < TIn.Length; l++)
                {
                    if (TIn[l] != null)
                    {
                        long TransactionAId = long.Parse(TIn[l].ToString());
                     
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(TransactionAId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }

                }


                // The caller gets 1 when every step completed, and 0 from the catch block.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes the cleared state of each line of one purchase challan tied to OrderId, then
        /// of the challan master. A line counts as cleared when the invoice pieces linked to it
        /// reach its own pieces; it counts as manually cleared when any linked invoice line has
        /// IT_EXTRA1 = 'T'.
        /// </summary>
        public void UpdateChallanFlagForLornelio(long OrderId, long challanId)
        {
            try
            {
             
                cn = objCmp.ConnectForReader(0);

                string scc = "Select * from  purchasechallan_transaction where  IT_Id = " + challanId + " and IT_OrderId = " + OrderId;

                MySqlCommand cmdcc = new MySqlCommand(scc, cn);
                MySqlDataReader sdrdd = cmdcc.ExecuteReader();

                double OQty = 0;
                double InvQty = 0;
                double Cqty = 0;
                int SrNo = 0;
                long ItemId = 0;
                long Flag = 0;
                string MCleared="F";
               
                while (sdrdd.Read())
                {
                    ItemId = Convert.ToInt64(sdrdd["IT_ItemId"].ToString());
                    OQty = Convert.ToDouble(sdrdd["IT_Pcs"].ToString());
                    Flag = Convert.ToInt64(sdrdd["it_Flag"].ToString());
                    SrNo = Convert.ToInt32(sdrdd["IT_SrNo"].ToString());
                    Cqty = 0;
                    InvQty = 0;
                    // The outer reader sdrdd stays open on the connection taken from slot 0, so
                    // the per-line queries and updates use slots 1 and 2.
                    cn = objCmp.ConnectForReader(1);

                    // Two single-row aggregates are cross-joined, giving exactly one row with Qty
                    // (the invoiced pieces) and invoice (the count of marked lines). Invoice lines
                    // are matched on order, challan, item and SrNo, with it_flag 0 and IT_Extra2
                    // equal to the challan line's flag.
                    scc = " select * from ( select sum(IT_Pcs)Qty from purchase_transaction where  IT_OrderId =  " + OrderId + " and IT_challanId = " + challanId + " and IT_Itemid = " + ItemId + " and IT_SrNo = " + SrNo + " and it_flag = 0  and IT_Extra2 = '" + Flag + "' )IT CROSS JOIN   (select count(*)invoice from purchase_transaction where IT_OrderId =  " + OrderId + " and IT_challanId = " + challanId + " and IT_Itemid = " + ItemId + " and IT_SrNo = " + SrNo + " and it_flag = 0  and IT_Extra2 = '" + Flag + "' and IT_EXTRA1 = 'T' )IT1 ";

                    MySqlCommand cmdcc1 = new MySqlCommand(scc, cn);
                    MySqlDataReader sdrdd1 = cmdcc1.ExecuteReader();
                    if (sdrdd1.HasRows)
                    {

                        sdrdd1.Read();
                        // SUM over no rows returns NULL, which reads as an empty string, so Cqty
                        // stays 0 for a line that no invoice has drawn from.
                        if (sdrdd1["Qty"].ToString() != "" && sdrdd1["Qty"] != null)
                        {
                            Cqty = Convert.ToDouble(sdrdd1["Qty"].ToString());

                        }

                        if (sdrdd1["invoice"].ToString() != "" && sdrdd1["invoice"] != null)
                        {
                            InvQty = Convert.ToDouble(sdrdd1["invoice"].ToString());

                        }


                    }
                    sdrdd1.Close();


                    // The manual flag records only whether a marked invoice line exists, whatever
                    // the quantities.
                    if (InvQty > 0)
                    {
                        MCleared = "T";
                    }
                    else
                    {
                        MCleared = "F";
                    }

                    // For example, a challan line of 100 pieces with 100 invoiced pieces is marked
                    // cleared, while 60 invoiced pieces take the else branch.
                    if (OQty <= Cqty)
                    {
                        cn = objCmp.ConnectForReader(1);
                        scc = "Update purchasechallan_transaction set IT_Cleared ='T' , IT_ManualCleared = '" + MCleared + "' where IT_Id = " + challanId + " and IT_ItemId = " + ItemId + " And IT_SrNo = " + SrNo + " and IT_ChallanId = " + OrderId + " and IT_Flag = " + Flag + " ";
                        MySqlCommand cmdcc12 = new MySqlCommand(scc, cn);
                        cmdcc12.ExecuteNonQuery();
                        Cqty = 0;
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(1);
                        // A line that is not fully covered is marked uncleared and its
                        // IT_ChallanId is reset to 0.
                        scc = "Update purchasechallan_transaction set IT_Cleared ='F',IT_ManualCleared = '" + MCleared + "' ,IT_ChallanId=0 where IT_Id = " + challanId + " and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + "  and IT_OrderId = " + OrderId + " and  IT_Flag = " + Flag;
                        MySqlCommand cmdcc12 = new MySqlCommand(scc, cn);
                        cmdcc12.ExecuteNonQuery();
                    }
                    cn = objCmp.ConnectForReader(1);
                    // The master is re-evaluated after every line, so the result after the last
                    // line is the one that stands. The count p is 0 when no line is both uncleared
                    // and not manually cleared. A challan with no lines never enters the loop, so
                    // its master is left untouched.
                    scc = "select count(*)from  purchasechallan_transaction where IT_Id= " + challanId + " and IT_Cleared ='F' and IT_ManualCleared != 'T' and IT_OrderId = " + OrderId;
                    MySqlCommand cmd23cc = new MySqlCommand(scc, cn);
                    int p = int.Parse(cmd23cc.ExecuteScalar().ToString());
                    if (p == 0)
                    {
                        cn = objCmp.ConnectForReader(2);
                        scc = "Update  purchasechallan_master set IM_Cleared ='T' where IM_Id = " + challanId + " and IM_OrderId = " + OrderId + " ";
                        MySqlCommand cmd24cc = new MySqlCommand(scc, cn);
                        cmd24cc.ExecuteNonQuery();

                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(2);
                        scc = "Update purchasechallan_master set IM_Cleared ='F' where IM_Id = " + challanId + " and  IM_OrderId = " + OrderId;
                        MySqlCommand cmd24cc1 = new MySqlCommand(scc, cn);
                        cmd24cc1.ExecuteNonQuery();

                    }




                }
                sdrdd.Close();




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Recomputes the cleared flags of each line of one order, then of the order master. A line
        /// is cleared when the pieces invoiced directly against the order, plus the pieces received
        /// on challans, reach the ordered pieces. For example, 50 ordered, 20 invoiced directly and
        /// 30 received on challans gives 50 &lt;= 50, so cleared is "T".
        /// </summary>
        public void UpdateOrderFlagForLornelio(long OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string scc = "Select * from  order_transaction where  IT_Id = " + OrderId;

                MySqlCommand cmdcc = new MySqlCommand(scc, cn);
                MySqlDataReader sdrdd = cmdcc.ExecuteReader();

                double OQty = 0;
                double InvQty = 0;
                double Cqty = 0;
                double Qty = 0;
                int SrNo = 0;
                string Mcleard = "";
                long ItemId = 0;

                while (sdrdd.Read())
                {
                    int Challan = 0;
                    int Invoice = 0;
                    int NoofTrans = 0;
                    string ManualCleared="F";


                    ItemId = Convert.ToInt64(sdrdd["IT_ItemId"].ToString());
                    OQty = Convert.ToDouble(sdrdd["IT_Pcs"].ToString());
                    SrNo = Convert.ToInt16(sdrdd["IT_SrNo"].ToString());
                    Mcleard = sdrdd["IT_ManualCleared"].ToString();

                    cn = objCmp.ConnectForReader(1);
                    scc = "";
                    // Four single-row aggregates are cross-joined into one row. Qty counts only
                    // invoice lines with challan id 0, so pieces that came through a challan are
                    // counted once, through ChallanQty, and not again through the invoice that
                    // cleared that challan.
                    scc = "  select * from (   select sum(IT_Pcs)Qty from purchase_transaction where  IT_OrderId =  " + OrderId + " and it_challanid = 0 and IT_Itemid = " + ItemId + " and IT_SrNo = " + SrNo + "  )IT cross join       (SELECT  sum(IT_PCS)ChallanQty from purchasechallan_transaction where it_orderid = " + OrderId + " and IT_Itemid = " + ItemId + " and IT_SrNo = " + SrNo + "  )CT  cross join  (select count(*)  Challan from purchasechallan_transaction where     IT_OrderId =  " + OrderId + " and IT_Itemid = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')CT1 cross join    (select count(*) Invoice from purchase_transaction where      IT_OrderId =  " + OrderId + " and IT_Itemid = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')IT1 ";
                    MySqlCommand cmdcc1 = new MySqlCommand(scc, cn);
                    MySqlDataReader sdrdd1 = cmdcc1.ExecuteReader();
                    if (sdrdd1.HasRows)
                    {
                        Mcleard = "";
                        sdrdd1.Read();
                        // COUNT(*) never returns NULL, so these are parsed directly, while the two
                        // sums are checked for the empty value first.
                        Challan = int.Parse(sdrdd1["Challan"].ToString());
                        Invoice = int.Parse(sdrdd1["Invoice"].ToString());
                        NoofTrans = Challan + Invoice;

                             if (sdrdd1["Qty"].ToString() != "" && sdrdd1["Qty"] != null)
                            {
                                Qty = Convert.ToDouble(sdrdd1["Qty"].ToString());

                            }


                        if (sdrdd1["ChallanQty"].ToString() != "" && sdrdd1["ChallanQty"] != null)
                        {
                            InvQty = Convert.ToDouble(sdrdd1["ChallanQty"].ToString());

                        }

                        Cqty = Qty + InvQty;


                    }
                    sdrdd1.Close();

                    if (OQty <= Cqty)
                    {
                        Mcleard = "T";
                    }
                    else
                    {
                        Mcleard = "F";
                    }

                    // The manual flag is "T" when any challan line or invoice line for this order
                    // line has it_extra1 = 'T'.
                    if (NoofTrans > 0)
                    {
                        ManualCleared = "T";
                    }

                    cn = objCmp.ConnectForReader(1);
                    scc = "Update order_transaction set IT_Cleared ='" + Mcleard + "' , IT_ManualCleared = '" + ManualCleared + "' where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " And IT_SrNo = " + SrNo + " ";

                    MySqlCommand cmdcc12 = new MySqlCommand(scc, cn);
                    cmdcc12.ExecuteNonQuery();
                    // Qty and InvQty are declared outside the loop and reset here so that one
                    // line's totals do not carry into the next line.
                    Qty = 0;
                    InvQty = 0;

                    cn = objCmp.ConnectForReader(1);
                    // The master becomes "T" only when no line is left that is neither cleared nor
                    // manually cleared.
                    scc = "select count(*)from  order_transaction where IT_Id= " + OrderId + " and IT_Cleared !='T'  and IT_ManualCleared != 'T' ";
                    MySqlCommand cmd23cc = new MySqlCommand(scc, cn);
                    int p = int.Parse(cmd23cc.ExecuteScalar().ToString());
                    if (p == 0)
                    {
                        cn = objCmp.ConnectForReader(2);
                        scc = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                        MySqlCommand cmd24cc = new MySqlCommand(scc, cn);
                        cmd24cc.ExecuteNonQuery();

                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(2);
                        scc = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                        MySqlCommand cmd24cc1 = new MySqlCommand(scc, cn);
                        cmd24cc1.ExecuteNonQuery();

                    }





                }
                sdrdd.Close();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a comma-separated id list and runs the per-challan update for each id with the
        /// same OrderId. An empty entry such as the one in "12,,15", or a non-numeric entry, makes
        /// long.Parse throw. Splitting finishes before any update runs, so in that case no challan
        /// is updated.
        /// </summary>
        public void UpdateChallanFlagForLornelio(long OrderId, string challanId)
        {
            try
            {
                List<long> ChallanIds = new List<long>();
                int ImageCount = 0;
                // The trailing comma makes every id end with a comma. For example, "12,15" becomes
                // "12,15,", which yields 12, leaves "15,", yields 15 and leaves "", ending the
                // loop.
                string color = challanId + ",";
                while (color.Length > 0)
                {
                    int colorEnd = color.IndexOf(",");
                    String abc = color.Substring(0, colorEnd);
                    color = color.Remove(0, abc.Length + 1);
                    long si = long.Parse(abc);
                    ChallanIds.Add(si);
                    ImageCount++;

                }

 


                for (int i = 0; i < ChallanIds.Count; i++)
                {

                    // Each call catches its own exceptions, so a failure on one challan still lets
                    // the remaining ids be processed.
                    UpdateChallanFlagForLornelio(OrderId, ChallanIds[i]);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Lornelio Order on Purchase Invocie Functions

        /// To Bring in Grid
        /// <summary>
        /// Order No. & Date Getting Data in Grid
        /// </summary>
        /// <param name="CustId">Customer id</param>
        /// <returns></returns>
        public ABM6_Invoice.Defination.Purchase ReadOANoWithDataforLornelio(long CustId, long id)
        {
            // Loads one order master row chosen by customer and id into a Purchase object. With no
            // matching row, the object comes back with its default field values; with several,
            // each row overwrites the fields, so the last row read wins. An empty date column
            // leaves that date unset, while an empty IM_PymtDays makes int.Parse throw, and the
            // catch then returns null.
            try
            {
                cn = objCmp.ConnectForReader(0);
                string s = "";
                s = "SELECT * FROM order_master where IM_CustId = "+CustId +" and im_id = "+id +" ";
               
                MySqlCommand cmd23 = new MySqlCommand(s, cn);
                MySqlDataReader sdr23 = cmd23.ExecuteReader();
                ABM6_Invoice.Defination.Purchase ObjD = new ABM6_Invoice.Defination.Purchase();
                while (sdr23.Read())
                {
                    ObjD.Id__IM_Id = long.Parse(sdr23["IM_ID"].ToString());
                    ObjD.CustomerId__IM_CustId = int.Parse(sdr23["IM_CustId"].ToString());
                    ObjD.Prefix__IM_Prefix = sdr23["IM_Prefix"].ToString();
                    ObjD.Suffix__IM_Suffix = sdr23["IM_Suffix"].ToString();
                    ObjD.InvoiceNumber__IM_InvoiceNo = sdr23["IM_InvoiceNo"].ToString();
                    ObjD.OrderNo__IM_OrderNo = sdr23["IM_OrderNo"].ToString();
                    if (sdr23["IM_OrderDate"] != null && sdr23["IM_OrderDate"].ToString() != "")
                        ObjD.OrderDate__IM_OrderDate = Convert.ToDateTime(sdr23["IM_OrderDate"].ToString());
                    if (sdr23["IM_Date"] != null && sdr23["IM_Date"].ToString() != "")
                        ObjD.Date__IM_Date = Convert.ToDateTime(sdr23["IM_Date"].ToString());
                    ObjD.PymtDays__IM_PymtDays = int.Parse(sdr23["IM_PymtDays"].ToString());
                    ObjD.PaymentRemarks__IM_PaymentRemarks = sdr23["IM_PaymentRemarks"].ToString();
                    ObjD.TransportName__IM_Transport = sdr23["IM_Transport"].ToString();
                }
                return ObjD;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }
}
